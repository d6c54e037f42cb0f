namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

/// <summary>
/// One position as the shadow meter and the location reports carry it; Speed is in km/h.
/// </summary>
public class GpsItem
{
	public long Ticks { get; set; }
	public double Latitude { get; set; }
	public double Longitude { get; set; }
	public double Bearing { get; set; }
	public double Speed { get; set; }
}
