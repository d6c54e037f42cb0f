/*
 * The two horizontal swipe directions, with Left as zero.
 */
namespace TaxiTabletUniversal.Core
{
	public enum TouchScreenSwipeDirection
	{
		Left,
		Right
	}
}
