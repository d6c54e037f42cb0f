/*
 * Deplot reasons numbered implicitly from zero in declaration order, so inserting or reordering
 * members shifts their numeric values.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol
{
	public enum DeplotType
	{
		WidePlotTimeExpired,
		ForwardPlot,
		DriverDeplot,
		JobOnBoard,
		PlotConfirmationTimerExpired,
		DriverFixedPrice,
		StreetHailTimerExpired,
		GPSAntennaShort,
		GPSAntennaOpen,
		NoApproach,
		AutoDeplotTimerExpired,
		LogonSessionExpired,
		SoonToClearPlotTimerExpired,
		UnrestrictiveForwardPlotTimerExpired,
		DisallowedAreaForRoster,
		LostGPS,
		OffHold_WideOfPlot,
		OffHold_UnrestrictiveForwardPlotTimerExpired,
		/// <summary>
		/// Last of nineteen members, so its value is 18.
		/// </summary>
		MeterDisconnection
	}
}
