/*
 * Area setting bits, each a distinct power of two up to 0x20000, combined with bitwise OR;
 * Undefined (zero) means none are set. Without [Flags], ToString on a combination prints its
 * number instead of names.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol
{
	public enum AreaSettingsFlags
	{
		Undefined = 0x0,
		IsRank = 0x1,
		DoNotAnswerGPSRings = 0x2,
		GPSDispatchOnly = 0x4,
		NoPriorityPlot = 0x8,
		ExcludeFromStatsDisplay = 0x10,
		IgnoreIgnitionEvents = 0x20,
		IgnoreExcessiveIdleEvents = 0x40,
		IgnoreGForceEvents = 0x80,
		DoNotSendStatusReport = 0x100,
		AutoDeplotTime15SecondsPresent = 0x200,
		LeaveAreaAlertAfterAutoDeplotTime15SecondsPresent = 0x400,
		BlockPlotAfterLeaveTime15SecondsPresent = 0x800,
		ShortJobRewardPlotBooking = 0x1000,
		ShortJobRewardPlotHail = 0x2000,
		DoNotAllowDriverDestination = 0x4000,
		EnableAutomaticRankPlot = 0x8000,
		MaintainPlotOnGPSLost = 0x10000,
		AllowPlotOnGPSLost = 0x20000
	}
}
