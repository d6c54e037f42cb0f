/*
 * Automatic plot kinds with fixed integer codes zero through two.
 */
namespace TaxiTabletUniversal.Core
{
	public enum AutoPlotType : int
	{
		Default = 0,
		AreaBoundary = 1,
		WideOfPlotRestriction = 2
	};
}
