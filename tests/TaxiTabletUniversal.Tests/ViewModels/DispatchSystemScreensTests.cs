/*
 * Serves a one-entry dispatch system list from the local HTTP server and switches setup to
 * assetless login. The selection screen must preselect that system. On continue it must store the
 * system's address and port as the dispatch server and open login. Every value the flow writes is
 * captured first and restored in finally. The assetless flag and the selected and available
 * systems are reset there too.
 */
using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class DispatchSystemScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Assetless_setup_lists_the_dispatch_systems_of_the_web_api_and_the_one_chosen_is_stored_as_the_server()
    {
        // The UDP server is used only for its port, which goes into the JSON so the stored port
        // can be checked against it.
        using var server = DispatchServer();
        using var web = new HttpServer();
        // The doubled braces are literal braces in the interpolated JSON. A header ErrorCode of 0
        // with one Data entry is the response the selection screen parses.
        web.Files["/mobile/dispatchsystems"] = $"{{\"Header\":{{\"ErrorCode\":0}},\"Data\":[{{\"name\":\"Metro\",\"dispatchServerUri\":\"127.0.0.1\",\"dispatchServerPort\":{Port(server)},\"webAPIBaseUrl\":\"{web.Url}\",\"systemID\":\"S1\"}}]}}";
        var stored = (AppState.StorageSecure.AssetId, AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.DispatchServerPort, AppState.Vehicle.WebApiBaseUrl, AppState.Vehicle.SystemId, AppState.Vehicle.CityId);
        try
        {
            // The Web API address the vehicle has from its base (a validate response or a dispatch system chosen before).
            AppState.Vehicle.WebApiBaseUrl = web.Url;
            var setup = await ShowAsync<SetupViewModel>();
            var shown = ScreensShown;
            await ((MvxAsyncCommand)setup.SwitchToAssetlessLoginCommand).ExecuteAsync();

            var selection = Screen<DispatchSystemSelectionViewModel>(shown);
            // The list is fetched asynchronously, so the test polls until a system is selected.
            await UntilAsync(() => selection.SelectedDispatchSystem != null);
            Assert.Equal("Metro", selection.SelectedDispatchSystem?.name);

            shown = ScreensShown;
            await ((MvxAsyncCommand)selection.ContinueCommand).ExecuteAsync();

            Screen<LoginViewModel>(shown);
            Assert.Equal("Metro", AppState.Vehicle.SelectedDispatchSystem.name);
            // The stored address and port must come from the chosen entry's dispatchServerUri and
            // dispatchServerPort.
            Assert.Equal(("127.0.0.1", Port(server)), (AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.DispatchServerPort));
        }
        finally
        {
            (AppState.StorageSecure.AssetId, AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.DispatchServerPort, AppState.Vehicle.WebApiBaseUrl, AppState.Vehicle.SystemId, AppState.Vehicle.CityId) = stored;
            AppState.Vehicle.UseWebAPILogin = false;
            AppState.Vehicle.SelectedDispatchSystem = null!;
            AppState.Vehicle.AvailableDispatchSystems = [];
        }
    }
}
