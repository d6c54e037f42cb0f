/*
 * Request and response shapes for checking a booking, built on the identifier and status bases.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingCheckRequestData : BookingIdentifierContext
    { }

    public class BookingCheckResponseData : BookingStatus
    { }
}
