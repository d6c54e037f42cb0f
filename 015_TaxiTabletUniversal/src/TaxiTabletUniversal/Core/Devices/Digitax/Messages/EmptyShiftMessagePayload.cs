/*
 * Carries an action byte and a data byte, writing Action first and Data second in both the ASCII
 * and the binary encoding, so the two methods must keep the same field order.
 */
using System;
using System.IO;


namespace TaxiTabletUniversal.Core.Devices.Digitax.Messages
{
    public class EmptyShiftMessagePayload : BasicMessagePayload
    {
        public byte Action
        {
            get;
            private set;
        }

        public byte Data
        {
            get;
            private set;
        }

        /// <summary>
        /// Leaves both bytes at zero.
        /// </summary>
        public EmptyShiftMessagePayload() : base() { }

		public EmptyShiftMessagePayload(byte act, byte data)
		{
			Action = act;
			Data = data;
		}

		public override void ToStreamASCII(Stream stream)
		{
			DigitaxASCIIByteConverter.Write1ByteValue(stream, Action);
			DigitaxASCIIByteConverter.Write1ByteValue(stream, Data);
		}

		public override void ToStreamBinary(Stream stream)
		{
			WriteLittleEndian(stream, Action);
			WriteLittleEndian(stream, Data);
		}
	}
}
