using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class PaymentScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Metered_trip_paid_in_cash_completes_the_job_and_reports_its_meter_off()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        await AcceptJobAsync(server, 18);

        var job = await ShowAsync<JobViewModel>();
        await UntilAsync(() => job.IsStartMeterButtonEnabled);
        job.StartMeterCommand.Execute(null);
        Assert.True(AppState.Jobs.IsMeterOn);
        await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_ON))!.SequenceNumber);
        await UntilAsync(() => job.IsStopMeterButtonEnabled);
        var shown = ScreensShown;
        job.StopMeterCommand.Execute(null);

        var payment = Screen<PaymentViewModel>(shown);
        shown = ScreensShown;
        payment.ShowCashEntryViewCommand.Execute(null);
        payment.CompleteCashPaymentCommand.Execute(null);
        await ((MvxAsyncCommand)payment.FinalizeCommand).ExecuteAsync();

        Screen<PastJobViewModel>(shown);
        Assert.False(AppState.Jobs.IsOnJob);
        var meterOff = await ReceiveAsync(server, MessageType.JOB_METER_OFF);
        var request = new MeterOffRequest();
        request.Parse(meterOff!.Payload);
        Assert.Equal(18, request.IndexNumber);
        await SendAsync(server, MessageType.ACK, [], meterOff.SequenceNumber);
        await UntilAsync(() => !AppState.Jobs.OfflineJobs.Any());
        await LogOffAsync(server);
    }
}
