/*
 * Holds trace name constants; DriverAlerts names the driver alerts trace.
 */
namespace TaxiTabletUniversal.Core.Logging.Common
{
    internal static class TraceName
    {
        public const string DriverAlerts = "DriverAlerts";
    }
}
