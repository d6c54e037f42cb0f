namespace TaxiTabletUniversal.Core.ClientProtocol.Payload;

/// <summary>
/// The city ID a packet passes for text not bound to a city of its own. Booking text decodes with
/// city 1, as a driver destination's text does; the decoder reads the same bytes for any city.
/// </summary>
public static class TextType
{
    public const int BookingMessage = 1;
}
