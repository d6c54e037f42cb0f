using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Periodically gets current location.
/// </summary>
public interface ILocationWatcher
{
    /// <summary>
    /// Whether location retrieval is currently running.
    /// </summary>
    bool IsRunning { get; }

    /// <summary>
    /// Starts periodically getting current location.
    /// </summary>
    /// <param name="locationUpdateAction">Action to be executed on next location update.</param>
    void Start(Action<GPSLocation> locationUpdateAction);

    /// <summary>
    /// Stops getting current location.
    /// </summary>
    void Stop();
}
