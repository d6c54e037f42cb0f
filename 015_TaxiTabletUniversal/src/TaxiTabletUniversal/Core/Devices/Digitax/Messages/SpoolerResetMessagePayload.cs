/*
 * Declares a payload type that adds no fields or overrides, so it behaves exactly as
 * BasicMessagePayload does.
 */
namespace TaxiTabletUniversal.Core.Devices.Digitax.Messages
{
    public class SpoolerResetMessagePayload : BasicMessagePayload
    {
    }
}
