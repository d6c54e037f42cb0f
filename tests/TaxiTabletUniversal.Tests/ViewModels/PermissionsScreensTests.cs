using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class PermissionsScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Permissions_screen_with_every_permission_granted_leads_straight_on_to_the_start_screen()
    {
        var after = app.Shown.Count;

        await AppState.PageNav.NavigateAsync<PermissionsViewModel>();

        app.WaitForScreen<PermissionsViewModel>(after);
        Assert.True(AppState.Permissions.IsAllGranted);
        app.WaitForScreen(r => r.ViewModelType != typeof(PermissionsViewModel), after);
    }
}
