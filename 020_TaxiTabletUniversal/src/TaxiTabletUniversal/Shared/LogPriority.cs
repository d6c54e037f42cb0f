namespace TaxiTabletUniversal.Shared
{
    /// <summary>
    /// Priority of a log entry, lowest first. Logger sends Normal entries to the server; the others
    /// only while temporary remote logging is on for their log name.
    /// </summary>
    public enum LogPriority
    {
        Debug,
        Low,
        Normal,
        Medium,
        InformationHigh,
        High,
        HIGH = High,
        Critical,
    }
}
