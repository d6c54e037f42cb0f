namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

/// <summary>
/// Who is driving which vehicle, sent at log on and log off.
/// </summary>
public class IdentityItem
{
	public string AssetId { get; set; }
	public string FleetName { get; set; }
	public string DriverId { get; set; }
	public string DriverNumber { get; set; }
	public string DriverName { get; set; }
	public DateTime LoggedOnDateTime { get; set; }
	public string VehicleId { get; set; }
	public string CarNumber { get; set; }
}
