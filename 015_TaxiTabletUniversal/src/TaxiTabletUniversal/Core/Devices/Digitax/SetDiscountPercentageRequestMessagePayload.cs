/*
 * Sends a discount percentage as a single byte, in either ASCII or binary form.
 */
using System.IO;


namespace TaxiTabletUniversal.Core.Devices.Digitax;

public class SetDiscountPercentageRequestMessagePayload : BasicMessagePayload
{
	/// <summary>
	/// The byte type gives this value a range of 0 to 255.
	/// </summary>
	public byte DiscountPercentage { get; private set; }

	public SetDiscountPercentageRequestMessagePayload() { }

	public SetDiscountPercentageRequestMessagePayload(byte discountPercentage)
	{
		DiscountPercentage = discountPercentage;
	}

	public override void ToStreamASCII(Stream stream)
	{
		DigitaxASCIIByteConverter.Write1ByteValue(stream, DiscountPercentage);
	}

	public override void ToStreamBinary(Stream stream)
	{
		WriteLittleEndian(stream, DiscountPercentage);
	}
}
