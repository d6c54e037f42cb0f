/*
 * Call-out kinds coded 1, 2 and 4, each on its own bit.
 */
namespace TaxiTabletUniversal.Core
{
	public enum CallOutType
	{
		CCO = 1,
		COA = 2,
		MOA = 4
	}
}
