using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Tests.ViewModels;

/// <summary>
/// Starts the core as the program does (IoC, plug-ins, Core.App) and shows screens through its
/// navigation; the presenter plays the view's part and keeps the view model it showed.
/// </summary>
public static class Screens
{
    [ModuleInitializer]
    internal static void UseTemporaryDataFolder()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("taxi-vm-tests-").FullName);
    }

    private static readonly Lazy<Presenter> _Presenter = new(() =>
    {
        new Setup().Initialize();
        var presenter = new Presenter();
        Mvx.IoCProvider!.RegisterSingleton<IMvxViewPresenter>(presenter);
        return presenter;
    });

    public static async Task<T> ShowAsync<T>() where T : IMvxViewModel
    {
        var presenter = _Presenter.Value;
        await Mvx.IoCProvider!.Resolve<IMvxNavigationService>().Navigate<T>();
        return (T)presenter.Shown!;
    }

    public static async Task<T> ShowAsync<T, TParameter>(TParameter parameter) where T : IMvxViewModel
    {
        var presenter = _Presenter.Value;
        await Mvx.IoCProvider!.Resolve<IMvxNavigationService>().Navigate(typeof(T), parameter);
        return (T)presenter.Shown!;
    }

    /// <summary>A UDP dispatch server on 127.0.0.1.</summary>
    public static UdpClient DispatchServer() => new(new IPEndPoint(IPAddress.Loopback, 0));

    public static ushort Port(this UdpClient server) => (ushort)((IPEndPoint)server.Client.LocalEndPoint!).Port;

    /// <summary>A dispatch server the app is pointed at through its stored settings.</summary>
    public static async Task<UdpClient> DispatchServerAsync(uint assetId = 4321)
    {
        _ = _Presenter.Value;
        var server = DispatchServer();
        AppState.StorageSecure.AssetId = assetId;
        AppState.StorageSecure.DispatchServerUri = "127.0.0.1";
        AppState.StorageSecure.DispatchServerPort = server.Port();
        Assert.True(await AppState.CommsUdp.TryConnectUdpSocketAsync());
        return server;
    }

    /// <summary>The next packet of the type the app sent, or null when none came within the time.</summary>
    public static async Task<InboundPacket?> ReceiveAsync(UdpClient server, MessageType type, int seconds = 10)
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
    public static IPEndPoint? App { get; private set; }

    /// <summary>Sends the app a packet from the base, framed as the app reads it.</summary>
    public static Task SendAsync(UdpClient server, MessageType type, byte[] payload)
    {
        var packet = new byte[] { (byte)type, 0, 0, 0, 0 }.Concat(payload).ToArray();
        var datagram = new GPRSPacket(GPRSPacket.StartOfHeader.SOH1, 0, 0, packet).ToBytes();
        return server.SendAsync(datagram, datagram.Length, App).WaitAsync(TimeSpan.FromSeconds(5));
    }

    /// <summary>Driver 42 logs on at the login screen and the base confirms it.</summary>
    public static async Task LogOnAsync(UdpClient server)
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

    /// <summary>The driver logs off from the home screen's prompt, answered on the message screen.</summary>
    public static async Task LogOffAsync(UdpClient server)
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
    public static void DismissMessages()
    {
        var message = Mvx.IoCProvider!.Resolve<MessageViewModel>();
        while (AppState.Messages.VisibleMessage != null)
            message.AcknowledgeMessageCommand.Execute(null);
    }

    private sealed class Setup : MvxAndroidSetup<App>
    {
        // The program's setup lives in the app, whose assembly reaches the plug-in assembly.
        protected override IEnumerable<Assembly> GetPluginAssemblies() => base.GetPluginAssemblies().Append(typeof(Plugins.Droid.Plugin).Assembly);
    }

    private sealed class Presenter : IMvxViewPresenter
    {
        public IMvxViewModel? Shown { get; private set; }

        public Task<bool> Show(MvxViewModelRequest request)
        {
            var viewModel = ((MvxViewModelInstanceRequest)request).ViewModelInstance;
            var previous = Shown;
            Shown = viewModel;
            previous?.ViewDisappearing();
            previous?.ViewDisappeared();
            previous?.ViewDestroy(true);
            viewModel.ViewCreated();
            viewModel.ViewAppearing();
            viewModel.ViewAppeared();
            return Task.FromResult(true);
        }
    }
}
