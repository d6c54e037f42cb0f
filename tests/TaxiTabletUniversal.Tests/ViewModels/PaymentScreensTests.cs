using System.Net.Sockets;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;
using static TaxiTabletUniversal.Tests.Devices.MeterDriverTests;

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

    [Fact]
    public async Task Cash_with_change_shows_the_cash_received_less_the_change()
    {
        using var web = new HttpServer();
        using var meterEnd = new DeviceEnd("MITAX 1");
        UdpClient? server = null;
        try
        {
            AppState.CommsUdp.DeleteAllPersistedMessages();
            server = await LogOnToFleetAsync(web, 105, "<Settings><Devices>MitaxMeter</Devices></Settings>");
            var devices = await ShowAsync<DevicesViewModel>();
            var link = await ConnectAsync((IODevice)devices.Devices.Single(x => x is MitaxMeter), meterEnd);
            await AcceptJobAsync(server, 35);

            await link.WriteAsync(Mitax("MSHR2,1250,37"));
            await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_ON))!.SequenceNumber);
            await link.WriteAsync(Mitax("MSTOP,15.50,3.7,3.30,E:1.50"));
            await UntilAsync(() => AppState.Jobs.TryGetCurrentJob(out var job) && job.MeterFareData?.FareCents == 1070);
            var shown = ScreensShown;
            await link.WriteAsync(Mitax("MSFR"));
            var payment = Screen<PaymentViewModel>(shown);
            payment.ShowCashEntryViewCommand.Execute(null);
            payment.CashPaymentReceived = 20m;
            payment.CashChangeGiven = 4.50m;
            payment.CompleteCashPaymentCommand.Execute(null);

            Assert.True(AppState.Jobs.TryGetJob(35, false, out var paid));
            var cash = Assert.Single(paid!.CashPayments);
            Assert.Equal((15.50m, 0m), (cash.AuthorizedPaymentExTip, cash.AuthorizedTip));
            Assert.StartsWith(Money.DecimalToCurrencyString(20m, AppState.CurrentCulture) + " ", cash.PaymentBreakdown);
            if (AppState.Jobs.TryGetCurrentJob(out var current) && current.JobIndex == 35)
                await ((MvxAsyncCommand)payment.FinalizeCommand).ExecuteAsync();
            await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_OFF))!.SequenceNumber);
        }
        finally
        {
            AppState.Jobs.ClearDriver();
            AppState.Jobs.PersistOnboardJobs();
            await LeaveFleetAsync(web, 105, server);
        }
    }

    [Fact]
    public async Task Tip_added_on_the_payment_screen_is_shown_beside_the_fare_not_counted_in_it_twice()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        await AcceptJobAsync(server, 19);

        var job = await ShowAsync<JobViewModel>();
        await UntilAsync(() => job.IsStartMeterButtonEnabled);
        job.StartMeterCommand.Execute(null);
        await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_ON))!.SequenceNumber);
        await UntilAsync(() => job.IsStopMeterButtonEnabled);
        var shown = ScreensShown;
        job.StopMeterCommand.Execute(null);

        var payment = Screen<PaymentViewModel>(shown);
        AppState.Jobs.TryGetCurrentJob(out var trip);
        var fare = trip.PendingPayment;
        payment.PendingTip = 2m;
        // The fare due, then the tip on its own line.
        Assert.Equal(fare.DecimalToCurrencyString(AppState.CurrentCulture) + "\n+ " + 2m.DecimalToCurrencyString(AppState.CurrentCulture) + " " + AppState.Language.Tip_Short, payment.DomesticPendingPaymentText);

        shown = ScreensShown;
        payment.ShowCashEntryViewCommand.Execute(null);
        payment.CompleteCashPaymentCommand.Execute(null);
        await ((MvxAsyncCommand)payment.FinalizeCommand).ExecuteAsync();
        Screen<PastJobViewModel>(shown);
        await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_OFF))!.SequenceNumber);
        await UntilAsync(() => !AppState.Jobs.OfflineJobs.Any());
        await LogOffAsync(server);
    }
}
