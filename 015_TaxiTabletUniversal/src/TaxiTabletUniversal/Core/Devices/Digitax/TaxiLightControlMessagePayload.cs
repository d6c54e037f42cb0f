/*
 * Writes a light-selection flags byte and then an on/off byte, in that order, for both ASCII and
 * binary.
 */
using System;
using System.IO;


namespace TaxiTabletUniversal.Core.Devices.Digitax
{
	public class TaxiLightControlMessagePayload : BasicMessagePayload
	{
		/// <summary>
		/// Each member is a single bit, so several can be combined with |; for example, RoofLight |
		/// Light1 gives 0x11, which is sent as one byte.
		/// </summary>
		[Flags]
		public enum TaxiLightControlFlags : byte
		{
			RoofLight = 0x01,
			Light4 = 0x02,
			Light3 = 0x04,
			Light2 = 0x08,
			Light1 = 0x10,
		}
		public TaxiLightControlFlags LightControlFlags { get; private set; }
		/// <summary>
		/// Written as 1 when true and 0 when false.
		/// </summary>
		public bool LightOnOff { get; private set; }

		public TaxiLightControlMessagePayload() : base() { }


		public TaxiLightControlMessagePayload(TaxiLightControlFlags lightControlflags, bool lightOnOff)
		{
			LightControlFlags = lightControlflags;
			LightOnOff = lightOnOff;
		}

		public override void ToStreamASCII(Stream stream)
		{
			DigitaxASCIIByteConverter.Write1ByteValue(stream, (byte)LightControlFlags);
			DigitaxASCIIByteConverter.Write1ByteValue(stream, (byte)(LightOnOff ? 1 : 0));
		}

		public override void ToStreamBinary(Stream stream)
		{
			WriteLittleEndian(stream, (byte)LightControlFlags);
			WriteLittleEndian(stream, (byte)(LightOnOff ? 1 : 0));
		}
	}
}
