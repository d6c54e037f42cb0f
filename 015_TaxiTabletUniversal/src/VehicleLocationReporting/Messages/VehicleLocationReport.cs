namespace VehicleLocationReporting.Messages;

/// <summary>
/// One position of a vehicle at a time, as sent to the location reporting service.
/// </summary>
public class VehicleLocationReport
{
    public VehicleIdentity Vehicle { get; set; }
    public DateTimeOffset Time { get; set; }
    public double Latitude { get; set; }
    public double Longitude { get; set; }
}
