/*
 * Sends the raw bytes of Data as the whole payload, with one converter or writer call per byte in
 * array order.
 */
using System.IO;


namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class TransferDataMessagePayload : BasicMessagePayload
    {
        public byte[] Data
        {
            get;
            private set;
        }

        public TransferDataMessagePayload() : base() { }

		/// <summary>
		/// The array reference is stored, not copied, so any change to the array before sending
		/// shows up in the output.
		/// </summary>
		public TransferDataMessagePayload(byte[] data)
		{
			Data = data;
		}

		public override void ToStreamASCII(Stream stream)
		{
			// A null array sends nothing, which is the same output as an empty array.
			if(Data == null)
            {
				return;
            }

			for(int i = 0; i < Data.Length; i++)
            {
				DigitaxASCIIByteConverter.Write1ByteValue(stream, Data[i]);
			}
		}

		public override void ToStreamBinary(Stream stream)
		{
			if (Data == null)
			{
				return;
			}

			for (int i = 0; i < Data.Length; i++)
			{
                WriteLittleEndian(stream, Data[i]);
            }
		}
	}
}
