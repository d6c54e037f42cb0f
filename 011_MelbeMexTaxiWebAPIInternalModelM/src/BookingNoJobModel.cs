/*
 * Request and response shapes for a no-job report, built on the identifier and status bases.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingNoJobRequestData : BookingIdentifierContext
    { }

    public class BookingNoJobResponseData : BookingStatus
    { }
}
