/*
 * A named place with a GPS position; Gps starts non-null.
 */
namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

public class VehicleLocationItem
{
	public string Name { get; set; }
	public GpsItem Gps { get; set; } = new();
}
