/*
 * Carries a job index as a two-byte big-endian payload with no trailer, for both ToByte and Parse.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class JobDeallocateResponse : BasePacket
    {
        private const int JOB_DEALLOCATE_PAYLOAD_HEADER_LENGTH = 2;
        private const int JOB_DEALLOCATE_PAYLOAD_TRAILER_LENGTH = 0;
        private const int JOB_DEALLOCATE_PAYLOAD_OVERALL_LENGTH = (JOB_DEALLOCATE_PAYLOAD_HEADER_LENGTH + JOB_DEALLOCATE_PAYLOAD_TRAILER_LENGTH);

        //The job index to advance the queue position to
        private int _indexNumber =0;
        public int IndexNumber 
        { 
            get 
            {
                return _indexNumber; 
            }
            set 
            {
                if (value != _indexNumber)
                {
                    _indexNumber = value;
                }
            } 
        }

        public byte[] ToByte()
        {
            int byteIndex = 0;
            byte[] payloadBytes = new byte[JOB_DEALLOCATE_PAYLOAD_OVERALL_LENGTH];

            // Bytes 0 and 1 : 2 byte index number
            payloadBytes[byteIndex++] = (byte)((_indexNumber & 0xFF00) >> 8);
            payloadBytes[byteIndex++] = (byte)((_indexNumber & 0xFF));

            return payloadBytes;
        }

        public void Parse(byte[] SourceBytes)
        {
            int ByteNumber = 0;

            //Loop round to get the Job index
            _indexNumber = SourceBytes[ByteNumber++] << 8;
            // Adding the low byte gives the same result as OR because the high byte was shifted
            // clear of it: 01 2C gives 300.
            _indexNumber += SourceBytes[ByteNumber++];
        }

    }
}
