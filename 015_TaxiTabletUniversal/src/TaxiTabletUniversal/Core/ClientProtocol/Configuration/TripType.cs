/*
 * Limits a setting to bookings, street hails, or both kinds of trip.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public enum TripType : int
    {
        AllTypes = 0,
        BookingsOnly = 1,
        HailsOnly = 2
    }
}
