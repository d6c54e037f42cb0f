using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class DevicesScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task While_the_devices_screen_is_shown_the_alarm_is_only_tested_and_nothing_is_sent()
    {
        using var server = await DispatchServerAsync();
        var devices = await ShowAsync<DevicesViewModel>();
        try
        {
            Assert.True(SpinWait.SpinUntil(() => AppState.Vehicle.IsInTestAlarmMode, TimeSpan.FromSeconds(5)));
            devices.AlarmCommand.Execute(null);

            Assert.True(AppState.Vehicle.IsTestAlarmTriggered);
            Assert.Null(await ReceiveAsync(server, MessageType.STATUS_GPS_ALARM, 2));
        }
        finally
        {
            // Leaving the screen ends the test window, about a second after.
            await ShowAsync<HomeViewModel>();
            await UntilAsync(() => !AppState.Vehicle.IsInTestAlarmMode);
        }
    }
}
