/*
 * Carries a hold time and a hold type as a two-byte payload, one byte each, in that order for both
 * ToByte and Parse.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class HoldResponse : BasePacket
    {
        private const int PAYLOAD_LENGTH = 2;
                
        public int HoldTime { get; set; }

        public HoldType HoldResponseType { get; set; }

        public byte[] ToByte()
        {
            int ByteIndex = 0;
            byte[] bytes = new byte[PAYLOAD_LENGTH];

            // Only the low byte is kept, so a HoldTime of 300 is sent as 44, and Parse always
            // yields 0 to 255.
            bytes[ByteIndex++] = (byte)HoldTime;
            bytes[ByteIndex++] = (byte)HoldResponseType;

            return bytes;
        }

        public void Parse(byte[] sourceBytes)
        {
            int ByteNumber = 0;

            HoldTime = sourceBytes[ByteNumber++];
            HoldResponseType = (HoldType)sourceBytes[ByteNumber++];
        }
    }
}
