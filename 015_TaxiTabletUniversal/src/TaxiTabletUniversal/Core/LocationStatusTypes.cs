/*
 * Location status bits written as binary literals, one for each of bits 0 to 8, so PickedUp
 * combined with Arrived gives 9.
 */
using System;

namespace TaxiTabletUniversal.Core
{
	[Flags]
	public enum LocationStatusTypes : uint
	{
		PickedUp = 0b000000001u,
		DroppedOff = 0b000000010u,
		AboutToArrive = 0b000000100u,
		Arrived = 0b000001000u,
		ProcessingPerform = 0b000010000u,
		Performed = 0b000100000u,
		NoJobNotificationDelivered = 0b001000000u,
		NoJob = 0b010000000u,
		DirectCustomerCallEnabled = 0b100000000u,
	}
}
