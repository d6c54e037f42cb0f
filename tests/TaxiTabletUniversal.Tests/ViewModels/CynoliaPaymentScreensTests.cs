/*
 * Runs a metered trip paid by card through a terminal that hands payment to an external app. The
 * fleet settings list a meter and the terminal. The meter is connected through a DeviceEnd link,
 * the terminal is connected to the bonded address named External, and job 28 is accepted. Meter
 * frames then drive the job: a hire sets the total, a stop sets the fare, and the last frame opens
 * the payment screen. The card approval is then awaited on the job. Finally the driver's jobs are
 * cleared and persisted before leaving the fleet, even on failure.
 */
using System.Net.Sockets;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;
using static TaxiTabletUniversal.Tests.Devices.MeterDriverTests;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class CynoliaPaymentScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Cynolia_terminal_named_by_the_fleet_connects_to_the_handler_app_which_approves_the_metered_trips_fare_on_the_job()
    {
        using var web = new HttpServer();
        using var meterEnd = new DeviceEnd("MITAX 1");
        UdpClient? server = null;
        try
        {
            AppState.CommsUdp.DeleteAllPersistedMessages(); // what the app still resends to an earlier test's base is not this base's
            server = await LogOnToFleetAsync(web, 47, "<Settings><Devices>MitaxMeter\nCynoliaTerminal</Devices></Settings>");
            var devices = await ShowAsync<DevicesViewModel>();
            var link = await ConnectAsync((IODevice)devices.Devices.Single(x => x is MitaxMeter), meterEnd);
            var terminal = (CynoliaTerminal)devices.Devices.Single(x => x is CynoliaTerminal);
            terminal.SelectedDeviceAddressData = terminal.BondedDeviceAddresses.Single(x => x.Name == AppState.Language.External);
            await ((MvxAsyncCommand)terminal.ConnectCommand).ExecuteAsync();
            await UntilAsync(() => terminal.IsConnected);
            await AcceptJobAsync(server, 28);

            await link.WriteAsync(Mitax("MSHR2,1250,37"));
            await UntilAsync(() => AppState.Jobs.TryGetCurrentJob(out var job) && job.MeterFareData?.TotalCents == 1250);
            // The ACK echoes the sequence number of the JOB_METER_ON frame it answers.
            await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_ON))!.SequenceNumber);
            await link.WriteAsync(Mitax("MSTOP,15.50,3.7,3.30,E:1.50"));
            // The stop frame gives a total of 15.50, flag fall 3.30 and extras 1.50, leaving 15.50
            // − 3.30 − 1.50 = 10.70, so FareCents is 1070.
            await UntilAsync(() => AppState.Jobs.TryGetCurrentJob(out var job) && job.MeterFareData?.FareCents == 1070);
            var shown = ScreensShown;
            await link.WriteAsync(Mitax("MSFR"));
            var payment = Screen<PaymentViewModel>(shown);
            JobData? paid = null;
            // The job is looked up by index 28 and not as the current job, because a trip paid in
            // full may already have closed.
            await UntilAsync(() => AppState.Jobs.TryGetJob(28, false, out paid) && paid.FinalizedCreditCards.Any());

            var card = Assert.Single(paid!.FinalizedCreditCards).AuthorizationResult;
            // The approved amount is the meter total of 15.50, and the card must be tied to this
            // job's number.
            Assert.Equal((15.50m, paid.JobNumber), (card.TransactedCardAmount, card.JobNumber));
            // Paid in full once the meter is off, the trip closes by itself; approved before that, the driver closes it.
            if (AppState.Jobs.TryGetCurrentJob(out var current) && current.JobIndex == 28)
                await ((MvxAsyncCommand)payment.FinalizeCommand).ExecuteAsync();
            // The meter-off frame is acknowledged with its own sequence number in both the closing
            // paths above.
            await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_OFF))!.SequenceNumber);
        }
        finally
        {
            AppState.Jobs.ClearDriver();
            AppState.Jobs.PersistOnboardJobs();
            await LeaveFleetAsync(web, 47, server);
        }
    }
}
