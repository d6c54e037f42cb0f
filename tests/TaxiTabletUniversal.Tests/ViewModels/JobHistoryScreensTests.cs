using System.Net.Sockets;
using System.Text;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class JobHistoryScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task A_completed_job_chosen_in_the_history_opens_as_the_past_job()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        var job = new JobData(new JobPacket { JobIndex = 91, JobNumber = 9100 }.ToByte(), 0);
        AppState.Jobs.CompletedJobs[job.JobIndex] = job;
        try
        {
            var history = await ShowAsync<JobHistoryViewModel>();
            Assert.Contains(job, history.Jobs);
            var after = app.Shown.Count;
            history.ShowJobCommand.Execute(job);
            var pastJob = Screen<PastJobViewModel>(after);
            Assert.Same(job, pastJob.SelectedJobData);
        }
        finally
        {
            AppState.Jobs.CompletedJobs.TryRemove(job.JobIndex, out _);
            await LogOffAsync(server);
        }
    }

    [Fact]
    public async Task A_receipt_reprinted_from_the_job_history_reaches_the_printer_in_rows_of_the_width_the_fleet_sets()
    {
        using var web = new HttpServer();
        using var printerEnd = new DeviceEnd("PRINTER");
        UdpClient? server = null;
        var job = new JobData(new JobPacket { JobIndex = 92, JobNumber = 9200 }.ToByte(), 0)
        {
            MeterFareData = new MeterFares { FlagFallCents = 330, FareCents = 1070, ExtrasCents = 150 }
        };
        try
        {
            server = await LogOnToFleetAsync(web, 44, "<Settings><Devices>POSPrinter|CharPerLine=42</Devices></Settings>");
            var devices = await ShowAsync<DevicesViewModel>();
            var link = await ConnectAsync(Assert.IsType<POSPrinter>(Assert.Single(devices.Devices)), printerEnd);
            AppState.Jobs.CompletedJobs[job.JobIndex] = job;
            var history = await ShowAsync<JobHistoryViewModel>();
            var after = ScreensShown;
            history.ShowJobCommand.Execute(job);
            var pastJob = Screen<PastJobViewModel>(after);
            await ((MvxAsyncCommand<PaymentDetails>)pastJob.ShowReceiptDialogCommand).ExecuteAsync(null!);
            pastJob.PrintCustomerReceiptCommand.Execute(null);

            var rows = await PrintedRowsAsync(link, 42);
            Assert.Equal("TAX INVOICE", rows[0].Trim());
            Assert.Equal((42 - 11) / 2, rows[0].Length - rows[0].TrimStart().Length);
            string Row(string label, string amount) => label + amount.PadLeft(42 - label.Length);
            Assert.Equal([Row("FLAGFALL", "$3.30"), Row("FARE", "$10.70"), Row("EXTRAS", "$1.50"), new string('-', 42), Row("TOTAL", "$15.50")],
                rows.SkipWhile(r => !r.StartsWith("-")).Skip(1).Take(5));
        }
        finally
        {
            AppState.Jobs.CompletedJobs.TryRemove(job.JobIndex, out _);
            await LeaveFleetAsync(web, 44, server);
        }
    }

    /// <summary>
    /// What the printer's end of the link got after the wake-up CR LF, cut into rows of its width,
    /// once the row "THANK YOU" and the six rows of bottom margin after it are in.
    /// </summary>
    private static async Task<string[]> PrintedRowsAsync(NetworkStream link, int width)
    {
        var received = new List<byte>();
        var buffer = new byte[1024];
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
        string text;
        while ((text = Encoding.UTF8.GetString(received.Skip(2).ToArray())).IndexOf("THANK YOU") is var end && (end < 0 || text.Length - end / width * width < 7 * width))
            received.AddRange(buffer[..await link.ReadAsync(buffer, timeout.Token)]);
        Assert.Equal([0x0D, 0x0A], received.Take(2));
        Assert.Equal(0, text.Length % width);
        return text.Chunk(width).Select(row => new string(row)).ToArray();
    }
}
