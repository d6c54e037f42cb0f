/*
 * Sends a discount amount as a single unsigned 32-bit value, using either the converter's
 * four-byte ASCII form or the binary writer.
 */
using System.IO;


namespace TaxiTabletUniversal.Core.Devices.Digitax;

public class SetDiscountAmountRequestMessagePayload : BasicMessagePayload
{
	public uint DiscountValueCents { get; private set; }

	/// <summary>
	/// Leaves the amount at zero.
	/// </summary>
	public SetDiscountAmountRequestMessagePayload() { }

	public SetDiscountAmountRequestMessagePayload(uint discountValueCents)
	{
		DiscountValueCents = discountValueCents;
	}

	public override void ToStreamASCII(Stream stream)
	{
		DigitaxASCIIByteConverter.Write4ByteValue(stream, DiscountValueCents);
	}

	public override void ToStreamBinary(Stream stream)
	{
		WriteLittleEndian(stream, DiscountValueCents);
	}
}
