using System;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Used to support multiply databus driven device, such as NT8035, to share a single RS232 COMM port.
    /// </summary>
    public class MultiplexSerialIO : ITxRx
    {
        private bool _IsDisposed;
        private string _Key;
        private Action<string, byte[]> _SendAction;

        public bool IsConnected => !_IsDisposed;

        public IOConnectionHandler ConnectionHandler { get; set; }

        public IOErrorHandler ErrorHandler { get; set; }

        public IORxHandler RxHandler { get; set; }

        /// <summary>
        /// The key goes with every send so the shared port owner can tell which device the bytes
        /// belong to.
        /// </summary>
        public MultiplexSerialIO(string key, Action<string, byte[]> sendAction)
        {
            _Key = key;
            _SendAction = sendAction;
        }

        /// <summary>
        /// Only marks this view as disconnected; the shared port itself stays open for the other
        /// devices.
        /// </summary>
        public void Dispose()
        {
            _IsDisposed = true;
        }

        /// <summary>
        /// Channel and write type are ignored; every send goes through the shared action under this
        /// key.
        /// </summary>
        public void TxBytes(byte[] data, byte channel = 0, WriteType writeType = WriteType.NoResponse)
        {
            _SendAction(_Key, data);
        }
    }
}
