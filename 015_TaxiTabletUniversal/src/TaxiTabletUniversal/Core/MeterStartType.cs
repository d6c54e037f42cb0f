/*
 * How the meter was started, with fixed codes zero through two.
 */
namespace TaxiTabletUniversal.Core
{
	public enum MeterStartType
	{
		InApp = 0,
		ExternalMeter = 1,
		ESTMeter = 2
	}
}
