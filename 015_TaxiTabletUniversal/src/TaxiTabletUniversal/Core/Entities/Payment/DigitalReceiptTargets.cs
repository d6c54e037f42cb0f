namespace TaxiTabletUniversal.Core.Entities.Payment
{
    /// <summary>
    /// The recipients chosen for a job's digital receipt, as JobState.SendDigitalReceiptTargets
    /// takes them; that sender reads nothing from it yet.
    /// </summary>
    public class DigitalReceiptTargets
    {
    }
}
