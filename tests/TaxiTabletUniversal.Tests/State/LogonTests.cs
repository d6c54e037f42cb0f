using System.Net;
using System.Net.Sockets;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Encryption;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Tests.State;

/// <summary>The driver's logon (J4) over the dispatch UDP link (N1), against a base on 127.0.0.1.</summary>
[Collection("AppState")]
public class LogonTests : IDisposable
{
    private readonly UdpClient _Base = new(new IPEndPoint(IPAddress.Loopback, 0));

    [Fact]
    public async Task Logon_confirmed_by_the_base_logs_the_driver_on_with_the_base_settings()
    {
        await ConnectToBaseAsync();
        var answered = ExpectLoginResponse();

        await AppState.Vehicle.InitiateLogonAsync(42, 1234, false);
        var (request, vehicle) = await ReceiveAsync(MessageType.LOGON);
        var logon = new LogonRequest();
        logon.Parse(request.Payload);
        Assert.Equal((42, 1234, 4321u), (logon.DriverNumber, logon.DriverPIN, logon.AssetId));
        Reply(vehicle, MessageType.LOGON_CONFIRM, new LogonResponse
        {
            Result = LogonResponse.LogonResponseType.LogonSuccessful, SerialNumber = 4321, DriverNumber = 42,
            VehicleID = 220, CarNumber = "T123", DriverName = "Alice",
        }.ToByte());

        Assert.Equal((true, ""), await answered);
        var state = AppState.Vehicle;
        Assert.True(state.IsLoggedOnToBase && state.IsLoggedOn);
        Assert.Equal((42, 220, "T123", "Alice"), (state.DriverNumber, state.VehicleID, state.CarNumber, state.DriverDisplayName));
        Assert.Equal(HashAlgorithms.ComputeSHA1Hash(BitConverter.GetBytes(1234)), AppState.Storage.GetDriverSettings(state.CityId, 42).LastVerifiedPinSHA1);

        Assert.True(await state.TryInitiateLogOffAsync(VehicleState.LogoffReason.StandardLogoff));
        Assert.Equal(MessageType.LOGOFF, (await ReceiveAsync(MessageType.LOGOFF)).Packet.MessageType);
        Assert.False(state.IsLoggedOn);
    }

    [Fact]
    public async Task Rejected_logon_leaves_the_driver_logged_off_and_free_to_try_again()
    {
        await ConnectToBaseAsync();
        var answered = ExpectLoginResponse();

        await AppState.Vehicle.InitiateLogonAsync(42, 9999, false);
        try
        {
            var (_, vehicle) = await ReceiveAsync(MessageType.LOGON);
            Reply(vehicle, MessageType.LOGON_CONFIRM, new LogonResponse
            {
                Result = LogonResponse.LogonResponseType.WrongPinNumber, SerialNumber = 4321, DriverNumber = 42, LogonMessage = "Check your PIN",
            }.ToByte());

            var (accepted, message) = await answered;
            Assert.False(accepted);
            Assert.Contains("Check your PIN", message);
            Assert.False(AppState.Vehicle.IsLoggedOn);
            Assert.Equal(VehicleState.BaseLogonStatuses.LoggedOff, AppState.Vehicle.BaseLogonStatus);

            await AppState.Vehicle.InitiateLogonAsync(42, 1234, false);
            Assert.Equal(MessageType.LOGON, (await ReceiveAsync(MessageType.LOGON)).Packet.MessageType);
        }
        finally
        {
            await AppState.Vehicle.HandleBaseLogonDeclineAsync("");
        }
    }

    [Fact]
    public async Task Without_a_reply_the_driver_is_logged_on_offline_after_the_wait()
    {
        await ConnectToBaseAsync();

        var logon = AppState.Vehicle.InitiateLogonAsync(43, 1234, true);
        await ReceiveAsync(MessageType.LOGON);
        Assert.False(AppState.Vehicle.IsLoggedOn);
        await logon.WaitAsync(TimeSpan.FromSeconds(15));

        Assert.True(AppState.Vehicle.IsOfflineLoggedOn);
        Assert.Equal(43, AppState.Vehicle.DriverNumber);
        Assert.True(await AppState.Vehicle.TryInitiateLogOffAsync(VehicleState.LogoffReason.StandardLogoff));
        Assert.False(AppState.Vehicle.IsLoggedOn);
    }

    /// <summary>Stores the base as the app's server, as Setup does, and connects to the stored server.</summary>
    internal static async Task ConnectToBaseAsync(UdpClient server)
    {
        // The dispatch link exists before the server is stored, so this connect is the only one.
        _ = AppState.CommsUdp;
        AppState.CommsUdp.DeleteAllPersistedMessages(); // what the app still resends to an earlier test's base is not this base's
        AppState.StorageSecure.AssetId = 4321;
        AppState.StorageSecure.DispatchServerUri = "127.0.0.1";
        AppState.StorageSecure.DispatchServerPort = (ushort)((IPEndPoint)server.Client.LocalEndPoint!).Port;
        Assert.True(await AppState.CommsUdp.TryConnectUdpSocketAsync());
    }

    private Task ConnectToBaseAsync() => ConnectToBaseAsync(_Base);

    private static Task<(bool, string)> ExpectLoginResponse()
    {
        var answered = new TaskCompletionSource<(bool, string)>();
        EventHandler<(bool, string)> handler = null!;
        handler = (_, e) => { AppState.Vehicle.LoginResponseReceived -= handler; answered.TrySetResult(e); };
        AppState.Vehicle.LoginResponseReceived += handler;
        return answered.Task.WaitAsync(TimeSpan.FromSeconds(10));
    }

    private void Reply(IPEndPoint vehicle, MessageType type, byte[] payload) => Send(_Base, vehicle, type, payload);

    /// <summary>A base-to-vehicle packet (type, vehicle id, control word, payload) in a GPRS frame.</summary>
    internal static void Send(UdpClient server, IPEndPoint vehicle, MessageType type, byte[] payload, ushort gprsSequence = 0)
    {
        byte[] packet = [(byte)type, 0, 0, 0, 0, .. payload];
        var header = gprsSequence > 0 ? GPRSPacket.StartOfHeader.SOH2 : GPRSPacket.StartOfHeader.SOH1;
        server.Send(new GPRSPacket(header, gprsSequence, 0, packet).ToBytes(), vehicle);
    }

    private Task<(InboundPacket Packet, IPEndPoint Vehicle)> ReceiveAsync(MessageType type) => ReceiveAsync(_Base, type);

    internal static async Task<(InboundPacket Packet, IPEndPoint Vehicle)> ReceiveAsync(UdpClient server, MessageType type)
    {
        while (true)
        {
            var datagram = await server.ReceiveAsync().WaitAsync(TimeSpan.FromSeconds(10));
            var gprs = new GPRSPacket();
            Assert.True(gprs.TryParse(datagram.Buffer));
            var packet = new InboundPacket();
            if (!gprs.IsAckPacket && gprs.Payload.Length > 0)
                packet.Parse(gprs.Payload);
            if (packet.MessageType == type)
                return (packet, datagram.RemoteEndPoint);
        }
    }

    public void Dispose() => _Base.Dispose();
}
