using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using MvvmCross;
using MvvmCross.Core;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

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

    private sealed class Setup : MvxSetup
    {
        protected override IMvxApplication CreateApp() => new App();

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
