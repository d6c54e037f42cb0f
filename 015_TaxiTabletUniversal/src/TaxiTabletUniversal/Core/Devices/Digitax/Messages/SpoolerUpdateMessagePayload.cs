/*
 * Builds a spooler update payload from a copy-count byte and a waiting-time byte, followed by
 * every byte of Data in array order. Both encodings use this order and handle a missing array in
 * the same way.
 */
using System.IO;


namespace TaxiTabletUniversal.Core.Devices.Digitax.Messages
{
    public class SpoolerUpdateMessagePayload : BasicMessagePayload
    {
        public byte QuantityOfCopy
        {
            get;
            private set;
        }

        public byte WaitingTime
        {
            get;
            private set;
        }

        public byte[] Data
        {
            get;
            private set;
        }

        public SpoolerUpdateMessagePayload(byte quantityOfCopy, byte waitingTime, byte[] data)
		{
			Data = data;
			QuantityOfCopy = quantityOfCopy;
			WaitingTime = waitingTime;
		}

		public override void ToStreamASCII(Stream stream)
		{
			DigitaxASCIIByteConverter.Write1ByteValue(stream, QuantityOfCopy);
			DigitaxASCIIByteConverter.Write1ByteValue(stream, WaitingTime);
			// A null Data still sends the two header bytes. An empty array gives the same output,
			// because the loop makes no passes.
			if (Data == null)
			{
				return;
			}

			for (int i = 0; i < Data.Length; i++)
			{
				DigitaxASCIIByteConverter.Write1ByteValue(stream, Data[i]);
			}
		}

		public override void ToStreamBinary(Stream stream)
		{
			WriteLittleEndian(stream, QuantityOfCopy);
			WriteLittleEndian(stream, WaitingTime);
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
