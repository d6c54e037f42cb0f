namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    /// <summary>
    /// Sent when the user wishes to see the last known shift info/totals
    /// </summary>
    public class LastClosedShiftInfoRequestMessagePayload : BasicMessagePayload
    {
        // No fields, only command type with no arguments
    }
}
