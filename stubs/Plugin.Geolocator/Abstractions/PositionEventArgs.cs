// Stand-in for Plugin.Geolocator (not served here): only the members this project calls.
namespace Plugin.Geolocator.Abstractions;

public class PositionEventArgs : EventArgs
{
    public PositionEventArgs(Position position) => Position = position;

    public Position Position { get; }
}
