namespace TaxiTabletUniversal.Core.State.Service
{
    /// <summary>
    /// Sources of system log lines.
    /// </summary>
    public static class LogSource
    {
        public const string LowMemory = "LowMemory";
    }
}
