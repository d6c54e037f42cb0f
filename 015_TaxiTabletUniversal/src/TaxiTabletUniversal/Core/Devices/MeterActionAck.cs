/*
 * Reads a meter acknowledgement from a raw message, treating byte 6 read as "Y" as a valid action.
 */
namespace TaxiTabletUniversal.Core.Devices
{
    public class MeterActionAck : BaseMegTaxMeterMessage
    {
        public bool IsActionValid
        {
            get
            {
                return MessageData.Length > 6 && ToAscci(MessageData[6]) == "Y";
            }
        }

        public MeterActionAck(byte[] data) : base(data)
        {
        }
    }
}
