/*
 * Request message that defines no payload fields or serialization of its own.
 */
namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class GeneralInfoRequestMessagePayload : BasicMessagePayload
    {
        public GeneralInfoRequestMessagePayload() { }
    }
}
