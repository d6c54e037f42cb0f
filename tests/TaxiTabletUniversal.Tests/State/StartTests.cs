/*
 * Checks that GoHomeAsync opens the login screen once a dispatch server address and asset id are
 * stored. The stored pair is saved first and restored in finally, because the other tests in the
 * collection share this state.
 */
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Tests.State;

/// <summary>The first screen GoHomeAsync chooses on the start path.</summary>
[Collection("AppState")]
public class StartTests
{
    [Fact]
    public async Task Going_home_opens_login_once_a_server_is_stored()
    {
        var (server, assetId) = (AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.AssetId);
        try
        {
            (AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.AssetId) = ("127.0.0.1", 4321);
            await AppState.PageNav.GoHomeAsync();
            Assert.Equal(typeof(LoginViewModel), AppState.PageNav.CurrentViewModelType);
        }
        finally
        {
            (AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.AssetId) = (server, assetId);
        }
    }
}
