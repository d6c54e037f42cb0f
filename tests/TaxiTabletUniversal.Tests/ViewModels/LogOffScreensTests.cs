using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class LogOffScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Log_off_completed_while_waiting_for_the_shift_result_logs_the_driver_off()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        var wait = await ShowAsync<WaitForShiftResultViewModel>();
        Assert.True(wait.IsWaiting);

        await ((MvxAsyncCommand)wait.CompleteLogoffCommand).ExecuteAsync();

        Assert.NotNull(await ReceiveAsync(server, MessageType.LOGOFF));
        Assert.False(AppState.Vehicle.IsLoggedOn);
    }
}
