// Stand-in for Plugin.Geolocator (not served here): only the members this project calls.
namespace Plugin.Geolocator.Abstractions;

public class Position
{
    public DateTimeOffset Timestamp { get; set; }
    public double Latitude { get; set; }
    public double Longitude { get; set; }
    public double Accuracy { get; set; }
    public double Speed { get; set; }
    public double Heading { get; set; }
    public bool IsFromMockProvider { get; set; }
}
