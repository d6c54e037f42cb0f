using System.Net.Sockets;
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
    public async Task Sybeno_Link_2500_named_by_the_fleet_with_its_paired_device_is_ready_and_approves_the_metered_fare_which_completes_the_job_paid_by_card()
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
            await AcceptJobAsync(server, 18);

            await link.WriteAsync(Mitax("MSHR2,1250,37"));
            await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_ON))!.SequenceNumber);
            await link.WriteAsync(Mitax("MSTOP,15.50,3.7,3.30,E:1.50"));
            await UntilAsync(() => AppState.Jobs.TryGetCurrentJob(out var job) && job.MeterFareData?.FareCents == 1070);
            var shown = ScreensShown;
            await link.WriteAsync(Mitax("MSFR"));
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
            // What the payment left on the message screen is acknowledged before the driver logs off.
            DismissMessages();
        }
        finally
        {
            AppState.Jobs.ClearDriver();
            AppState.Jobs.PersistOnboardJobs();
            await LeaveFleetAsync(web, 62, server);
        }
    }
}
