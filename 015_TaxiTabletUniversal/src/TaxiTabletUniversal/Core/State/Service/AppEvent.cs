namespace TaxiTabletUniversal.Core.State.Service
{
    /// <summary>
    /// Event names of the application's own log lines.
    /// </summary>
    public static class AppEvent
    {
        public const string Application = "Application";
    }
}
