namespace TaxiTabletUniversal.Shared
{
    /// <summary>
    /// A byte link to a device (USB, Bluetooth, BLE, a shared serial port). Received bytes go to
    /// RxHandler, connection changes to ConnectionHandler and failures to ErrorHandler.
    /// </summary>
    public interface ITxRx : IDisposable
    {
        bool IsConnected { get; }

        IOConnectionHandler ConnectionHandler { get; set; }

        IOErrorHandler ErrorHandler { get; set; }

        IORxHandler RxHandler { get; set; }

        /// <summary>
        /// Links that have no write types (USB and Bluetooth streams) implement only this overload;
        /// the other one then forwards here and drops the write type.
        /// </summary>
        void TxBytes(byte[] data, byte channel = 0) => TxBytes(data, channel, WriteType.NoResponse);

        /// <summary>
        /// Links that honour a write type implement this overload; the one without a write type
        /// then forwards here with NoResponse. Every link implements one of the two.
        /// </summary>
        void TxBytes(byte[] data, byte channel, WriteType writeType) => TxBytes(data, channel);
    }
}
