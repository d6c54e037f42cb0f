using System.Net.Sockets;
using System.Text;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;
using static TaxiTabletUniversal.Tests.Devices.MeterDriverTests;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class PosPrinterReaderScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Card_swiped_on_the_POS_printers_reader_and_approved_by_the_gateway_is_the_jobs_card_payment_of_the_fare()
    {
        using var web = new HttpServer();
        using var meterEnd = new DeviceEnd("MITAX 1");
        using var printerEnd = new DeviceEnd("MPB Printer");
        UdpClient? server = null;
        try
        {
            web.Files["/nbb"] = SybenoUsbScreensTests.NbbAnswer("A12345", "Approved");
            server = await LogOnToFleetAsync(web, 93, "<Settings><Devices>MitaxMeter\nPOSPrinterCardeader</Devices>" +
                $"<CardAuthorizationService>NBB</CardAuthorizationService><CardAuthorizationServiceParameters>{web.Url}nbb</CardAuthorizationServiceParameters></Settings>");
            var devices = await ShowAsync<DevicesViewModel>();
            var link = await ConnectAsync((IODevice)devices.Devices.Single(x => x is MitaxMeter), meterEnd);
            await link.ReadExactlyAsync(new byte[Mitax("VQ").Length]).AsTask().WaitAsync(TimeSpan.FromSeconds(10));
            var reader = await ConnectAsync((IODevice)devices.Devices.Single(x => x is POSPrinterCardeader), printerEnd);
            await AcceptJobAsync(server, 29);
            await link.WriteAsync(Mitax("MSHR2,1250,37"));
            await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_ON))!.SequenceNumber);
            await link.WriteAsync(Mitax("MSTOP,15.50,3.7,3.30,E:1.50"));
            await UntilAsync(() => AppState.Jobs.TryGetCurrentJob(out var job) && job.MeterFareData?.FareCents == 1070);
            var shown = ScreensShown;
            await link.WriteAsync(Mitax("MSFR"));
            Screen<PaymentViewModel>(shown);
            await UntilAsync(() => AppState.Jobs.TryGetCurrentJob(out var job) && job.IsPaymentPending);

            // The passenger swipes the card on the printer's reader (tracks 1 and 2); the gateway approves the fare.
            await reader.WriteAsync(Encoding.ASCII.GetBytes("%B4111111111111111^CARD/TEST^2912101?;4111111111111111=29121010000?\r"));
            await UntilAsync(() => !AppState.Jobs.IsOnJob);
            await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_OFF))!.SequenceNumber);
            await UntilAsync(() => AppState.Jobs.CompletedJobs.ContainsKey(29));
            var paid = AppState.Jobs.CompletedJobs[29];
            Assert.Empty(paid.CashPayments);
            var card = Assert.Single(paid.FinalizedCreditCards);
            Assert.Equal(("4111111111111111", 15.50m), (card.CardNumber, card.AuthorizationResult.TransactedCardAmount));
            Assert.Equal(0, paid.RemainderDue_Total);
            Assert.Contains(web.Received, x => x.Path == "/nbb" && x.Body.Contains("<CardNumber>4111111111111111</CardNumber>") && x.Body.Contains("<Amount>15.5</Amount>"));
            DismissMessages();
        }
        finally
        {
            AppState.Jobs.ClearDriver();
            AppState.Jobs.PersistOnboardJobs();
            await LeaveFleetAsync(web, 93, server);
        }
    }
}
