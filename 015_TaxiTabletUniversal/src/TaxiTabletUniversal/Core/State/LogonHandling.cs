namespace TaxiTabletUniversal.Core.State
{
    /// <summary>
    /// The logon steps analytics reports are named after.
    /// </summary>
    public enum LogonHandling
    {
        LogOnConfirm,
        LogOff
    }
}
