/*
 * Request and response shapes for booking control: the request adds an index, and the response
 * returns a retry interval and a booking.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingControlRequestData : BookingIdentifierContext
    {

        /// <summary>
        /// New requests start at index 0.
        /// </summary>
        public BookingControlRequestData()
        {
            this.BookingRequestIndex = 0;
        }
        public int BookingRequestIndex { get; set; }
    }

    public class BookingControlResponseData
    {
        public int BookingRetryInterval { get; set; }
        public BookingDetails Booking { get; set; }
    }

}
