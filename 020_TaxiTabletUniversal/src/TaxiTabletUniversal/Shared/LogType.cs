namespace TaxiTabletUniversal.Shared
{
    /// <summary>
    /// Kind of a log entry. The name, not the number, is what Logger sends as the log name, so
    /// names that differ only in case (Error, ERROR) are separate logs.
    /// </summary>
    public enum LogType
    {
        Log,
        Info,
        INFORMATION,
        Debug,
        DetailedDebug,
        Trace,
        Error,
        ERROR,
        Exception,
        Crash,
        EventInformation,
        EventWarning,
        EventError,
        AdminLogin,
        Analytics,
        Battery,
        LowBattery,
        Bluetooth,
        Device,
        Dispatch,
        DriverPincodeMismatch,
        GPS,
        GPSSTAT,
        IO,
        MeterDiagnostics,
        Navigation,
        NETC,
        Payment,
        PaymentError,
        SalesView,
        System,
        TimeSync,
        UDP,
        UI,
        UserAppLog,
        VOIP,
        Voip,
    }
}
