namespace VehicleLocationReporting.Client;

/// <summary>
/// Client of the vehicle location reporting service.
/// </summary>
public interface IVehicleLocationReportingApi
{
    ILocationApi Location { get; }
}
