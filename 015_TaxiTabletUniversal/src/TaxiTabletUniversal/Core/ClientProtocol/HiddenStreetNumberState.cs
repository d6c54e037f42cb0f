/*
 * Whether a street number is hidden: unknown, odd, even or complex.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol
{
	public enum HiddenStreetNumberState
	{
		Unknown,
		HiddenOdd,
		HiddenEven,
		HiddenComplex
	}
}
