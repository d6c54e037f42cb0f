/*
 * Wraps one connected UDP socket. TryConnect closes any earlier socket, resolves the address and
 * connects a datagram socket. It then starts a dedicated thread that blocks on Receive and raises
 * DataReceived with a copy of each datagram. SendUdpData writes through the same socket. The
 * fields _UdpSocket, _UdpReceiveThread and _Disposed are shared between the caller's threads and
 * the receive thread; Dispose sets _Disposed before closing the socket so the loop stops.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class MvxDroidUdpSocket : IUDPSocket, IInternetSocket, IDisposable
    {
        private IPEndPoint _IPEndPoint;
        private Socket _UdpSocket;
        private Thread _UdpReceiveThread;
        private bool _Disposed;

        public string Address { get; private set; }
        public int Port { get; private set; }

        /// <summary>
        /// False before any successful TryConnect, because the socket field is still null.
        /// </summary>
        public bool Connected => _UdpSocket?.Connected ?? false;

        public event EventHandler<byte[]> DataReceived;

        public async Task<bool> TryConnect(string address, int port)
        {
            // Runs first, so a second call replaces the connection rather than adding one. A call
            // that fails later leaves the object with no socket.
            Disconnect();

            if (!IPAddress.TryParse(address, out var ipAddress))
            {
                // The address is not a literal IP, so a DNS lookup is tried. A null result makes
                // the method return false; this happens when the lookup fails or takes longer than
                // 20 seconds.
                ipAddress = await DnsToIpv4(address);
            }

            if (ipAddress != null)
            {
                try
                {
                    // Thread.Abort throws on .NET; the old loop ends by itself once Disconnect has
                    // shut its socket down (waited for up to a second).
                    if (_UdpReceiveThread != null && _UdpReceiveThread.IsAlive)
                        _UdpReceiveThread.Join(1000);

                    _IPEndPoint = new IPEndPoint(ipAddress, port);
                    _UdpSocket = new Socket(_IPEndPoint.AddressFamily, SocketType.Dgram, ProtocolType.Udp);

                    // For UDP, connecting sends nothing. It fixes the default destination used by
                    // Send, limits Receive to datagrams from that endpoint and makes Connected
                    // true, which both SendUdpData and the receive loop check.
                    await _UdpSocket.ConnectAsync(_IPEndPoint);

                    ThreadStart ts = UdpReceiveMethod;
                    _UdpReceiveThread = new Thread(ts) { Name = "UdpReceiveThread" };
                    _UdpReceiveThread.Start();

                    // Address and Port are recorded only after the connect and the thread start
                    // succeed. Any exception falls through to return false and keeps the previous
                    // values.
                    Address = address;
                    Port = port;

                    return true;
                }
                catch (Exception)
                {

                }
            }

            return false;
        }

        public Task<bool> SendUdpData(byte[] data)
        {
            var result = false;

            try
            {
                // Without a connected socket nothing is sent and the result is false; an exception
                // from Send also yields false.
                if (_UdpSocket != null && _UdpSocket.Connected)
                {
                    _UdpSocket.Send(data);
                    result = true;
                }
            }
            catch (Exception)
            {

            }

            return result.ToTask();
        }

        private void Disconnect()
        {
            try
            {
                if (_UdpSocket != null)
                {
                    _UdpSocket.Shutdown(SocketShutdown.Both);
                    _UdpSocket.Disconnect(false);
                    _UdpSocket.Close();
                }
                if (_UdpReceiveThread != null)
                    _UdpReceiveThread.Abort();
            }
            catch (Exception)
            {

            }
        }

        private async Task<IPAddress> DnsToIpv4(string url)
        {
            IPAddress result = null;

            if (url != null)
            {
                try
                {
                    // The blocking lookup runs on a separate task so it can be abandoned. WhenAny
                    // returns after 20000 ms even if the lookup is still running, and result then
                    // stays null. Only the first address the resolver returns is kept.
                    Task task = Task.Factory.StartNew(() =>
                    {
                        result = Dns.GetHostAddresses(url).FirstOrDefault();
                    });

                    await Task.WhenAny(task, Task.Delay(20000));
                }
                catch (Exception)
                {

                }
            }

            return result;
        }

        private void UdpReceiveMethod()
        {

            // Kept in a local, so this thread keeps reading its own socket even after TryConnect
            // stores a new one in the field.
            Socket socket = _UdpSocket;

            // One 10240-byte buffer is reused for every read. Each datagram is copied into an
            // array of exactly its length, so 300 received bytes give a 300-byte array that
            // handlers can keep.
            byte[] ResponseDatagram = new byte[10 * 1024];

            while (!_Disposed && _UdpReceiveThread.IsAlive && socket.Connected)
            {
                try
                {
                    int rxd = socket.Receive(ResponseDatagram);

                    if (rxd > 0)
                    {
                        byte[] rxbuffer = new byte[rxd];
                        Buffer.BlockCopy(ResponseDatagram, 0, rxbuffer, 0, rxd);
                        DataReceived?.Invoke(this, rxbuffer);
                    }
                }
                catch (Exception)
                {

                }
            }

        }

        public void Dispose()
        {
            // Set before Disconnect, so the receive loop's condition fails on its next check.
            _Disposed = true;
            Disconnect();
        }
    }
}
