using MvvmCross;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class SetupScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Connect_validates_the_vehicle_at_the_server_entered_stores_it_and_the_base_knowing_the_asset_opens_login()
    {
        using var server = DispatchServer();
        var setup = await ShowAsync<SetupViewModel>();
        setup.Address = "127.0.0.1";
        setup.Port = Port(server);
        setup.AssetId = 777;

        await ((MvvmCross.Commands.MvxAsyncCommand)setup.ConnectCommand).ExecuteAsync();

        var validate = new ValidateVehicle();
        validate.Parse((await ReceiveAsync(server, MessageType.VALIDATE_VEHICLE))!.Payload);
        Assert.Equal(777u, validate.AssetId);
        Assert.Equal(("127.0.0.1", Port(server), 777u),
            (AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.DispatchServerPort, AppState.StorageSecure.AssetId));

        await SendAsync(server, MessageType.VALIDATE_VEHICLE_RESPONSE, [0, 0, 0x03, 0x09, 1]);
        await UntilAsync(() => AppState.PageNav.CurrentViewModelType == typeof(LoginViewModel));
        Assert.Equal(typeof(LoginViewModel), AppState.PageNav.CurrentViewModelType);
    }

    [Fact]
    public async Task Connect_with_an_asset_the_base_does_not_know_answered_cancel_keeps_setup_when_the_base_connects()
    {
        var stored = (AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.DispatchServerPort, AppState.StorageSecure.AssetId);
        var connected = new TaskCompletionSource();
        EventHandler<ConnectionStatus> handler = (_, status) => { if (status == ConnectionStatus.Connected) connected.TrySetResult(); };
        using var server = DispatchServer();
        try
        {
            AppState.StorageSecure.DispatchServerUri = "";
            await AppState.PageNav.GoHomeAsync(); // with no server stored, the start's first screen is Setup
            var setup = await ShowAsync<SetupViewModel>();
            (setup.Address, setup.Port, setup.AssetId) = ("127.0.0.1", Port(server), 778);
            DismissMessages();
            AppState.CommsUdp.BaseConnectivityChanged += handler;
            await ((MvvmCross.Commands.MvxAsyncCommand)setup.ConnectCommand).ExecuteAsync();
            Assert.NotNull(await ReceiveAsync(server, MessageType.VALIDATE_VEHICLE));
            await SendAsync(server, MessageType.VALIDATE_VEHICLE_RESPONSE, [0, 0, 0x03, 0x0A, 0]);
            await connected.Task.WaitAsync(TimeSpan.FromSeconds(10));

            var message = Mvx.IoCProvider!.Resolve<MessageViewModel>();
            Assert.EndsWith("Continue anyway?", message.MessageText);
            message.MessageResponseCommand.Execute("0");
            Assert.Equal(typeof(SetupViewModel), AppState.PageNav.CurrentViewModelType);
        }
        finally
        {
            AppState.CommsUdp.BaseConnectivityChanged -= handler;
            (AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.DispatchServerPort, AppState.StorageSecure.AssetId) = stored;
        }
    }
}
