/*
 * Roster codes; the value 3 has both the 1 and 2 bits set, so a bit test for either one matches
 * it.
 */
using System;

namespace TaxiTabletUniversal.Core
{
	[Flags]
	public enum RosterFlags
	{
		PrimaryRosterCar = 0x01,
		NotRosterCar = 0x02,
		SecondaryRosterCar = 0x03,
		TertiaryRosterCar = 0x04
	}
}
