namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    /// <summary>
    /// Sent when a user forces (hard wired) a shift open, without pressing "GO" etc.
    /// </summary>
    public class GoVacantRequestMessagePayload : BasicMessagePayload
    {
        // No fields, only command type with no arguments
    }
}
