/*
 * Common response base that reports whether a booking was cancelled, reassigned or modified, along
 * with its current details.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingStatus
    {
        public bool IsCancelled { get; set; }
        public bool IsReAssigned { get; set; }
        public bool IsModified { get; set; }
        public BookingDetails Booking { get; set; }
    }
}
