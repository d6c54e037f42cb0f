using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class TermsAndConditionsScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Disclaimer_accepted_shows_the_terms_and_terms_accepted_lead_on_to_login()
    {
        var assetId = AppState.StorageSecure.AssetId;
        AppState.StorageSecure.AssetId = 4321;
        // The driver logon module with the disclaimer and the driver's terms and conditions in use.
        var logon = AppState.ConfigModules.VehicleSettings.DriverLogonSettings;
        var index = 0;
        logon.Parse([0x0C, 0, 0, 0, 0, 0, 0], ref index, 7);
        try
        {
            var disclaimer = await ShowAsync<DisclaimerViewModel>();
            var shown = ScreensShown;
            await ((MvxAsyncCommand)disclaimer.AcceptCommand).ExecuteAsync();

            var terms = Screen<TermsAndConditionsViewModel>(shown);
            shown = ScreensShown;
            await ((MvxAsyncCommand)terms.AcceptCommand).ExecuteAsync();

            Screen<LoginViewModel>(shown);
            Assert.True(AppState.Vehicle.IsTermsAndConditionsAccepted);
        }
        finally
        {
            index = 0;
            logon.Parse([0, 0, 0, 0, 0, 0, 0], ref index, 7);
            AppState.Vehicle.IsDisclaimerAccepted = AppState.Vehicle.IsTermsAndConditionsAccepted = false;
            AppState.StorageSecure.AssetId = assetId;
        }
    }
}
