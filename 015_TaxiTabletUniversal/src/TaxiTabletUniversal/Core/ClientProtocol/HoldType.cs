/*
 * Two hold kinds; the first, value zero, is the default.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol
{
	public enum HoldType
	{
		Unretricted,
		Restrictive
	}

}
