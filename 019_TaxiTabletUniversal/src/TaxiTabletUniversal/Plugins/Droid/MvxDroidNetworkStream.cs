using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Plugins.Droid
{
    /// <summary>
    /// A network device's link over a connected TCP socket: bytes written go out on the socket and
    /// bytes the device sends come to RxHandler from a background thread, as the Bluetooth and USB
    /// streams do for their links.
    /// </summary>
    public class MvxDroidNetworkStream : ITxRx
    {
        private readonly NetworkStream _Stream;
        private bool _IsDisposed = false;

        public MvxDroidNetworkStream(TcpClient tcpClient)
        {
            _Stream = tcpClient.GetStream();

            new Thread(NetworkReceiveMethod) { Name = "NetworkReceiveThread", IsBackground = true }.Start();
        }

        public bool IsConnected => !_IsDisposed;

        public IOConnectionHandler ConnectionHandler { get; set; }

        public IOErrorHandler ErrorHandler { get; set; }

        public IORxHandler RxHandler { get; set; }

        public void TxBytes(byte[] data, byte channel = 0)
        {
            try
            {
                if (IsConnected)
                {
                    _Stream.Write(data, 0, data.Length);
                    _Stream.Flush();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler?.Invoke(this, $"exception in {nameof(MvxDroidNetworkStream)}.{nameof(TxBytes)}", ex);
            }
        }

        public void Dispose()
        {
            if (_IsDisposed)
                return;

            _IsDisposed = true;
            ConnectionHandler?.Invoke(this, IsConnected);
            _Stream.Dispose();
        }

        /// <summary>
        /// Ends when the device closes the connection or the stream is disposed.
        /// </summary>
        private void NetworkReceiveMethod()
        {
            byte[] receivedData = new byte[4096];
            try
            {
                int numBytesReceived;
                while (!_IsDisposed && (numBytesReceived = _Stream.Read(receivedData, 0, receivedData.Length)) > 0)
                {
                    byte[] dataPacket = new byte[numBytesReceived];
                    Buffer.BlockCopy(receivedData, 0, dataPacket, 0, numBytesReceived);
                    RxHandler?.Invoke(this, dataPacket, 0);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
            {
                if (!_IsDisposed)
                    ErrorHandler?.Invoke(this, $"exception in {nameof(MvxDroidNetworkStream)}.{nameof(NetworkReceiveMethod)}", ex);
            }
            Dispose();
        }
    }
}
