using System.Collections.Generic;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO;

/// <summary>
/// The job bridge's reply to a job request: a message for the driver and any errors.
/// </summary>
public class JobResponse
{
    public string Message { get; set; } = string.Empty;
    public List<string>? Errors { get; set; }
}
