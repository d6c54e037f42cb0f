namespace VehicleLocationReporting.Messages;

/// <summary>
/// Names the vehicle a location report is for.
/// </summary>
public class VehicleIdentity
{
    public string DispatchSystemId { get; set; }
    public string CarNumber { get; set; }
    public string RegistrationNumber { get; set; }
}
