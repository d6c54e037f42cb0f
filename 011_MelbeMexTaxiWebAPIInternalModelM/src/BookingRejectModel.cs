/*
 * Reject request with a flag that marks an automatic rejection, answered with the booking status.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingRejectRequestData : BookingIdentifierContext
    {
        public bool IsAutomatic { get; set; }
    }

    public class BookingRejectResponseData : BookingStatus
    { }
}
