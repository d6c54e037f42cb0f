// Stand-in for Plugin.Geolocator (not served here): only the members this project calls.
namespace Plugin.Geolocator.Abstractions;

public enum GeolocationError
{
    PositionUnavailable,
    Unauthorized
}

public class PositionErrorEventArgs : EventArgs
{
    public PositionErrorEventArgs(GeolocationError error) => Error = error;

    public GeolocationError Error { get; }
}
