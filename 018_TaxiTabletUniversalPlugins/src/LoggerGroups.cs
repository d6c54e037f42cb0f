namespace TaxiTabletUniversal.Plugins
{
    /// <summary>
    /// Event names under which the plug-ins group their log entries.
    /// </summary>
    public static class LoggerGroups
    {
        public const string Plugins = "Plugins";
    }
}
