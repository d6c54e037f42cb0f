/*
 * Wraps a connected Bluetooth RFCOMM socket as a Stream and as the app's ITxRx channel. The
 * constructor takes the socket's input and output streams and starts a background thread, but only
 * when both streams exist. That thread keeps reading up to 4096 bytes at a time and hands each
 * chunk to RxHandler. TxBytes and Write send on the output stream, while Read pulls from the same
 * input stream the thread is reading. Dispose sets the shared _IsDisposed flag that ends the
 * receive loop, reports the change through ConnectionHandler, and closes both streams and the
 * socket.
 */
#pragma warning disable 1591

using Android.Bluetooth;
using System;
using System.IO;
using System.Threading;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Plugins.Droid
{
    /// <summary>
    /// Implements stream connection for rfcomm.
    /// </summary>
    public class MvxDroidBluetoothStream : Stream, ITxRx
    {
        private const int _SendTimeoutMs = 1000;
        private const int _ReadTimeoutMs = 1000;

        /// <summary>
        /// Set only when the constructor found both streams; together with _IsDisposed it decides
        /// IsConnected.
        /// </summary>
        private bool _IsInitialized = false;
        private bool _IsDisposed = false;

        private BluetoothSocket _BluetoothSocket = null;

        private Thread _ReceiveThread = null;

        private Stream _InputStream = null;
        private Stream _OutputStream = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public MvxDroidBluetoothStream(BluetoothSocket bluetoothSocket)
        {
            _BluetoothSocket = bluetoothSocket;

            _InputStream = _BluetoothSocket.InputStream;
            _OutputStream = _BluetoothSocket.OutputStream;

            // Without both streams no receive thread is started and the object never reports
            // itself connected.
            if (_InputStream != null && _OutputStream != null)
            {
                ThreadStart rfCommReceiveThread = new ThreadStart(RfCommReceiveMethod);
                _ReceiveThread = new Thread(rfCommReceiveThread) { Name = "BluetoothReceiveThread" };
                // The thread starts before _IsInitialized is set, so the receive loop can already
                // be running while IsConnected still reports false.
                _ReceiveThread.Start();

                _IsInitialized = true;

                ConnectionHandler?.Invoke(this, IsConnected);
            }
        }

        /// <summary>
        /// If it's considered connected or not.
        /// </summary>
        public bool IsConnected => _IsInitialized && !_IsDisposed;

        /// <summary>
        /// Communication started/stopped handler.
        /// </summary>
        public IOConnectionHandler ConnectionHandler { get; set; }

        /// <summary>
        /// Communication error handler.
        /// </summary>
        public IOErrorHandler ErrorHandler { get; set; }

        /// <summary>
        /// Communication data received handler.
        /// </summary>
        public IORxHandler RxHandler { get; set; }

        /// <summary>
        /// Sends data over communication channel.
        /// </summary>
        public void TxBytes(byte[] data, byte channel = 0)
        {
            // Failures, including a socket that dropped between the CanWrite check and the write,
            // are only logged and swallowed; callers get no signal and ErrorHandler is not called.
            try
            {
                // When the socket is not connected the data is dropped without any error.
                if (CanWrite)
                {
                    _OutputStream.Write(data, 0, data.Length);
                    _OutputStream.Flush();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.Log("Rfcomm", $"exception in {nameof(MvxDroidBluetoothStream)}.{nameof(TxBytes)} : {ex}",
                    isWarning: true, logCategory: "RFCOMM");
            }
        }


        /// <summary>
        /// Each Can* property reads the socket's live connection state, so the answer can change
        /// from one call to the next.
        /// </summary>
        public override bool CanRead => _BluetoothSocket.IsConnected && _InputStream != null && _InputStream.CanRead;

        public override bool CanSeek => _BluetoothSocket.IsConnected && _InputStream != null && _InputStream.CanSeek;

        public override bool CanWrite => _BluetoothSocket.IsConnected && _OutputStream != null && _OutputStream.CanWrite;

        public override long Length => throw new NotImplementedException();

        public override long Position { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public override void Flush()
        {
            if (_InputStream != null)
            {
                _InputStream.Flush();
            }

            if (_OutputStream != null)
            {
                _OutputStream.Flush();
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (CanWrite)
            {
                _OutputStream.Write(buffer, offset, count);
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Returns 0 instead of throwing when the socket is not readable, which a caller sees
            // the same way as end of stream.
            if (CanRead)
            {
                return _InputStream.Read(buffer, offset, count);
            }
            else
            {
                return 0;
            }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            // A non-seekable stream yields -1 instead of an exception.
            if (CanSeek)
            {
                return _InputStream.Seek(offset, origin);
            }
            else
            {
                return -1;
            }
        }

        public override void SetLength(long value)
        {
            throw new NotImplementedException();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The flag is set before the streams are closed, so when the blocked read in
            // RfCommReceiveMethod throws because its stream closed, the loop condition sees the
            // flag and exits. ConnectionHandler therefore always receives false here.
            _IsDisposed = true;

            ConnectionHandler?.Invoke(this, IsConnected);

            // Any error while closing is swallowed, so Dispose never throws.
            try
            {
                if (_OutputStream != null)
                {
                    _OutputStream.Close();
                    _OutputStream.Dispose();
                }

                if (_InputStream != null)
                {
                    _InputStream.Close();
                    _InputStream.Dispose();
                }

                // A zero Handle means the managed wrapper no longer has a Java object behind it,
                // so Close is not attempted.
                if (_BluetoothSocket != null && _BluetoothSocket.Handle != IntPtr.Zero)
                {
                    _BluetoothSocket.Close();
                }
            }
            catch (Exception) { }
        }

        private void RfCommReceiveMethod()
        {
            // Counts consecutive failed reads, and a successful read resets it to 0. Failures 1 to
            // 10 retry at once, and failures 11 to 15 each wait 500 ms. The 16th disposes the
            // stream, logs the exception and ends the thread, so a dead link is given up after
            // about 2.5 s of waiting plus read time.
            int errorCount = 0;

            byte[] receivedData = new byte[4096];
            while (!_IsDisposed)
            {
                try
                {
                    // Blocks until data arrives. The 4096-byte buffer is reused, so each chunk is
                    // copied into an array of exactly the received length before the next read
                    // overwrites it. A read returning 0 still passes an empty packet to RxHandler.
                    int numBytesReceived = _InputStream.Read(receivedData, 0, receivedData.Length);
                    byte[] dataPacket = new byte[numBytesReceived];

                    Buffer.BlockCopy(receivedData, 0, dataPacket, 0, numBytesReceived);
                    RxHandler?.Invoke(this, dataPacket, 0);
                    errorCount = 0;
                }
                catch (Exception ex)
                {
                    errorCount++;
                    if (errorCount > 15)
                    {
                        // Dispose runs on the receive thread itself, so the ConnectionHandler it
                        // invokes is called on this thread too.
                        Dispose();
                        AppState.Logger.Log("Rfcomm", $"exception in {nameof(MvxDroidBluetoothStream)}.{nameof(RfCommReceiveMethod)} : {ex}",
                            isWarning: true, logCategory: "RFCOMM");
                        break;
                    }
                    else if (errorCount > 10)
                    {
                        Thread.Sleep(500);
                    }
                }
            }
        }
    }
}

#pragma warning restore 1591
