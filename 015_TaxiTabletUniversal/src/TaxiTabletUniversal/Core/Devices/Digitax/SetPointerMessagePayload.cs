/*
 * Sends the 32-bit Address as a three-byte field in both encodings, so only values up to 0xFFFFFF
 * fit in the field.
 */
using System.IO;


namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class SetPointerMessagePayload : BasicMessagePayload
    {
        public uint Address
        {
            get;
            private set;
        }

        public SetPointerMessagePayload() : base() { }

		public SetPointerMessagePayload(uint address)
		{
			Address = address;
		}

		public override void ToStreamASCII(Stream stream)
		{
			DigitaxASCIIByteConverter.Write3ByteValue(stream, Address);
		}

		public override void ToStreamBinary(Stream stream)
		{
			Write3ByteLittleEndian(stream, Address);
		}
	}
}
