/*
 * Custom MvvmCross start-up. It sets up logging before the base startup runs, then reads the
 * current permission status. It then opens the loading screen for store builds, or the home page
 * after a one-second pause otherwise.
 */
using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core;

public class AppStart : MvxAppStart
{ 
    public AppStart(IMvxApplication app, IMvxNavigationService mvxNavigationService) : base(app, mvxNavigationService)
    {
    }

    protected override Task<object?> ApplicationStartup(object? hint = null)
    {
        // Runs ahead of the base startup, so the logger already exists for anything the base
        // startup does.
        Logger.Initialize();
        return base.ApplicationStartup(hint);
    }

    protected override async Task NavigateToFirstViewModel(object? hint = null)
    {
        // The first screen depends on the permissions still to grant.
        AppState.UpdatePermissions();
        await AppState.Permissions.ReadCurrentStatusAsync();
        if (GlobalState.IsStoreApp)
            await NavigationService.Navigate<LoadingViewModel>();
        else
        {
            await Task.Delay(1000);
            await AppState.PageNav.GoHomeAsync();
        }
    }
}
