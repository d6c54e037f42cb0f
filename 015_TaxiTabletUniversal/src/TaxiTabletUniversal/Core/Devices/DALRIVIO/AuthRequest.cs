namespace TaxiTabletUniversal.Core.Devices.DALRIVIO;

/// <summary>
/// Body of the job bridge's bearer-token request: the logged-on driver and the dispatch system.
/// </summary>
public class AuthRequest
{
    public int DriverNumber { get; set; }
    public int DriverPin { get; set; }
    public string DispatchSystemId { get; set; } = string.Empty;
    public int CityId { get; set; }
}
