using System.Text;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Tests.Devices;

[Collection("AppState")]
public class ReceiptPrinterTests
{
    /// <summary>
    /// What the printer got after its wake-up CR LF, cut into rows of its width, once the row
    /// "THANK YOU" and the six rows of bottom margin after it are in.
    /// </summary>
    private static async Task<string[]> PrintedRowsAsync(TestLink link, int width)
    {
        var text = "";
        for (var until = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < until; await Task.Delay(100))
        {
            lock (link.Sent)
                text = Encoding.UTF8.GetString(link.Sent.Skip(1).SelectMany(x => x).ToArray());
            var end = text.IndexOf("THANK YOU");
            if (end >= 0 && text.Length - end / width * width == 7 * width)
                break;
        }
        Assert.Equal(0, text.Length % width);
        return text.Chunk(width).Select(row => new string(row)).ToArray();
    }

    [Fact]
    public async Task ReceiptGoesToThePrinterAsRowsOfItsWidthWithAmountsRightAligned()
    {
        const int width = 42;
        using var printer = new POSPrinter();
        printer.SetConfigurationParameters([$"CharPerLine={width}"]);
        var link = new TestLink();
        await printer.ConnectActionAsync(link, false);
        var job = new JobData(PacketFactory.Instance.CreatePacket<JobPacket>().ToByte(), 0)
        {
            MeterFareData = new MeterFares { FlagFallCents = 330, FareCents = 1070, ExtrasCents = 150 }
        };

        printer.PrintReceipt(job, null);

        var rows = await PrintedRowsAsync(link, width);
        Assert.Equal(new byte[] { 0x0D, 0x0A }, link.Sent[0]);
        Assert.Equal("TAX INVOICE", rows[0].Trim());
        Assert.Equal((width - 11) / 2, rows[0].Length - rows[0].TrimStart().Length);
        string Row(string label, string amount) => label + amount.PadLeft(width - label.Length);
        Assert.Equal([Row("FLAGFALL", "$3.30"), Row("FARE", "$10.70"), Row("EXTRAS", "$1.50"), new string('-', width), Row("TOTAL", "$15.50")],
            rows.SkipWhile(r => !r.StartsWith("-")).Skip(1).Take(5));
    }

    [Fact]
    public void TextWrapsAtSpacesAndAWordLongerThanTheLineIsCut()
    {
        var lines = new PrintBytesHelper(32).PrepareText("THE QUICK BROWN FOX JUMPS OVER THE LAZY DOG\nAB " + new string('X', 40))
            .Select(x => Encoding.UTF8.GetString(x)).ToArray();
        Assert.All(lines, line => Assert.Equal(32, line.Length));
        Assert.Equal(["THE QUICK BROWN FOX JUMPS OVER", "THE LAZY DOG", "AB", new string('X', 32), "XXXXXXXX"], lines.Select(x => x.TrimEnd()));
    }
}
