/*
 * Packs a DateTime and a daylight-savings flag into a clock-setting payload, writing the same
 * seven fields in the same order for ASCII and binary. Only the date and the time down to whole
 * seconds are sent; milliseconds and DateTime.Kind are not written.
 */
using System;
using System.IO;


namespace TaxiTabletUniversal.Core.Devices.Digitax;

public class SetClockMessagePayload : BasicMessagePayload
{
	public DateTime DateTime { get; private set; }

	public bool ApplyDaylightSavings { get; private set; }

	public SetClockMessagePayload() { }

	public SetClockMessagePayload(DateTime dateTime, bool applyDaylightSavings)
	{
		this.DateTime = dateTime;
		this.ApplyDaylightSavings = applyDaylightSavings;
	}

	public override void ToStreamASCII(Stream stream)
	{
		// The field order is minute, hour, month, day, year, flag, then second. Seconds come after
		// the flag, so reordering these lines changes the layout.
		DigitaxASCIIByteConverter.Write1ByteValue(stream, (byte)DateTime.Minute);
		DigitaxASCIIByteConverter.Write1ByteValue(stream, (byte)DateTime.Hour);
		DigitaxASCIIByteConverter.Write1ByteValue(stream, (byte)DateTime.Month);
		DigitaxASCIIByteConverter.Write1ByteValue(stream, (byte)DateTime.Day);
		// Year is the only two-byte field; every year DateTime allows, up to 9999, fits in a
		// ushort.
		DigitaxASCIIByteConverter.Write2ByteValue(stream, (ushort)DateTime.Year);
		DigitaxASCIIByteConverter.Write1ByteValue(stream, (byte)(ApplyDaylightSavings ? 1 : 0));
		DigitaxASCIIByteConverter.Write1ByteValue(stream, (byte)DateTime.Second);
	}

	public override void ToStreamBinary(Stream stream)
	{
		WriteLittleEndian(stream, (byte)DateTime.Minute);
		WriteLittleEndian(stream, (byte)DateTime.Hour);
		WriteLittleEndian(stream, (byte)DateTime.Month);
		WriteLittleEndian(stream, (byte)DateTime.Day);
		WriteLittleEndian(stream, (ushort)DateTime.Year);
		WriteLittleEndian(stream, (byte)(ApplyDaylightSavings ? 1 : 0));
		WriteLittleEndian(stream, (byte)DateTime.Second);
	}
}
