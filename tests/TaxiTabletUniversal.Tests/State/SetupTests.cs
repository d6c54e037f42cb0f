using System.Net;
using System.Net.Sockets;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Tests.State;

/// <summary>Pointing the tablet at a dispatch server (J1) from the Setup screen.</summary>
[Collection("AppState")]
public class SetupTests
{
    [Fact]
    public async Task Connect_stores_the_server_and_the_base_knowing_the_asset_opens_login()
    {
        using var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        var port = (ushort)((IPEndPoint)server.Client.LocalEndPoint!).Port;
        await AppState.PageNav.NavigateAsync<SetupViewModel>(true);
        var setup = new SetupViewModel();
        setup.Prepare();
        (setup.Address, setup.Port, setup.AssetId) = ("127.0.0.1", port, 777);

        setup.ConnectCommand.Execute(null);
        var (request, vehicle) = await LogonTests.ReceiveAsync(server, MessageType.VALIDATE_VEHICLE);
        var validate = new ValidateVehicle();
        validate.Parse(request.Payload);
        Assert.Equal(777u, validate.AssetId);
        Assert.Equal(("127.0.0.1", port, 777u), (AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.DispatchServerPort, AppState.StorageSecure.AssetId));

        LogonTests.Send(server, vehicle, MessageType.VALIDATE_VEHICLE_RESPONSE, [0, 0, 0x03, 0x09, 1]);
        for (var i = 0; i < 100 && AppState.PageNav.CurrentViewModelType != typeof(LoginViewModel); i++)
            await Task.Delay(100);
        Assert.Equal(typeof(LoginViewModel), AppState.PageNav.CurrentViewModelType);
        setup.ViewDestroy(true);
    }
}
