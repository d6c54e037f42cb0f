/*
 * Presents a bulk IN/OUT endpoint pair of an opened USB device as a Stream and as an ITxRx
 * channel. A read thread started by the constructor polls the IN endpoint and delivers every
 * packet twice. It goes into _ReadBuffer for blocking Read calls, signalled through
 * _DataAvailable, and a copy goes to RxHandler. Write and TxBytes split outgoing data into packets
 * of the OUT endpoint's maximum size. Dispose raises the _IsDisposed flag that ends the thread,
 * wakes any waiting Read and reports the disconnect through ConnectionHandler.
 */
using Android.Hardware.Usb;
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using TaxiTabletUniversal.Shared;

#pragma warning disable 1591

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class MvxDroidUsbStream : Stream, IDisposable, ITxRx
    {
        private bool _IsDisposed = false;

        private const int _SendTimeoutMs = 1000;
        private const int _ReadTimeoutMs = 1000;

        private UsbDeviceConnection _UsbDeviceConnection = null;

        private UsbEndpoint _EndpointIn = null;
        private UsbEndpoint _EndpointOut = null;

        private Thread _ReadThread = null;

        /// <summary>
        /// True from construction until Dispose; it does not follow the device being unplugged.
        /// </summary>
        public bool IsConnected => !_IsDisposed;

        /// <summary>
        /// Set while _ReadBuffer holds bytes or after Dispose, and reset by Read once the queue is
        /// drained.
        /// </summary>
        private ManualResetEvent _DataAvailable = new ManualResetEvent(false);
        private Queue<byte> _ReadBuffer = new Queue<byte>();

        public MvxDroidUsbStream(UsbDeviceConnection usbDeviceConnection, UsbEndpoint endpointIn, UsbEndpoint endpointOut)
        {
            _UsbDeviceConnection = usbDeviceConnection;

            _EndpointIn = endpointIn;
            _EndpointOut = endpointOut;

            _ReadThread = new Thread(ReadThreadLoop) { Name = "UsbReadThread" };
            _ReadThread.Start();
        }

        public override bool CanRead => _EndpointIn != null;

        public override bool CanSeek => false;

        public override bool CanWrite => _EndpointOut != null;

        public override void Flush()
        {
        }

        public override long Length => throw new NotImplementedException();

        public override long Position { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // Example: with a 64-byte MaxPacketSize, a count of 150 is sent as 64, 64 and 22
            // bytes. One packet buffer is reused, and only size bytes of it go out each time.
            int end = offset + count;
            byte[] packet = new byte[_EndpointOut.MaxPacketSize];

            int size = 0;
            for (int start = offset; start < end; start += size)
            {
                size = Math.Min(_EndpointOut.MaxPacketSize, end - start);

                Buffer.BlockCopy(buffer, start, packet, 0, size);

                try
                {
                    // A short or failed transfer throws IOException; packets already sent are not
                    // undone.
                    if (_UsbDeviceConnection.BulkTransfer(_EndpointOut, packet, size, _SendTimeoutMs) < size)
                    {
                        throw new IOException("USB bulk transfer failed");
                    }
                }
                catch (Exception ex) when (!(ex is IOException))
                {
                    // Other exceptions are wrapped, so callers, TxBytes included, only need to
                    // catch IOException.
                    throw new IOException("USB bulk transfer failed", ex);
                }
            }
        }

        private void ReadThreadLoop()
        {
            byte[] bytes = new byte[_EndpointIn.MaxPacketSize];

            while (!_IsDisposed)
            {
                try
                {
                    // Waits up to 1 s for one packet; a timeout yields no positive count and the
                    // loop simply tries again.
                    int bytesRead = _UsbDeviceConnection.BulkTransfer(_EndpointIn, bytes, bytes.Length, _ReadTimeoutMs);

                    if (bytesRead > 0)
                    {
                        // Enqueue and Set happen under the same lock Read uses, so Read cannot
                        // reset the event between them and miss the data.
                        lock (_ReadBuffer)
                        {
                            for (int k = 0; k < bytesRead; k++)
                            {
                                _ReadBuffer.Enqueue(bytes[k]);
                            }
                            _DataAvailable.Set();
                        }

                        // Handlers get their own copy because bytes is refilled by the next
                        // transfer.
                        byte[] buffer = new byte[bytesRead];
                        Buffer.BlockCopy(bytes, 0, buffer, 0, bytesRead);

                        RxHandler?.Invoke(this, buffer, 0);
                    }
                }
                catch (Exception) { }
                // The pause follows every pass, data or not, and lasts at least 100 ms. So at most
                // one packet is taken per 100 ms: with 64-byte packets, about 640 bytes per
                // second.
                Thread.Sleep(Math.Max(100, _EndpointIn.Interval));
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int bytesRead = 0;

            // Blocks without a timeout until data arrives or Dispose sets the event.
            _DataAvailable.WaitOne();

            lock (_ReadBuffer)
            {
                // Returns up to count bytes, possibly fewer than asked; leftovers stay queued for
                // the next call.
                while (count > 0 && _ReadBuffer.Count > 0)
                {
                    buffer[offset++] = (byte)_ReadBuffer.Dequeue();
                    bytesRead++;
                    count--;
                }
                // After Dispose the event is left set, so later reads return 0 at once instead of
                // blocking.
                if (_ReadBuffer.Count == 0 && !_IsDisposed)
                {
                    _DataAvailable.Reset();
                }
            }

            return bytesRead;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotImplementedException();
        }

        public override void SetLength(long value)
        {
            throw new NotImplementedException();
        }

        protected override void Dispose(bool disposing)
        {
            // The first call goes through the public Dispose. Its base.Dispose() comes back here
            // through Stream.Close with _IsDisposed already true, and then finishes in the base
            // class.
            if (!_IsDisposed)
            {
                Dispose();
                return;
            }
            base.Dispose(disposing);
        }

        public new void Dispose()
        {
            _IsDisposed = true;

            // Wakes a Read blocked in WaitOne; with the queue empty it returns 0.
            lock (_ReadBuffer)
            {
                _DataAvailable.Set();
            }

            // Handlers always receive false here.
            ConnectionHandler?.Invoke(this, IsConnected);

            if (_ReadThread != null)
            {
                if (_ReadThread.IsAlive)
                {
                    _ReadThread.Abort();
                }
            }

            base.Dispose();
        }

        public void TxBytes(byte[] data, byte channel = 0)
        {
            try
            {
                // Only IOExceptions from Write go to ErrorHandler; anything else, such as a null
                // array, reaches the caller.
                Write(data, 0, data.Length);
            }
            catch (IOException ex)
            {
                ErrorHandler?.Invoke(this, $"exception in {nameof(MvxDroidUsbStream)}.{nameof(TxBytes)}", ex);
            }
        }

        public IOConnectionHandler ConnectionHandler { get; set; }

        public IOErrorHandler ErrorHandler { get; set; }

        public IORxHandler RxHandler { get; set; }
    }
}

#pragma warning restore 1591
