/*
 * Logs on to a fleet whose settings XML points DriverPortalLoginUri at the local HTTP server. It
 * then runs the settings screen's driver portal command and expects a browser screen that posts to
 * that address. The UDP server is declared outside try and may be null, so LeaveFleetAsync still
 * runs when the fleet logon fails.
 */
using System.Net.Sockets;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class BrowserScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Driver_portal_opens_the_settings_files_address_in_the_browser_posting_the_logged_on_drivers_number_and_pin()
    {
        using var web = new HttpServer();
        UdpClient? server = null;
        try
        {
            server = await LogOnToFleetAsync(web, 36, $"<Settings><DriverPortalLoginUri>{web.Url}portal</DriverPortalLoginUri></Settings>");
            var settings = await ShowAsync<SettingsViewModel>();
            var after = app.Shown.Count;

            await ((MvxAsyncCommand)settings.NavigateDriverPortalCommand).ExecuteAsync();

            var browser = Screen<BrowserViewModel>(after);
            Assert.Equal(web.Url + "portal", browser.BrowserTarget.Uri);
            Assert.True(browser.BrowserTarget.IsPostRequest);
            // The posted form must carry the logged-on driver's number and PIN, here 42 and 1234,
            // as fields between ampersands.
            Assert.Contains("&DriverNumber=42&Pin=1234&", browser.BrowserTarget.PostData);
        }
        finally
        {
            await LeaveFleetAsync(web, 36, server);
        }
    }
}
