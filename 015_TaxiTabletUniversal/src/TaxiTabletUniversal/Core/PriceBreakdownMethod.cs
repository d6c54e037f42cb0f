/*
 * Three fare breakdown styles, implicitly numbered 0 to 2.
 */
namespace TaxiTabletUniversal.Core {
	public enum PriceBreakdownMethod
	{
		Standard,
		BreadkoutWaitingTime,
		MergeFareAndFlagfall
	}
}
