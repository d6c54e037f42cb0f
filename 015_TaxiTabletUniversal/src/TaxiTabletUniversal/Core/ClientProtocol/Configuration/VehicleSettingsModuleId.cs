namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
	/// <summary>
	/// Ids of the sub-modules inside the vehicle settings module (VehicleModuleType.VehicleSettings).
	/// The repository holds no list of the server's ids, so these are numbered plainly in the
	/// order the settings are held; an id not named here is skipped by its size.
	/// </summary>
	public enum VehicleSettingsModuleId : byte
	{
		Undefined = 0,
		Meter = 1,
		Plot = 2,
		Audio = 3,
		DriverLogon = 4,
		Job = 5,
		Tracking = 6,
		Statistics = 7,
		DriverDestination = 8,
		Dispatch = 9,
		CoverJob = 10,
		Maintenance = 11,
		Alarm = 12,
		Communications = 13,
		Navigation = 14,
	}
}
