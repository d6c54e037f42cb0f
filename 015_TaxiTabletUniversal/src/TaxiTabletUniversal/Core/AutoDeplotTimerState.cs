/*
 * Four states of the automatic deplot timer, with Disabled as zero.
 */
namespace TaxiTabletUniversal.Core
{
	public enum AutoDeplotTimerState
	{
		Disabled,
		Plotted,
		Leaving,
		Blocked
	}
}
