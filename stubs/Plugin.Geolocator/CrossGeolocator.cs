// Stand-in for Plugin.Geolocator (not served here): only the members this project calls.
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator;

/// <summary>
/// The platform's geolocator. There is no location hardware here: the listener starts and stops,
/// and positions arrive only when the host reports them.
/// </summary>
public static class CrossGeolocator
{
    public static IGeolocator Current { get; } = new Geolocator();

    private sealed class Geolocator : IGeolocator
    {
        public event EventHandler<PositionEventArgs>? PositionChanged;
        public event EventHandler<PositionErrorEventArgs>? PositionError;

        public bool IsListening { get; private set; }

        public Task<bool> StartListeningAsync(TimeSpan minimumTime, double minimumDistance, bool includeHeading = false, ListenerSettings? listenerSettings = null)
        {
            IsListening = true;
            return Task.FromResult(true);
        }

        public Task<bool> StopListeningAsync()
        {
            IsListening = false;
            return Task.FromResult(true);
        }

        public void ReportPosition(Position position)
        {
            if (IsListening)
            {
                PositionChanged?.Invoke(this, new PositionEventArgs(position));
            }
        }

        public void ReportError(GeolocationError error) => PositionError?.Invoke(this, new PositionErrorEventArgs(error));
    }
}
