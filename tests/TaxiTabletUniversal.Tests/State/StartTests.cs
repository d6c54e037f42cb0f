using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Tests.State;

/// <summary>The first screen GoHomeAsync chooses on the start path.</summary>
[Collection("AppState")]
public class StartTests
{
    [Fact]
    public async Task Going_home_opens_login_once_a_server_is_stored_and_setup_without_one()
    {
        var (server, assetId) = (AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.AssetId);
        AppState.StorageSecure.AssetId = 4321;

        AppState.StorageSecure.DispatchServerUri = "127.0.0.1";
        await AppState.PageNav.GoHomeAsync();
        Assert.Equal(typeof(LoginViewModel), AppState.PageNav.CurrentViewModelType);

        AppState.StorageSecure.DispatchServerUri = "";
        await AppState.PageNav.GoHomeAsync();
        Assert.Equal(typeof(SetupViewModel), AppState.PageNav.CurrentViewModelType);
        (AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.AssetId) = (server, assetId);
    }
}
