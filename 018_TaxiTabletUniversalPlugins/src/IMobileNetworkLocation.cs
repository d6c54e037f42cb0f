using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Periodically attempts to retrieves the current location from the mobile network.
/// </summary>
public interface IMobileNetworkLocation
{
    /// <summary>
    /// Whether location retrieval attempts are ongoing.
    /// </summary>
    bool IsRunning { get; }

    /// <summary>
    /// Starts periodically attempting to retrieve current location from the mobile network.
    /// </summary>
    /// <param name="locationUpdateAction">Action to be executed on next location update.</param>
    Task StartAsync(Action<GPSLocation> locationUpdateAction);

    /// <summary>
    /// Stops attempting to retrieve the current location on the mobile network.
    /// </summary>
    void Stop();
}
