/*
 * Checks PrintBytesHelper's line wrapping at 32 columns. Each line comes back padded to exactly 32
 * characters, breaks fall at spaces, a newline forces a break, and the 40-character word is split
 * into 32 characters and 8.
 */
using System.Text;
using TaxiTabletUniversal.Core.Devices;

namespace TaxiTabletUniversal.Tests.Devices;

[Collection("AppState")]
public class ReceiptPrinterTests
{
    [Fact]
    public void TextWrapsAtSpacesAndAWordLongerThanTheLineIsCut()
    {
        var lines = new PrintBytesHelper(32).PrepareText("THE QUICK BROWN FOX JUMPS OVER THE LAZY DOG\nAB " + new string('X', 40))
            .Select(x => Encoding.UTF8.GetString(x)).ToArray();
        Assert.All(lines, line => Assert.Equal(32, line.Length));
        // TrimEnd removes the padding so that only the words on each line are compared.
        Assert.Equal(["THE QUICK BROWN FOX JUMPS OVER", "THE LAZY DOG", "AB", new string('X', 32), "XXXXXXXX"], lines.Select(x => x.TrimEnd()));
    }
}
