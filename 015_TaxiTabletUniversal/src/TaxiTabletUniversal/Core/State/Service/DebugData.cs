namespace TaxiTabletUniversal.Core.State.Service
{
    /// <summary>
    /// Keys of the data attached to log lines.
    /// </summary>
    public static class DebugData
    {
        public const string Caller = "Caller";
        public const string FileName = "FileName";
        public const string MethodName = "MethodName";
        public const string Data = "Data";
    }
}
