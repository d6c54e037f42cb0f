using System.Net;
using System.Net.Sockets;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Tests.State;

namespace TaxiTabletUniversal.Tests.Jobs;

/// <summary>A dispatch base on 127.0.0.1 that the app is connected to, as Setup stores a server.</summary>
public sealed class DispatchBase : IDisposable
{
    private readonly UdpClient _Udp = new(new IPEndPoint(IPAddress.Loopback, 0));

    public IPEndPoint? Vehicle { get; private set; }

    public static async Task<DispatchBase> ConnectAsync()
    {
        var server = new DispatchBase();
        await LogonTests.ConnectToBaseAsync(server._Udp);
        return server;
    }

    /// <summary>The next packet of the type the vehicle sends, within the time given (10 s unless told).</summary>
    public async Task<InboundPacket> ReceiveAsync(MessageType type, int seconds = 10)
    {
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(seconds));
        while (true)
        {
            var datagram = await _Udp.ReceiveAsync(timeout.Token);
            Vehicle = datagram.RemoteEndPoint;
            var gprs = new GPRSPacket();
            var packet = new InboundPacket();
            if (gprs.TryParse(datagram.Buffer) && !gprs.IsAckPacket && gprs.Payload.Length > 0)
                packet.Parse(gprs.Payload);
            if (packet.MessageType == type)
                return packet;
        }
    }

    public void Send(MessageType type, byte[] payload) => LogonTests.Send(_Udp, Vehicle!, type, payload);

    public void Dispose() => _Udp.Dispose();
}
