/*
 * Byte codes 0, 8, 16 and 24, so only bits 3 and 4 vary.
 */
namespace TaxiTabletUniversal.Core
{
	public enum MIFAccuracy : byte
	{
		AccurateMIF = 0x00,
		ApproximateSplit = 0x08,
		ApproximateStreet = 0x10,
		ApproximateSuburb = 0x18
	};
}
