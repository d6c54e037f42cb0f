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
            server = await LogOnToFleetAsync(web, 44, "<Settings><Devices>MitaxMeter\nSybenoTerminal|NoTip|SkipPaymentTypeSelection</Devices>" +
                $"<CardAuthorizationService>NBB</CardAuthorizationService><CardAuthorizationServiceParameters>{web.Url}nbb</CardAuthorizationServiceParameters></Settings>");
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
            var payment = Screen<PaymentViewModel>(shown);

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
            Assert.Equal(15.50m, Assert.Single(AppState.Jobs.CompletedJobs[28].FinalizedCreditCards).AuthorizationResult.TransactedCardAmount);
            Assert.Empty(AppState.Jobs.CompletedJobs[28].CashPayments);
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

    /// <summary>The card gateway's answer to an approval request (approved when the code has 6 characters).</summary>
    private static string NbbAnswer(string code, string message) =>
        "<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\"><soap:Body><GetPLCCardApprovalResponse><GetPLCCardApprovalResult>" +
        $"<ResponseCode>{code}</ResponseCode><ResponseMsg>{message}</ResponseMsg><CardNumber>4111111111111111</CardNumber><Amount>15.50</Amount>" +
        "</GetPLCCardApprovalResult></GetPLCCardApprovalResponse></soap:Body></soap:Envelope>";

    /// <summary>
    /// A Sybeno RBA terminal attached to the host's USB (0x0b00/0x0060), its end a TCP listener on 127.0.0.1: it acknowledges
    /// each frame the app sends, gives its unit data, confirms the total with its OK key and answers the card read that follows with a swiped card.
    /// </summary>
    private sealed class RbaTerminalEnd : IDisposable
    {
        private const string Device = "/dev/bus/usb/001/099";
        private readonly TcpListener _Listener = new(IPAddress.Loopback, 0);
        private readonly FrameParser _Parser = new();
        private TcpClient? _Client;
        private bool _TotalConfirmed;

        public RbaTerminalEnd()
        {
            _Listener.Start();
            Usb.DeviceList[Device] = new UsbDevice(0x0b00, 0x0060, (IPEndPoint)_Listener.LocalEndpoint);
            _Parser.OnMessage += (_, data, _) => Answer(Encoding.ASCII.GetString(data));
            _ = RunAsync();
        }

        private static UsbManager Usb => (UsbManager)Application.Context.GetSystemService(Context.UsbService)!;

        /// <summary>The bodies of the frames the app sent.</summary>
        public ConcurrentQueue<string> Received { get; } = new();

        private async Task RunAsync()
        {
            _Client = await _Listener.AcceptTcpClientAsync();
            var buffer = new byte[256];
            int count;
            while ((count = await _Client.GetStream().ReadAsync(buffer)) > 0)
                _Parser.Add(buffer, count);
        }

        private void Answer(string body)
        {
            Received.Enqueue(body);
            var gen = new FrameGenerator();
            if (body.StartsWith("07."))
                gen.Push(new x07_UnitData.Response { Values = Enumerable.Range(0, 24).Select(i => i == (int)x07_UnitData.Response.ValueIndex.ManufacturingSerialNumber ? "RBA-0060" : "").ToList() });
            else if (body.StartsWith("23.") && _TotalConfirmed)
                gen.Push(new x23_CardRead.Response { ExitType = x23_CardRead.Response.ExitTypeEnum.GoodRead, CardSource = x23_CardRead.Response.CardSourceEnum.MSR, Track1 = "", Track2 = ";4111111111111111=29121010000?", Track3 = "" });
            // The passenger swipes the card once the total is confirmed.
            _TotalConfirmed = body.StartsWith("24.");
            var frame = _TotalConfirmed ? Frame("24.04") : gen.FrameBytes;
            _Client!.GetStream().Write([0x06, .. frame]);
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
            _Client?.Dispose();
            _Listener.Stop();
        }
    }
}
