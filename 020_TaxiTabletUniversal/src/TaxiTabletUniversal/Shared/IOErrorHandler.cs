namespace TaxiTabletUniversal.Shared
{
    /// <summary>
    /// Raised by a link when reading or writing fails.
    /// </summary>
    public delegate void IOErrorHandler(ITxRx serialIO, string message, Exception ex);
}
