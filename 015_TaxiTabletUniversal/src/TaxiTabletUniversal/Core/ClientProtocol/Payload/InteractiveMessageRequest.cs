/*
 * Carries a message ID and the chosen response ID as a five-byte payload: a 32-bit big-endian
 * message ID followed by one byte of response ID.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class InteractiveMessageRequest : BasePacket
    {
        private int _messageID;
        private int _responseID;

        public int MessageID { get { return _messageID; } set { _messageID = value; } }
        public int ResponseID { get { return _responseID; } set { _responseID = value; } }

        public byte[] ToByte()
        {
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                // Example: message ID 0x01020304 with response 7 is written as 01 02 03 04 07. A
                // response ID above 255 keeps only its low byte.
                stream.WriteByte((byte)(_messageID >> 24));
                stream.WriteByte((byte)(_messageID >> 16));
                stream.WriteByte((byte)(_messageID >> 8));
                stream.WriteByte((byte)_messageID);
                stream.WriteByte((byte)_responseID);

                return stream.ToArray();
            }
        }

        public void Parse(byte[] sourceBytes)
        {
            int ByteNumber = 0;
            // Shifting the first byte by 24 reaches the sign bit, so a first byte of 0x80 or above
            // gives a negative ID, matching what ToByte wrote.
            _messageID = sourceBytes[ByteNumber++] << 24;
            _messageID |= sourceBytes[ByteNumber++] << 16;
            _messageID |= sourceBytes[ByteNumber++] << 8;
            _messageID |= sourceBytes[ByteNumber++];
            _responseID = sourceBytes[ByteNumber++];
        }
    }
}
