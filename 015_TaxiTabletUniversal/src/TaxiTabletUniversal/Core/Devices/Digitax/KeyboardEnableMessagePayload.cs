/*
 * Payload with no fields; only its message type is sent.
 */
namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class KeyboardEnableMessagePayload : BasicMessagePayload
    {
        //No Fields
    }
}
