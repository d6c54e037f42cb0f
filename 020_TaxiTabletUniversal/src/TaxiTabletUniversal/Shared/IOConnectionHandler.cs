namespace TaxiTabletUniversal.Shared
{
    /// <summary>
    /// Raised by a link when it connects or disconnects.
    /// </summary>
    public delegate void IOConnectionHandler(ITxRx serialIO, bool isConnected);
}
