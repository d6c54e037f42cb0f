/*
 * Request and response shapes for meter on, built on the identifier and status bases.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingMeterOnRequestData : BookingIdentifierContext
    { }

    public class BookingMeterOnResponseData : BookingStatus
    { }
}
