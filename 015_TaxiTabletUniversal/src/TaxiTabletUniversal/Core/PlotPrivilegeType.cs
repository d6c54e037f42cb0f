namespace TaxiTabletUniversal.Core
{
	/// <summary>
	/// Values are positional; reordering members changes their numbers.
	/// </summary>
	public enum PlotPrivilegeType
	{
		OnPenalty,
		GpsDisconnected,
		HardwareProhibited,
		UnavailableOnJob,
		StandardPlot,
		UnrestrictedForwardPlot,
		SoonToClearPlot,
		RewardPlot
	}
}
