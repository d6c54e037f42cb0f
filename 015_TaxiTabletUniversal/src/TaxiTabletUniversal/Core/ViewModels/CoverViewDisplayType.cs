
/*
 * Cover view display modes: list, map or advance booking.
 */
namespace TaxiTabletUniversal.Core.ViewModels
{
    public enum CoverViewDisplayType
    {
        CoverList,
        CoverMap,
        AdvanceBooking,
    }
}
