/*
 * Declares no fields or parsing of its own beyond what BasePacket provides.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class AlarmCancelResponse : BasePacket
    {
        public AlarmCancelResponse()
        {
        }
    }
}
