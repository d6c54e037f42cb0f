/*
 * Writes a heap entry as a null-terminated UTF-8 name and then one percentage byte. Parse reads
 * both fields back in that order, advancing the caller's index, and both string helpers get the
 * same limit of 4.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Payload;

using System.IO;

public class MemoryHeapInfo : ByteConverter
{
    public string Name { get; set; } = "";
    public MemoryHeapInfo()
    {
    }

    public byte AvailableMemoryPercentage { get; set; }

    public void ToStream(Stream stream)
    {
        WriteUTF8NullTerminatedString(stream, this.Name, 4);
        stream.WriteByte(AvailableMemoryPercentage);
    }

    public void Parse(byte[] sourceBytes, ref int byteIndex)
    {
        ReadUTF8NullMaxLengthString(sourceBytes, ref byteIndex, out string name, 4);
        Name = name;
        ReadBigEndian(sourceBytes, ref byteIndex, out byte availableMemPc);
        AvailableMemoryPercentage = availableMemPc;
    }
}
