/*
 * Adds five unsigned custom counters to the inherited lifetime meter totals.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;

public class MeterLifetimeTotalsExtended : MeterLifetimeTotals
{
    public uint Custom1 { get; set; }
    public uint Custom2 { get; set; }
    public uint Custom3 { get; set; }
    public uint Custom4 { get; set; }
    public uint Custom5 { get; set; }
}
