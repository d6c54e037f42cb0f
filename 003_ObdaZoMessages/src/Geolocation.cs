/*
 * Latitude and longitude point, stamped by default with its creation time in local time.
 */
namespace ObdaZo.Messages;

public record Geolocation
{
    public double Lat { get; init; }
    public double Lon { get; init; }
    public DateTime TimestampIso { get; init; } = DateTime.UtcNow.ToLocalTime();
}
