/*
 * Byte-sized distance methods; zero means Unknown, the default for unset values.
 */
namespace TaxiTabletUniversal.Core
{
	public enum DistanceCalculationMethod : byte
	{
		Unknown = 0,
		StraightLine = 1,
		TurnByTurn = 2
	}
}
