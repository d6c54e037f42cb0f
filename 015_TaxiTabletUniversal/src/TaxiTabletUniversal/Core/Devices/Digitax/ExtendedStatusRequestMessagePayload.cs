/*
 * Payload with no fields of its own: parsing succeeds and serialization is empty.
 */
namespace TaxiTabletUniversal.Core.Devices.Digitax;

public class ExtendedStatusRequestMessagePayload : BasicMessagePayload
{
    public ExtendedStatusRequestMessagePayload() : base() { }
}
