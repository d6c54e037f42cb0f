/*
 * Encodes a single key number as the whole payload, either through the ASCII converter or through
 * the binary writer, depending on which method the caller picks.
 */
using System.IO;


namespace TaxiTabletUniversal.Core.Devices.Digitax.Messages
{
    public class KeyPressedMessagePayload : BasicMessagePayload
    {
        public byte KeyNumber
        {
            get;
            private set;
        }

        public override void ToStreamASCII(Stream stream)
        {
            DigitaxASCIIByteConverter.Write1ByteValue(stream, KeyNumber);
        }

        public override void ToStreamBinary(Stream stream)
        {
            WriteLittleEndian(stream, KeyNumber);
        }

        /// <summary>
        /// This is the only constructor, so every instance carries a key number.
        /// </summary>
        public KeyPressedMessagePayload(byte keyNumber)
        {
            KeyNumber = keyNumber;
        }
    }
}
