// Stand-in for Plugin.Geolocator (not served here): only the members this project calls.
namespace Plugin.Geolocator.Abstractions;

public interface IGeolocator
{
    event EventHandler<PositionEventArgs> PositionChanged;
    event EventHandler<PositionErrorEventArgs> PositionError;

    bool IsListening { get; }

    Task<bool> StartListeningAsync(TimeSpan minimumTime, double minimumDistance, bool includeHeading = false, ListenerSettings? listenerSettings = null);

    Task<bool> StopListeningAsync();

    /// <summary>
    /// Hands a position to the listeners, as the platform does for each fix.
    /// </summary>
    void ReportPosition(Position position);

    void ReportError(GeolocationError error);
}
