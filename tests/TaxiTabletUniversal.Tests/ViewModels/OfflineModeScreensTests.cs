using MvvmCross;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

/// <summary>Offline mode (N1, J4) when the base goes silent.</summary>
[Collection("AppState")]
public class OfflineModeScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task A_fleet_whose_offline_mode_needs_internet_goes_offline_once_the_offline_check_reaches_its_host()
    {
        Environment.SetEnvironmentVariable("OFFLINE_MODE_PING_HOST", "127.0.0.1"); // the offline check pings this machine
        var logon = AppState.ConfigModules.VehicleSettings.DriverLogonSettings;
        var index = 0;
        logon.Parse([0, 0, 0, 0, 0, 0, 0], ref index, 7); // the fleet's logon settings: offline mode needs internet
        using var web = new HttpServer();
        System.Net.Sockets.UdpClient? server = null;
        try
        {
            server = await LogOnToFleetAsync(web, 71, "<Settings><NoBaseConnectivityTolerance_LoggedOff>1</NoBaseConnectivityTolerance_LoggedOff></Settings>");
            await LogOffAsync(server);

            var login = await ShowAsync<LoginViewModel>(); // the base is silent from now on
            login.DriverNumberText = "42";
            await ((MvxAsyncCommand)login.LoginCommand).ExecuteAsync();
            for (var i = 0; i < 300 && login.LoginButtonText != AppState.Language.Log_In_Offline; i++)
                await Task.Delay(100);
            Assert.Equal(AppState.Language.Log_In_Offline, login.LoginButtonText);
            login.DriverPINText = "1234";
            await ((MvxAsyncCommand)login.LoginCommand).ExecuteAsync();
            Assert.True(AppState.Vehicle.IsOfflineLoggedOn);

            // An offline logon ends locally: the driver logs off without telling the base.
            DismissMessages();
            (await ShowAsync<HomeViewModel>()).LogoffCommand.Execute(null);
            var message = Mvx.IoCProvider!.Resolve<MessageViewModel>();
            Assert.Equal(AppState.Language.Do_you_want_to_log_off, message.MessageTitle);
            message.MessageResponseCommand.Execute("1");
            await UntilAsync(() => !AppState.Vehicle.IsLoggedOn);
            Assert.False(AppState.Vehicle.IsLoggedOn);
        }
        finally
        {
            Environment.SetEnvironmentVariable("OFFLINE_MODE_PING_HOST", null);
            index = 0;
            logon.Parse([0x80, 0x10, 0, 0, 0, 0, 0, 0], ref index, 8); // offline mode needs no internet
            DismissMessages();
            await LeaveFleetAsync(web, 71, server);
        }
    }
}
