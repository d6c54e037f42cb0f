/*
 * Declares a payload type that adds no fields or overrides, so it behaves exactly as
 * BasicMessagePayload does.
 */
namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class TripDetailsRequestMessagePayload : BasicMessagePayload
    {
    }
}
