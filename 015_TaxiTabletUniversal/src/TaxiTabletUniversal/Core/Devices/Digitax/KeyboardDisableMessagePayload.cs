/*
 * Carries a single timeout byte, which is the whole payload in both the ASCII and the
 * little-endian binary form.
 */
using System.IO;

namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class KeyboardDisableMessagePayload : BasicMessagePayload
    {
        /// <summary>
        /// Left at 0 by the parameterless constructor; any value from 0 to 255 is sent exactly as
        /// given.
        /// </summary>
        public byte Timeout { get; private set; }

        public KeyboardDisableMessagePayload()
        {
        }

        public KeyboardDisableMessagePayload(byte timeout)
        {
            Timeout = timeout;
        }

        public override void ToStreamASCII(Stream stream)
        {
            DigitaxASCIIByteConverter.Write1ByteValue(stream, Timeout);
        }

        public override void ToStreamBinary(Stream stream)
        {
            WriteLittleEndian(stream, Timeout);
        }
    }
}
