/*
 * Sets an asset id and checks both answers on the disclaimer screen. Accepting must record
 * acceptance and open the login screen. Declining from the same view model must return to setup.
 * The asset id and acceptance flag are saved first and restored in finally for the other tests
 * that share AppState.
 */
using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class DisclaimerScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Disclaimer_accepted_leads_to_login_and_declined_back_to_setup()
    {
        var (assetId, accepted) = (AppState.StorageSecure.AssetId, AppState.Vehicle.IsDisclaimerAccepted);
        AppState.StorageSecure.AssetId = 4321;
        try
        {
            var disclaimer = await ShowAsync<DisclaimerViewModel>();

            await ((MvxAsyncCommand)disclaimer.AcceptCommand).ExecuteAsync();
            Assert.True(AppState.Vehicle.IsDisclaimerAccepted);
            Assert.Equal(typeof(LoginViewModel), AppState.PageNav.CurrentViewModelType);

            // The decline command runs on the same view model after the accept has already
            // navigated away.
            await ((MvxAsyncCommand)disclaimer.DeclineCommand).ExecuteAsync();
            Assert.Equal(typeof(SetupViewModel), AppState.PageNav.CurrentViewModelType);
        }
        finally
        {
            (AppState.StorageSecure.AssetId, AppState.Vehicle.IsDisclaimerAccepted) = (assetId, accepted);
        }
    }
}
