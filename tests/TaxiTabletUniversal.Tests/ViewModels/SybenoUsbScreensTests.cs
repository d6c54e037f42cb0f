using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Android.App;
using Android.Content;
using Android.Hardware.Usb;
using MvvmCross;
using MvvmCross.Commands;
using Sybeno.RBA.SDK;
using Sybeno.RBA.SDK.Message;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;
using static TaxiTabletUniversal.Tests.Devices.MeterDriverTests;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class SybenoUsbScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Sybeno_RBA_terminal_on_USB_takes_the_metered_fare_declined_then_approved_on_retry()
    {
        using var web = new HttpServer();
        using var meterEnd = new DeviceEnd("MITAX 1");
        using var terminalEnd = new RbaTerminalEnd();
        UdpClient? server = null;
        try
        {
            web.Files["/nbb"] = NbbAnswer("05", "Insufficient funds");
            server = await LogOnToFleetAsync(web, 44, FleetSettings(web));
            var payment = await MeteredFareToTerminalAsync(server, meterEnd);

            // The terminal shows the fare, the passenger confirms it and swipes; the gateway declines the card.
            await UntilAsync(() => AppState.Messages.VisibleMessage?.MessageTitle == AppState.Language.Card_Declined);
            Assert.Contains(terminalEnd.Received, x => x.StartsWith("24.") && x.Contains("15.50"));
            Assert.True(AppState.Jobs.TryGetCurrentJob(out var trip) && trip.JobIndex == 28 && trip.RemainderDue_Total == 15.50m);
            Mvx.IoCProvider!.Resolve<MessageViewModel>().MessageResponseCommand.Execute("0");
            // Sent again, the fare is confirmed and the card swiped once more: approved, the trip is paid and ends.
            web.Files["/nbb"] = NbbAnswer("A12345", "Approved");
            payment.RetryPaymentCommand.Execute(null);
            await UntilAsync(() => !AppState.Jobs.IsOnJob);
            await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_OFF))!.SequenceNumber);
            await UntilAsync(() => AppState.Jobs.CompletedJobs.TryGetValue(28, out var paid) && paid.RemainderDue_Total == 0);
            // Paid by the approved card, not cashed out.
            Assert.Equal(15.50m, Assert.Single(trip.FinalizedCreditCards).AuthorizationResult.TransactedCardAmount);
            Assert.Empty(trip.CashPayments);
            Assert.True(web.Received.Count(x => x.Path == "/nbb") >= 2, "declined, then approved by the gateway");
            Assert.Contains(web.Received, x => x.Path == "/nbb" && x.Body.Contains("<CardNumber>4111111111111111</CardNumber>") && x.Body.Contains("<Amount>15.5</Amount>"));
        }
        finally
        {
            AppState.Jobs.ClearDriver();
            AppState.Jobs.PersistOnboardJobs();
            await LeaveFleetAsync(web, 44, server);
        }
    }

    [Fact]
    public async Task Sybeno_RBA_terminal_on_USB_takes_a_chip_card_declined_then_approved_once_the_terminal_is_reset()
    {
        using var web = new HttpServer();
        using var meterEnd = new DeviceEnd("MITAX 1");
        using var terminalEnd = new RbaTerminalEnd(chip: true);
        UdpClient? server = null;
        try
        {
            web.Files["/nbb"] = NbbAnswer("05", "Insufficient funds");
            server = await LogOnToFleetAsync(web, 94, FleetSettings(web));
            await MeteredFareToTerminalAsync(server, meterEnd);

            // The passenger inserts a chip card; the gateway declines it: the fare stays due and the terminal shows the decline.
            await UntilAsync(() => AppState.Messages.VisibleMessage?.MessageTitle == AppState.Language.Card_Declined);
            web.Files["/nbb"] = NbbAnswer("A12345", "Approved");
            Assert.True(AppState.Jobs.TryGetCurrentJob(out var trip) && trip.JobIndex == 28 && trip.RemainderDue_Total == 15.50m);
            await UntilAsync(() => terminalEnd.Received.Any(x => x.StartsWith("70.") && x.Contains("DECLINED")));
            Mvx.IoCProvider!.Resolve<MessageViewModel>().MessageResponseCommand.Execute("0");
            // Reset, the terminal shows the fare again and the card is inserted once more: approved, the terminal confirms the
            // host's approval, and the card pays the fare and is kept (not reversed).
            await UntilAsync(() => terminalEnd.Received.Count(x => x.StartsWith("24.TOTALPAY")) >= 2);
            await UntilAsync(() => !AppState.Jobs.IsOnJob);
            await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_OFF))!.SequenceNumber);
            Assert.Contains(terminalEnd.Received, x => x.StartsWith("33.04.") && x.Contains("T8A:02:a00"));
            var card = Assert.Single(trip.FinalizedCreditCards);
            Assert.Equal((15.50m, "00", 0m), (card.AuthorizationResult.TransactedCardAmount, card.AuthorizationResult.ARC, trip.RemainderDue_Total));
        }
        finally
        {
            DismissMessages();
            AppState.Jobs.ClearDriver();
            AppState.Jobs.PersistOnboardJobs();
            await LeaveFleetAsync(web, 94, server);
        }
    }

    /// <summary>The fleet's settings file: a Mitax meter and the RBA terminal, each card sent to the card gateway the web server plays.</summary>
    private static string FleetSettings(HttpServer web) => "<Settings><Devices>MitaxMeter\nSybenoTerminal|NoTip|SkipPaymentTypeSelection</Devices>" +
        $"<CardAuthorizationService>NBB</CardAuthorizationService><CardAuthorizationServiceParameters>{web.Url}nbb</CardAuthorizationServiceParameters></Settings>";

    /// <summary>
    /// The driver connects the meter and the RBA terminal on the Devices screen and takes job 28, whose 15.50 fare the meter
    /// sends for payment: returns the payment screen.
    /// </summary>
    private async Task<PaymentViewModel> MeteredFareToTerminalAsync(UdpClient server, DeviceEnd meterEnd)
    {
        var devices = await ShowAsync<DevicesViewModel>();
        var link = await ConnectAsync((IODevice)devices.Devices.Single(x => x is MitaxMeter), meterEnd);
        await link.ReadExactlyAsync(new byte[Mitax("VQ").Length]).AsTask().WaitAsync(TimeSpan.FromSeconds(10));
        var terminal = (SybenoTerminal)devices.Devices.Single(x => x is SybenoTerminal);
        terminal.SelectedDeviceAddressData = terminal.BondedDeviceAddresses.Single(x => x.Name == "USB");
        await ((MvxAsyncCommand)terminal.ConnectCommand).ExecuteAsync();
        await UntilAsync(() => terminal.IsConnected);
        await AcceptJobAsync(server, 28);
        await link.WriteAsync(Mitax("MSHR2,1250,37"));
        await SendAsync(server, MessageType.ACK, [], (await ReceiveAsync(server, MessageType.JOB_METER_ON))!.SequenceNumber);
        await link.WriteAsync(Mitax("MSTOP,15.50,3.7,3.30,E:1.50"));
        await UntilAsync(() => AppState.Jobs.TryGetCurrentJob(out var job) && job.MeterFareData?.FareCents == 1070);
        DismissMessages(); // a decline an earlier test left on the message screen is not this sale's
        var shown = ScreensShown;
        await link.WriteAsync(Mitax("MSFR"));
        return Screen<PaymentViewModel>(shown);
    }

    /// <summary>The card gateway's answer to an approval request (approved when the code has 6 characters).</summary>
    internal static string NbbAnswer(string code, string message) =>
        "<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\"><soap:Body><GetPLCCardApprovalResponse><GetPLCCardApprovalResult>" +
        $"<ResponseCode>{code}</ResponseCode><ResponseMsg>{message}</ResponseMsg><CardNumber>4111111111111111</CardNumber><Amount>15.50</Amount>" +
        "</GetPLCCardApprovalResult></GetPLCCardApprovalResponse></soap:Body></soap:Envelope>";

    /// <summary>
    /// A Sybeno RBA terminal attached to the host's USB (0x0b00/0x0060), its end a TCP listener on 127.0.0.1: it acknowledges
    /// each frame the app sends, gives its unit data, confirms the total with its OK key and answers the card read that follows with a swiped card,
    /// or with a chip card inserted, which then answers the app's EMV steps: its track 2 equivalent, its authorisation request for the
    /// amount the app set, and its confirmation of the host's answer (approved for the answer code 00).
    /// </summary>
    private sealed class RbaTerminalEnd : IDisposable
    {
        private const string Track2Equivalent = "4111111111111111D29121010000";
        private const string Device = "/dev/bus/usb/001/099";
        private readonly TcpListener _Listener = new(IPAddress.Loopback, 0);
        private readonly ConcurrentBag<TcpClient> _Clients = [];
        private readonly bool _Chip;

        public RbaTerminalEnd(bool chip = false)
        {
            _Chip = chip;
            _Listener.Start();
            Usb.DeviceList[Device] = new UsbDevice(0x0b00, 0x0060, (IPEndPoint)_Listener.LocalEndpoint);
            _ = RunAsync();
        }

        private static UsbManager Usb => (UsbManager)Application.Context.GetSystemService(Context.UsbService)!;

        /// <summary>The bodies of the frames the app sent.</summary>
        public ConcurrentQueue<string> Received { get; } = new();

        /// <summary>
        /// Each app that opens the device is answered on its own link: the USB managers of the devices an earlier test
        /// created also open it (their receivers stay registered and hear the permission granted).
        /// </summary>
        private async Task RunAsync()
        {
            while (true)
            {
                var client = await _Listener.AcceptTcpClientAsync();
                _Clients.Add(client);
                _ = ServeAsync(client.GetStream());
            }
        }

        private async Task ServeAsync(NetworkStream link)
        {
            var parser = new FrameParser();
            var totalConfirmed = false;
            parser.OnMessage += (_, data, _) => totalConfirmed = Answer(link, Encoding.ASCII.GetString(data), totalConfirmed);
            var buffer = new byte[256];
            int count;
            while ((count = await link.ReadAsync(buffer)) > 0)
                parser.Add(buffer, count);
        }

        /// <summary>Answers the frame; returns whether it confirmed the total.</summary>
        private bool Answer(NetworkStream link, string body, bool totalConfirmed)
        {
            Received.Enqueue(body);
            var gen = new FrameGenerator();
            if (body.StartsWith("07."))
                gen.Push(new x07_UnitData.Response { Values = Enumerable.Range(0, 24).Select(i => i == (int)x07_UnitData.Response.ValueIndex.ManufacturingSerialNumber ? "RBA-0060" : "").ToList() });
            else if (body.StartsWith("23.") && totalConfirmed)
                gen.Push(new x23_CardRead.Response { ExitType = x23_CardRead.Response.ExitTypeEnum.GoodRead, CardSource = _Chip ? x23_CardRead.Response.CardSourceEnum.EMV : x23_CardRead.Response.CardSourceEnum.MSR,
                    Track1 = "", Track2 = _Chip ? "" : ";4111111111111111=29121010000?", Track3 = "" });
            else if (body.StartsWith("33.00."))
                gen.Push(Emv(new x33_EMV.x02_Track2EquivalentDataResponse(), ("T57", Track2Equivalent)));
            else if (body.StartsWith("04."))
            {
                // The payment type set with the amount in cents, e.g. "04.0B1550": the chip asks for the host's authorisation of that amount.
                gen.Push(new x04_SetPaymentType.Response { PaymentType = x04_SetPaymentType.PaymentTypeEnum.Credit });
                gen.Push(Emv(new x33_EMV.x03_POSAuthorizationRequest(), ("T57", Track2Equivalent), ("T9F02", body[5..].PadLeft(12, '0'))));
            }
            else if (body.StartsWith("33.04."))
            {
                // The chip approves when the host's answer code (tag 8A) is 00.
                var answerCode = body.Contains("T8A:02:a00") ? "00" : "05";
                gen.Push(Emv(new x33_EMV.x05_AuthorizationConfirmation(), ("D1003", answerCode == "00" ? "A" : "D"), ("T8A", answerCode)));
            }
            // The passenger presents the card once the total is confirmed (a form with other text waits for a key that is not pressed).
            totalConfirmed = body.StartsWith("24.TOTALPAY");
            link.Write([0x06, .. totalConfirmed ? Frame("24.04") : gen.FrameBytes]);
            return totalConfirmed;
        }

        /// <summary>The EMV message with the given tags, each named with its prefix (T for an EMV tag, D for a data tag).</summary>
        private static T Emv<T>(T message, params (string Tag, string Value)[] tags) where T : x33_EMV.EMVTagMessage
        {
            foreach (var (tag, value) in tags)
                message.TagData.Add(new x33_EMV.TagData(tag[0] == 'T', tag[1..], value));
            return message;
        }

        /// <summary>A frame of the given body: STX, the body, ETX and the XOR of body and ETX.</summary>
        private static byte[] Frame(string body)
        {
            var bytes = Encoding.ASCII.GetBytes(body).Append((byte)0x03).ToArray();
            return [0x02, .. bytes, bytes.Aggregate((byte)0, (lrc, b) => (byte)(lrc ^ b))];
        }

        public void Dispose()
        {
            Usb.DeviceList.Remove(Device);
            foreach (var client in _Clients)
                client.Dispose();
            _Listener.Stop();
        }
    }
}
