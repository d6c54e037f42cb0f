using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;

namespace TaxiTabletUniversal.Tests.ClientProtocol.Compression;

public class TextCompressionTests
{
    // The CompressionCodeFile module: a count, then code and text pairs.
    static CompressedTextRepository Codes()
    {
        var file = new MemoryStream();
        BinarySerializer.Serialize(2, file);
        BinarySerializer.Serialize(40, file); BinarySerializer.Serialize("Airport", file);
        BinarySerializer.Serialize(3, file); BinarySerializer.Serialize("Rd", file);
        return new CompressedTextRepository(file.ToArray());
    }

    [Fact]
    public void Words_in_the_code_file_travel_as_codes_and_the_rest_as_text()
    {
        var provider = new StandardTextCompressionProvider(Codes());
        var longWord = new string('é', 40);
        var sent = new MemoryStream();
        sent.WriteByte(4);
        foreach (var word in new[] { "Airport", "Ring", "Rd", longWord })
            provider.CompressOne(1, word, sent);
        byte[] bytes = sent.ToArray();
        int index = 0;

        Assert.Equal(new byte[] { 0xA1, 0x01, 4, (byte)'R' }, bytes[1..5]);
        Assert.Equal($"Airport Ring Rd {longWord}", provider.Decompress(1, bytes, ref index));
        Assert.Equal(bytes.Length, index);
    }

    [Fact]
    public void Without_a_city_text_is_never_coded()
    {
        var sent = new MemoryStream();
        new StandardTextCompressionProvider(Codes()).CompressOne(0, "Rd", sent);
        Assert.Equal(new byte[] { 2, (byte)'R', (byte)'d' }, sent.ToArray());
    }

    [Fact]
    public void An_empty_text_leaves_the_next_field_readable()
    {
        var provider = new StandardTextCompressionProvider(Codes());
        var sent = new MemoryStream();
        provider.Compress(1, "", sent);
        provider.Compress(1, "Ring Rd", sent);
        byte[] bytes = sent.ToArray();
        int index = 0;

        Assert.Equal("", provider.Decompress(1, bytes, ref index));
        Assert.Equal("Ring Rd", provider.Decompress(1, bytes, ref index));
        Assert.Equal(bytes.Length, index);
    }
}
