/*
 * Requests one statistical block by sending the block index followed by a fixed zero byte in both
 * encodings; the parameterless constructor requests block 0.
 */
using System.IO;

namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class ReadStatisticalMemoryBlockMessagePayload : BasicMessagePayload
    {
        public byte BlockIndex { get; private set; }

        public ReadStatisticalMemoryBlockMessagePayload()
        {
        }

        public ReadStatisticalMemoryBlockMessagePayload(byte blockIndex)
        {
            BlockIndex = blockIndex;
        }

        public override void ToStreamASCII(Stream stream)
        {
            DigitaxASCIIByteConverter.Write1ByteValue(stream, BlockIndex);
            // This zero follows every index, matching the (byte)0 written in binary form.
            DigitaxASCIIByteConverter.Write1ByteValue(stream, 0);
        }

        public override void ToStreamBinary(Stream stream)
        {
            WriteLittleEndian(stream, BlockIndex);
            WriteLittleEndian(stream, (byte)0);
        }
    }

}
