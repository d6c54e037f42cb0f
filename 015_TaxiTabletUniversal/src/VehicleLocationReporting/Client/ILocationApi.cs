using DALRIVIO.Practices.Outcomes;
using VehicleLocationReporting.Messages;

namespace VehicleLocationReporting.Client;

/// <summary>
/// The location calls of the vehicle location reporting service.
/// </summary>
public interface ILocationApi
{
    /// <summary>
    /// Sends one position; errors come back in the outcome.
    /// </summary>
    Task<ServiceOutcome> Report(VehicleLocationReport report);
}
