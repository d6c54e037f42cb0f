namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    /// <summary>
    /// This is only sent when the user wishes to see the current open shift info/totals
    /// </summary>
    public class OpenShiftInfoRequestMessagePayload : BasicMessagePayload
    {
    }
}
