using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class PermissionsScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Permissions_screen_with_every_permission_granted_reads_them_from_the_device_and_Continue_leads_on()
    {
        var after = app.Shown.Count;

        await AppState.PageNav.NavigateAsync<PermissionsViewModel>();

        // The driver granted them at the start (AppStartFixture); the screen reads them back from the device.
        var permissions = Screen<PermissionsViewModel>(after);
        Assert.True(AppState.Permissions.Contains(PermissionType.InstallPackages) && AppState.Permissions.IsAllGranted);
        Assert.Equal(AppState.Language.Continue, permissions.RequestPermissionsText);
        after = app.Shown.Count;
        await ((MvxAsyncCommand)permissions.RequestPermissionsCommand).ExecuteAsync();
        app.WaitForScreen(r => r.ViewModelType != typeof(PermissionsViewModel), after);
    }
}
