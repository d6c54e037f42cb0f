using System.Net;
using System.Net.Sockets;
using System.Text;
using Android.Bluetooth;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

/// <summary>
/// The screens of the started program (h7's AppStartFixture): shown through its navigation,
/// which builds each view model through IoC, Prepare and Initialize and hands it to the presenter.
/// A driver a test leaves logged on (as when it fails before its logoff) is logged off after it.
/// </summary>
public abstract class ScreenTests(AppStartFixture app) : IAsyncLifetime
{
    public Task InitializeAsync() => Task.CompletedTask;

    public async Task DisposeAsync()
    {
        if (AppState.Vehicle.IsLoggedOn)
            await AppState.Vehicle.TryInitiateLogOffAsync(VehicleState.LogoffReason.StandardLogoff);
    }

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

    /// <summary>Setup is pointed at a base on 127.0.0.1, which knows the asset and names its city and web server.</summary>
    protected async Task<UdpClient> SetUpAsync(int cityId, HttpServer web)
    {
        var server = DispatchServer();
        var setup = await ShowAsync<SetupViewModel>();
        (setup.Address, setup.Port, setup.AssetId) = ("127.0.0.1", Port(server), 4321);
        await ((MvxAsyncCommand)setup.ConnectCommand).ExecuteAsync();
        Assert.NotNull(await ReceiveAsync(server, MessageType.VALIDATE_VEHICLE));
        await SendAsync(server, MessageType.VALIDATE_VEHICLE_RESPONSE, [0, 0, 0x10, 0xE1, 1, .. "S1\0"u8, (byte)cityId, .. Encoding.UTF8.GetBytes(web.Url + "\0")]);
        await UntilAsync(() => AppState.Vehicle.WebApiBaseUrl == web.Url);
        Assert.Equal(web.Url, AppState.Vehicle.WebApiBaseUrl);
        return server;
    }

    /// <summary>
    /// Setup and driver 42's logon to a fleet of city 7 whose settings file the web server holds: the app fetches and reads it.
    /// Each test takes its own fleet, as the app fetches a fleet's file when the fleet changes.
    /// </summary>
    protected async Task<UdpClient> LogOnToFleetAsync(HttpServer web, int fleet, string settings, Action<LogonResponse>? confirm = null)
    {
        web.Files[$"/ClientConfig/7_{fleet}.xml"] = settings;
        var server = await SetUpAsync(7, web);
        await LogOnAsync(server, c => { (c.CityID, c.FleetSequenceNumber) = (7, fleet); confirm?.Invoke(c); });
        await UntilAsync(() => AppState.CityFleetSettings.LoadedCustomerConfigurationFile == $"7_{fleet}.xml");
        Assert.Equal($"7_{fleet}.xml", AppState.CityFleetSettings.LoadedCustomerConfigurationFile);
        return server;
    }

    /// <summary>
    /// The app reads an empty settings file for the fleet (so its devices and the addresses saved for them are dropped, and
    /// nothing is reported to the services the fleet named), driver 42 logs off (when logged on) and the app forgets the
    /// system, city and web server, as before the test.
    /// </summary>
    protected async Task LeaveFleetAsync(HttpServer web, int fleet, UdpClient? server)
    {
        foreach (var type in AppState.Devices.IODevices.Keys)
            AppState.Storage.RemoveSavedDeviceAddress(type);
        web.Files[$"/ClientConfig/7_{fleet}.xml"] = "<Settings/>";
        await AppState.CityFleetSettings.CheckWebServerVehicleModulesAsync("127.0.0.1", 7, fleet);
        if (server != null && AppState.Vehicle.IsLoggedOn)
            await LogOffAsync(server);
        server?.Dispose();
        (AppState.Vehicle.SystemId, AppState.Vehicle.CityId, AppState.Vehicle.WebApiBaseUrl) = ("", 0, "");
    }

    /// <summary>The base sends a configuration module in one CONFIG_SET packet; waits until the app holds it.</summary>
    protected static async Task SendModuleAsync(UdpClient server, VehicleModuleType type, uint version, byte[] data)
    {
        var packet = new ConfigResponse(data.Length) { ModuleType = type, PacketNumber = 1, TotalPacketCount = 1, CheckSum = (short)data.Sum(b => b), VersionNumber = version };
        var offset = 0;
        packet.DataCopy(data, ref offset, data.Length);
        await SendAsync(server, MessageType.CONFIG_SET, packet.ToByte());
        await UntilAsync(() => AppState.ConfigModules.ModuleVersions.TryGetValue(type, out var set) && set.SourceBytes.SequenceEqual(data));
        Assert.Equal(data, AppState.ConfigModules.ModuleVersions[type].SourceBytes);
    }

    /// <summary>Driver 42 logs on at the login screen and the base confirms it.</summary>
    protected async Task LogOnAsync(UdpClient server, Action<LogonResponse>? with = null)
    {
        var login = await ShowAsync<LoginViewModel>();
        login.DriverNumberText = "42";
        await ((MvxAsyncCommand)login.LoginCommand).ExecuteAsync();
        login.DriverPINText = "1234";
        var loggingOn = ((MvxAsyncCommand)login.LoginCommand).ExecuteAsync();
        Assert.NotNull(await ReceiveAsync(server, MessageType.LOGON));
        var confirm = new LogonResponse { Result = LogonResponse.LogonResponseType.LogonSuccessful, SerialNumber = (int)AppState.StorageSecure.AssetId, DriverNumber = 42, VehicleID = 220, CarNumber = "T1" };
        with?.Invoke(confirm);
        var confirmed = new TaskCompletionSource<bool>();
        EventHandler<(bool Accepted, string DeviceMessage)> handler = (_, e) => confirmed.TrySetResult(e.Accepted);
        AppState.Vehicle.LoginResponseReceived += handler;
        await SendAsync(server, MessageType.LOGON_CONFIRM, confirm.ToByte());
        Assert.True(await confirmed.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        await loggingOn;
        AppState.Vehicle.LoginResponseReceived -= handler;
        DismissMessages();
    }

    /// <summary>The base offers a job (a bare one unless its packet is given), the driver accepts it on the job offer screen and the base acknowledges the JOB_ACCEPT.</summary>
    protected static async Task<JobAccept> AcceptJobAsync(UdpClient server, ushort jobIndex, byte[]? jobPacket = null)
    {
        var offer = Mvx.IoCProvider!.Resolve<JobOfferViewModel>();
        await SendAsync(server, MessageType.JOB_PACKET, jobPacket ?? new JobPacket { JobIndex = jobIndex }.ToByte());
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

    /// <summary>The driver chooses the device's address on the devices screen and connects it; the device's end takes the link.</summary>
    protected static async Task<NetworkStream> ConnectAsync(IODevice device, DeviceEnd end)
    {
        await UntilAsync(() => device.BondedDeviceAddresses.Any(x => x.Address == end.Address));
        Assert.True(device.IsChangeAddressAllowed);
        device.SelectedDeviceAddressData = device.BondedDeviceAddresses.First(x => x.Address == end.Address);
        var connecting = ((MvxAsyncCommand)device.ConnectCommand).ExecuteAsync();
        var link = await end.AcceptAsync();
        await connecting;
        Assert.True(device.IsConnected);
        return link;
    }

    /// <summary>A Bluetooth device the host is paired with, whose end of the link is a TCP listener on 127.0.0.1.</summary>
    protected sealed class DeviceEnd : IDisposable
    {
        private static int _Count;
        private readonly TcpListener _Listener = new(IPAddress.Loopback, 0);
        private readonly BluetoothDevice _Device;
        private TcpClient? _Client;

        public DeviceEnd(string name)
        {
            _Listener.Start();
            _Device = new BluetoothDevice($"00:00:00:00:00:{Interlocked.Increment(ref _Count):X2}", name, (IPEndPoint)_Listener.LocalEndpoint);
            BluetoothAdapter.DefaultAdapter!.BondedDevices!.Add(_Device);
        }

        public string Address => _Device.Address!;

        public async Task<NetworkStream> AcceptAsync()
        {
            _Client = await _Listener.AcceptTcpClientAsync().WaitAsync(TimeSpan.FromSeconds(10));
            return _Client.GetStream();
        }

        public void Dispose()
        {
            BluetoothAdapter.DefaultAdapter!.BondedDevices!.Remove(_Device);
            _Client?.Dispose();
            _Listener.Stop();
        }
    }

    /// <summary>Acknowledges every message the message screen shows.</summary>
    protected static void DismissMessages()
    {
        var message = Mvx.IoCProvider!.Resolve<MessageViewModel>();
        while (AppState.Messages.VisibleMessage != null)
            message.AcknowledgeMessageCommand.Execute(null);
    }
}
