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
		RewardPlot,
		// No plot privilege at all; NoPlot is the same value.
		None,
		NoPlot = None
	}
}
