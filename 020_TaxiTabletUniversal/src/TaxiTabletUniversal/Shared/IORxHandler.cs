namespace TaxiTabletUniversal.Shared
{
    /// <summary>
    /// Raised by a link with the bytes it received and the channel (BLE characteristic key,
    /// multiplexed device) they came on.
    /// </summary>
    public delegate void IORxHandler(ITxRx serialIO, byte[] data, byte channel);
}
