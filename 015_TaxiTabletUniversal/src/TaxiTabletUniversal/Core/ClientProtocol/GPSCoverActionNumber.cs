/*
 * Cover action codes with explicit values; no member has 8, and the last three start at 128
 * (0x80).
 */
namespace TaxiTabletUniversal.Core.ClientProtocol
{
	public enum GPSCoverActionNumber
	{
		GPSShowCover = 1,
		PriorityPayBack1 = 2,
		PriorityPayBack2 = 3,
		PriorityPayBack3 = 4,
		GlobalShowCover = 5,
		ShowEngagedCar = 6,
		AuctionJobWithBonus = 7,
		DiscardJob = 9,
		ShowDestination = 10,
		IncreaseShowSize = 128, //  $80
		IncreaseGPSCatchment = 129, //  $81
		CoverIncreasePriority = 130 // $82
	}
}
