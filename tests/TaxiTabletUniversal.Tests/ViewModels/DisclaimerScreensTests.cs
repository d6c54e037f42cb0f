using MvvmCross.Commands;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class DisclaimerScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Disclaimer_accepted_is_recorded_and_leads_to_login()
    {
        var after = app.Shown.Count;
        await AppState.PageNav.NavigateAsync<DisclaimerViewModel>();
        var disclaimer = (DisclaimerViewModel)((MvxViewModelInstanceRequest)app.WaitForScreen<DisclaimerViewModel>(after)).ViewModelInstance;
        after = app.Shown.Count;
        await ((MvxAsyncCommand)disclaimer.AcceptCommand).ExecuteAsync();
        app.WaitForScreen<LoginViewModel>(after);
        Assert.True(AppState.Vehicle.IsDisclaimerAccepted);
    }
}
