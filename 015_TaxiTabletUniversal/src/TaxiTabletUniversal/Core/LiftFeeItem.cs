namespace TaxiTabletUniversal.Core;

/// <summary>
/// The lift-fee fields of a payment terminal's lift-fee reply, copied over by property name.
/// The amount stays the terminal's text; readers parse it.
/// </summary>
public class LiftFeeItem
{
    public bool? IsLiftFeeApplied { get; set; }

    public string? LiftFeeAmount { get; set; }
}
