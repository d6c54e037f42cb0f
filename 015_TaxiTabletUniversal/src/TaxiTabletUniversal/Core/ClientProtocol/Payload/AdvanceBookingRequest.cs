/*
 * Carries only a booking number: Parse reads the first four bytes as a big-endian int, and ToByte
 * and ToStream write it back through the base class's big-endian writer.
 */
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload;

public class AdvanceBookingRequest : BasePacket
{
    public int BookingNumber { get; set; }

    public AdvanceBookingRequest()
    {
    }

    public void Parse(byte[] data)
    {
        int i = 0;
        BookingNumber = (int)data[i++] << 24 | (int)data[i++] << 16 | (int)data[i++] << 8 | data[i++];
    }

    public byte[] ToByte()
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ToStream(ms);
            return ms.ToArray();
        }
    }

    public void ToStream(Stream stream)
    {
        WriteBigEndian(stream, BookingNumber);
    }
}
