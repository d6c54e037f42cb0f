using System.Net.Sockets;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class SettingsScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Update_all_modules_asks_the_server_for_the_configuration()
    {
        using var server = await DispatchServerAsync();
        var settings = await ShowAsync<SettingsViewModel>();

        settings.UpdateAllConfigModulesCommand.Execute(null);

        Assert.NotNull(await ReceiveAsync(server, MessageType.CONFIG_REQUEST));
    }

    [Fact]
    public async Task Admin_login_with_the_settings_files_pin_succeeds_and_a_wrong_pin_is_refused()
    {
        using var web = new HttpServer();
        UdpClient? server = null;
        try
        {
            server = await LogOnToFleetAsync(web, 35, "<Settings><AdminPIN>2468</AdminPIN></Settings>");
            var settings = await ShowAsync<SettingsViewModel>();
            settings.AdminCommand.Execute(null);

            settings.AdminPIN = "1357";
            Assert.False(settings.IsAdmin);
            settings.AdminPIN = "2468";
            Assert.True(settings.IsAdmin);
            Assert.False(settings.IsAdminPINViewVisible);
        }
        finally
        {
            AppState.CityFleetSettings.LogOffAdmin();
            await LeaveFleetAsync(web, 35, server);
        }
    }
}
