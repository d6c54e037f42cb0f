/*
 * Serializes the hold on/off state as a single byte, 1 for on and 0 for off. Parse reads the first
 * byte and treats any nonzero value as on.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class HoldRequest : BasePacket
    {
        private const int PAYLOAD_LENGTH = 1;

        public bool HoldOn { get; set; }

        public byte[] ToByte()
        {
            int ByteIndex = 0;
            byte[] bytes = new byte[PAYLOAD_LENGTH];

            bytes[ByteIndex++] = (byte)(HoldOn ? 1 : 0);
            
            return bytes;
        }


        public void Parse(byte[] sourceBytes)
        {
            int ByteNumber = 0;

            HoldOn = Convert.ToBoolean((int)sourceBytes[ByteNumber++]);
        }
    }
}
