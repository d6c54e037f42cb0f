using TaxiTabletUniversal.Core.ClientProtocol.Compression;

namespace TaxiTabletUniversal.Tests.ClientProtocol.Compression;

public class DateTimeEncoderTests
{
    [Fact]
    public void PickupTimeRoundTripsInFourBytesWithItsCustomNibble()
    {
        var stream = new MemoryStream();
        DateTimeEncoder.Compress(new DateTime(2026, 12, 14, 23, 59, 41), 9, stream);
        var data = new byte[] { 0xAA }.Concat(stream.ToArray()).ToArray();
        int index = 1, custom = 0;

        var back = DateTimeEncoder.Decompress(data, ref index, ref custom);

        Assert.Equal(new DateTime(2026, 12, 14, 23, 59, 0), back);
        Assert.Equal((9, 5), (custom, index));
    }

    [Fact]
    public void SecondsFormRoundTripsFrom2020()
    {
        var stream = new MemoryStream();
        var when = new DateTime(2031, 2, 28, 7, 5, 59);
        DateTimeEncoder.CompressWithSeconds(when, stream);
        stream.Position = 0;
        Assert.Equal(4, stream.Length);
        Assert.Equal(when, DateTimeEncoder.DecompressWithSeconds(stream));
    }
}
