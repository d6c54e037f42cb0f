namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

/// <summary>
/// The driver shift the pinpad is started with; an empty item means no configured shift.
/// </summary>
public class ShiftItem
{
	public bool UseTestEnvironment { get; set; }
	public string AppName { get; set; }
	public string AppVersion { get; set; }
	public string DispatchSystemId { get; set; }
	public string CityId { get; set; }
	public string TaxiPlateNumber { get; set; }
	public string CarNumber { get; set; }
	public string DriverNumber { get; set; }
	public string ShiftId { get; set; }
	public DateTime? ShiftStartTime { get; set; }
	public DateTime? ShiftEndTime { get; set; }
}
