using System.Net.Sockets;
using MvvmCross;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;
using static TaxiTabletUniversal.Tests.Devices.MeterDriverTests;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class Link2500ScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Sybeno_Link_2500_named_by_the_fleet_with_its_paired_device_is_ready_and_approves_the_metered_fare_which_completes_the_job_paid_by_card_and_a_fare_taken_in_cash_cancels_its_transfer_with_no_card_error()
    {
        using var web = new HttpServer();
        using var terminalEnd = new DeviceEnd("Link2500");
        using var meterEnd = new DeviceEnd("MITAX 1");
        UdpClient? server = null;
        try
        {
            server = await LogOnToFleetAsync(web, 62, "<Settings><Devices>MitaxMeter\nSybenoLink2500</Devices></Settings>");
            var devices = await ShowAsync<DevicesViewModel>();
            var terminal = (SybenoLink2500)devices.Devices.Single(x => x is SybenoLink2500);
            await UntilAsync(() => terminal.IsConnected);
            var link = await ConnectAsync((IODevice)devices.Devices.Single(x => x is MitaxMeter), meterEnd);
            await link.ReadExactlyAsync(new byte[Mitax("VQ").Length]).AsTask().WaitAsync(TimeSpan.FromSeconds(10));
            var shown = await MeteredFareAsync(server, link, 18);
            Screen<PaymentViewModel>(shown);

            // Approved, the fare is paid in full: the job is completed and shown among the past jobs.
            var past = Screen<PastJobViewModel>(shown);
            Assert.Equal(18, past.SelectedJobData.JobIndex);
            var card = Assert.Single(past.SelectedJobData.FinalizedCreditCards).AuthorizationResult;
            Assert.True(card.IsAuthorized);
            Assert.Equal(15.50m, card.TransactedCardAmount); // the terminal's total, in cents as the fare was sent
            Assert.NotEmpty(card.TransactionId);
            Assert.NotEmpty(card.TruncatedPAN);
            Assert.NotEmpty(card.CardType);
            await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_OFF))!.SequenceNumber);
            // What the payment left on the message screen is acknowledged before the next fare.
            DismissMessages();

            // The next fare the driver takes in cash instead: the cash entry cancels the transfer, and no approval follows.
            var payment = Screen<PaymentViewModel>(await MeteredFareAsync(server, link, 19));
            shown = ScreensShown;
            payment.ShowCashEntryViewCommand.Execute(null);
            payment.CompleteCashPaymentCommand.Execute(null);
            await ((MvxAsyncCommand)payment.FinalizeCommand).ExecuteAsync();
            past = Screen<PastJobViewModel>(shown);
            await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_OFF))!.SequenceNumber);
            await Task.Delay(TimeSpan.FromSeconds(3)); // past the terminal's answer time
            Assert.Equal(15.50m, Assert.Single(past.SelectedJobData.CashPayments).AuthorizedPayment);
            Assert.Empty(past.SelectedJobData.FinalizedCreditCards);
            var message = Mvx.IoCProvider!.Resolve<MessageViewModel>();
            var titles = new List<string>();
            for (; AppState.Messages.VisibleMessage is { } visible; message.AcknowledgeMessageCommand.Execute(null))
                titles.Add(visible.MessageTitle);
            Assert.DoesNotContain(AppState.Language.Error_Applying_Card_Payment, titles);
        }
        finally
        {
            AppState.Jobs.ClearDriver();
            AppState.Jobs.PersistOnboardJobs();
            await LeaveFleetAsync(web, 62, server);
        }
    }

    /// <summary>The driver takes the job, and the meter hires and stops at 15.50 and asks for the fare: the payment screen sends it to the terminal. Returns the screens shown before the request.</summary>
    private async Task<int> MeteredFareAsync(UdpClient server, NetworkStream meter, ushort jobIndex)
    {
        await AcceptJobAsync(server, jobIndex);
        await meter.WriteAsync(Mitax("MSHR2,1250,37"));
        await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_ON))!.SequenceNumber);
        await meter.WriteAsync(Mitax("MSTOP,15.50,3.7,3.30,E:1.50"));
        await UntilAsync(() => AppState.Jobs.TryGetCurrentJob(out var job) && job.JobIndex == jobIndex && job.MeterFareData?.FareCents == 1070);
        var shown = ScreensShown;
        await meter.WriteAsync(Mitax("MSFR"));
        return shown;
    }
}
