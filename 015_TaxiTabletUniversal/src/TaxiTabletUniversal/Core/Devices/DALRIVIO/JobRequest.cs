using System.Collections.Generic;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO;

/// <summary>
/// Body of the job bridge's job request: the booking PIN with the driver, vehicle, fleet and
/// position it is asked from.
/// </summary>
public class JobRequest
{
    public int BookingPin { get; set; }
    public string DispatchSystemId { get; set; } = string.Empty;
    public int CityId { get; set; }
    public int PrimaryFleetSequence { get; set; }
    public string PrimaryFleetName { get; set; } = string.Empty;
    public int DriverNumber { get; set; }
    public int DriverPin { get; set; }
    public string CarNumber { get; set; } = string.Empty;
    public double Latitude { get; set; }
    public double Longitude { get; set; }
    public List<string> WorkingConditions { get; set; } = new();
}
