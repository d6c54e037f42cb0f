/*
 * Runs the login screen's alarm command against a test dispatch server. It expects a
 * STATUS_GPS_ALARM frame and the real-alarm flag to be set. The flag is cleared in finally because
 * AppState outlives this test.
 */
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class AlarmScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Alarm_command_sends_the_gps_alarm_to_dispatch()
    {
        using var server = await DispatchServerAsync();
        var login = await ShowAsync<LoginViewModel>();
        try
        {
            login.AlarmCommand.Execute(null);
            Assert.NotNull(await ReceiveAsync(server, MessageType.STATUS_GPS_ALARM));
            Assert.True(AppState.Vehicle.IsRealAlarmTriggered);
        }
        finally
        {
            AppState.Vehicle.IsRealAlarmTriggered = false;
        }
    }
}
