/*
 * Serializes a request that carries only the wanted message version as a single byte, written
 * through DigitaxASCIIByteConverter for ASCII and as a raw little-endian byte for binary.
 */
using System.IO;

namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class ExtendedTripDetailsRequestMessagePayload : BasicMessagePayload
    {
        public byte MessageVersion { get; private set; }

        public ExtendedTripDetailsRequestMessagePayload(byte messageVersion)
        {
            MessageVersion = messageVersion;
        }

        public override void ToStreamASCII(Stream stream)
        {
            DigitaxASCIIByteConverter.Write1ByteValue(stream, MessageVersion);
        }

        public override void ToStreamBinary(Stream stream)
        {
            WriteLittleEndian(stream, MessageVersion);
        }
    }
}
