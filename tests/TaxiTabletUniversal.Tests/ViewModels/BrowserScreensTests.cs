using MvvmCross.Commands;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class BrowserScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Driver_portal_opens_in_the_browser_posting_the_logged_on_drivers_number_and_pin()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        var settings = await ShowAsync<SettingsViewModel>();
        var after = app.Shown.Count;

        await ((MvxAsyncCommand)settings.NavigateDriverPortalCommand).ExecuteAsync();

        var browser = Screen<BrowserViewModel>(after);
        Assert.True(browser.BrowserTarget.IsPostRequest);
        Assert.Contains("&DriverNumber=42&Pin=1234&", browser.BrowserTarget.PostData);
        await LogOffAsync(server);
    }
}
