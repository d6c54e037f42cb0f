namespace MelbeMex.Taxi.WebAPI.Core.Model
{
    /// <summary>
    /// What a booking leg is: where the passenger is picked up, a stop on the way, or the end.
    /// </summary>
    public enum BookingLocationMode
    {
        Pickup,
        Waypoint,
        Destination
    }
}
