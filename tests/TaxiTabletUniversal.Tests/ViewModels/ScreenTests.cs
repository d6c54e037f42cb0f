using System.Net;
using System.Net.Sockets;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

/// <summary>
/// The screens of the started program (h7's AppStartFixture): shown through its navigation,
/// which builds each view model through IoC, Prepare and Initialize and hands it to the presenter.
/// </summary>
public abstract class ScreenTests(AppStartFixture app)
{
    protected async Task<T> ShowAsync<T>() where T : IMvxViewModel
    {
        var after = app.Shown.Count;
        await Mvx.IoCProvider!.Resolve<IMvxNavigationService>().Navigate<T>();
        return Screen<T>(after);
    }

    /// <summary>The view model of the first TViewModel screen the program showed after the first <paramref name="after"/>.</summary>
    protected T Screen<T>(int after) => (T)((MvxViewModelInstanceRequest)app.WaitForScreen<T>(after)).ViewModelInstance;

    protected int ScreensShown => app.Shown.Count;

    /// <summary>Waits (10 s at most) for what the app does in the background, and fails if it is not done by then.</summary>
    protected static async Task UntilAsync(Func<bool> done)
    {
        for (var i = 0; i < 100 && !done(); i++)
            await Task.Delay(100);
        Assert.True(done(), "Not done within 10 s");
    }

    /// <summary>A UDP dispatch server on 127.0.0.1.</summary>
    protected static UdpClient DispatchServer() => new(new IPEndPoint(IPAddress.Loopback, 0));

    protected static ushort Port(UdpClient server) => (ushort)((IPEndPoint)server.Client.LocalEndPoint!).Port;

    /// <summary>A dispatch server the app is pointed at through its stored settings.</summary>
    protected static async Task<UdpClient> DispatchServerAsync(uint assetId = 4321)
    {
        var server = DispatchServer();
        AppState.CommsUdp.DeleteAllPersistedMessages(); // what the app still resends to an earlier test's base is not this base's
        AppState.StorageSecure.AssetId = assetId;
        AppState.StorageSecure.DispatchServerUri = "127.0.0.1";
        AppState.StorageSecure.DispatchServerPort = Port(server);
        Assert.True(await AppState.CommsUdp.TryConnectUdpSocketAsync());
        return server;
    }

    /// <summary>The next packet of the type the app sent, or null when none came within the time.</summary>
    protected static async Task<InboundPacket?> ReceiveAsync(UdpClient server, MessageType type, int seconds = 10)
    {
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(seconds));
        try
        {
            while (true)
            {
                var datagram = await server.ReceiveAsync(timeout.Token);
                var gprs = new GPRSPacket();
                if (!gprs.TryParse(datagram.Buffer) || gprs.IsAckPacket) continue;
                App = datagram.RemoteEndPoint;
                if (gprs.RequiresAck)
                    await server.SendAsync(GPRSPacket.CreateAckPacket(gprs.GprsSequenceNumber).ToBytes(), App);
                var packet = new InboundPacket();
                packet.Parse(gprs.Payload);
                if (packet.MessageType == type) return packet;
            }
        }
        catch (OperationCanceledException)
        {
            return null;
        }
    }

    /// <summary>The app's end of the last datagram the server received.</summary>
    private static IPEndPoint? App { get; set; }

    /// <summary>Sends the app a packet from the base, framed as the app reads it (an acknowledgement names the app's sequence number).</summary>
    protected static Task SendAsync(UdpClient server, MessageType type, byte[] payload, int acknowledgedSequence = 0)
    {
        var packet = new byte[] { (byte)type, 0, 0, 0, (byte)(acknowledgedSequence << 3) }.Concat(payload).ToArray();
        var datagram = new GPRSPacket(GPRSPacket.StartOfHeader.SOH1, 0, 0, packet).ToBytes();
        return server.SendAsync(datagram, datagram.Length, App).WaitAsync(TimeSpan.FromSeconds(5));
    }

    /// <summary>Driver 42 logs on at the login screen and the base confirms it.</summary>
    protected async Task LogOnAsync(UdpClient server)
    {
        var login = await ShowAsync<LoginViewModel>();
        login.DriverNumberText = "42";
        await ((MvxAsyncCommand)login.LoginCommand).ExecuteAsync();
        login.DriverPINText = "1234";
        var loggingOn = ((MvxAsyncCommand)login.LoginCommand).ExecuteAsync();
        Assert.NotNull(await ReceiveAsync(server, MessageType.LOGON));
        var confirm = new LogonResponse { Result = LogonResponse.LogonResponseType.LogonSuccessful, SerialNumber = (int)AppState.StorageSecure.AssetId, DriverNumber = 42, VehicleID = 220, CarNumber = "T1" };
        var confirmed = new TaskCompletionSource<bool>();
        EventHandler<(bool Accepted, string DeviceMessage)> handler = (_, e) => confirmed.TrySetResult(e.Accepted);
        AppState.Vehicle.LoginResponseReceived += handler;
        await SendAsync(server, MessageType.LOGON_CONFIRM, confirm.ToByte());
        Assert.True(await confirmed.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        await loggingOn;
        AppState.Vehicle.LoginResponseReceived -= handler;
        DismissMessages();
    }

    /// <summary>The base offers a job, the driver accepts it on the job offer screen and the base acknowledges the JOB_ACCEPT.</summary>
    protected static async Task<JobAccept> AcceptJobAsync(UdpClient server, ushort jobIndex)
    {
        var offer = Mvx.IoCProvider!.Resolve<JobOfferViewModel>();
        await SendAsync(server, MessageType.JOB_PACKET, new JobPacket { JobIndex = jobIndex }.ToByte());
        await UntilAsync(() => offer.JobOffer?.JobIndex == jobIndex);
        offer.AcceptJobOfferCommand.Execute(null);
        var packet = (await ReceiveAsync(server, MessageType.JOB_ACCEPT))!;
        await SendAsync(server, MessageType.ACK, [], packet.SequenceNumber);
        var accept = new JobAccept();
        accept.Parse(packet.Payload);
        return accept;
    }

    /// <summary>The driver logs off from the home screen's prompt, answered on the message screen.</summary>
    protected async Task LogOffAsync(UdpClient server)
    {
        var home = await ShowAsync<HomeViewModel>();
        home.LogoffCommand.Execute(null);
        var message = Mvx.IoCProvider!.Resolve<MessageViewModel>();
        Assert.Equal(AppState.Language.Do_you_want_to_log_off, message.MessageTitle);
        message.MessageResponseCommand.Execute("1");
        Assert.NotNull(await ReceiveAsync(server, MessageType.LOGOFF));
        Assert.False(AppState.Vehicle.IsLoggedOn);
    }

    /// <summary>Acknowledges every message the message screen shows.</summary>
    protected static void DismissMessages()
    {
        var message = Mvx.IoCProvider!.Resolve<MessageViewModel>();
        while (AppState.Messages.VisibleMessage != null)
            message.AcknowledgeMessageCommand.Execute(null);
    }
}
