/*
 * None is zero; Tick, Cross and Bang follow implicitly as 1, 2 and 3.
 */
namespace TaxiTabletUniversal.Core
{
	public enum PriorityMessageType
	{
		None = 0,
		Tick,
		Cross,
		Bang
	}
}
