using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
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
        // The repository holds no view for this screen, so it is loaded as navigation would, without a presenter.
        var wait = (WaitForShiftResultViewModel)Mvx.IoCProvider!.Resolve<IMvxViewModelLoader>().LoadViewModel(new MvxViewModelRequest(typeof(WaitForShiftResultViewModel)));
        Assert.True(wait.IsWaiting);

        await ((MvxAsyncCommand)wait.CompleteLogoffCommand).ExecuteAsync();

        Assert.NotNull(await ReceiveAsync(server, MessageType.LOGOFF));
        Assert.False(AppState.Vehicle.IsLoggedOn);
    }
}
