using MvvmCross;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Tests.State;

/// <summary>The start path: Core.App, AppStart and the first screen GoHomeAsync chooses.</summary>
[Collection("AppState")]
public class StartTests
{
    [Fact]
    public async Task App_start_on_a_fresh_install_shows_the_dispatch_system_choice()
    {
        CoreStart.EnsureInitialized();
        var (server, assetId) = (AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.AssetId);
        (AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.AssetId) = ("", 0);
        var shown = new TaskCompletionSource<Type>();
        EventHandler<NavigationFrame<object>> handler = (_, frame) => shown.TrySetResult(frame.ViewModelType);
        AppState.PageNav.PageChanged += handler;

        var appStart = Mvx.IoCProvider!.Resolve<IMvxAppStart>();
        Assert.IsType<AppStart>(appStart);
        await appStart.StartAsync();

        Assert.Equal(typeof(DispatchSystemSelectionViewModel), await shown.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        AppState.PageNav.PageChanged -= handler;
        (AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.AssetId) = (server, assetId);
    }

    [Fact]
    public async Task Going_home_opens_login_once_a_server_is_stored_and_setup_without_one()
    {
        CoreStart.EnsureInitialized();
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
