/*
 * Records whether a toll was added to or removed from the trip.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    public enum TollStatus : int
    {
        TS_Added = 0,
        TS_Removed = 1
    };
}
