/*
 * Request and response shapes for accepting a booking, built on the shared identifier and status
 * bases.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingAcceptRequestData : BookingIdentifierContext
    { }

    public class BookingAcceptResponseData : BookingStatus
    { }
}
