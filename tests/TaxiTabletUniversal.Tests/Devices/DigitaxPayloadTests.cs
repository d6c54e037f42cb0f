using System.Text;
using TaxiTabletUniversal.Core.Devices.Digitax;

namespace TaxiTabletUniversal.Tests.Devices;

public class DigitaxPayloadTests
{
    [Fact]
    public void RequestGoesOutAsHexTextOrAsEscapedLittleEndianBinary()
    {
        var payload = new SetDiscountAmountRequestMessagePayload(0x0D02);

        Assert.Equal("020D0000", Encoding.ASCII.GetString(payload.Serialize(false)));
        // 0x02 and 0x0D are framing bytes, so each goes out as 0x10 then the byte plus 0x20.
        Assert.Equal(new byte[] { 0x10, 0x22, 0x10, 0x2D, 0x00, 0x00 }, payload.Serialize(true));
    }
}
