using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    /// <summary>
    /// Payload is only the job index as two big-endian bytes, with no trailer.
    /// </summary>
    public class GPSAutoCoverRequest : BasePacket
    {
        //Length definition
        private const int GPS_MANCOVER_RESPONSE_PAYLOAD_HEADER_LENGTH = 2;
        private const int GPS_MANCOVER_RESPONSE_PAYLOAD_TRAILER_LENGTH = 0;
        private const int GPS_MANCOVER_RESPONSE_PAYLOAD_OVERALL_LENGTH = GPS_MANCOVER_RESPONSE_PAYLOAD_HEADER_LENGTH +
                                                                         GPS_MANCOVER_RESPONSE_PAYLOAD_TRAILER_LENGTH;                                                            

        public Int32 JobIndex
        {
            get;
            set;
        }

        public byte[] ToByte()
        {
            Int32 payloadIndex = 0;

            // Full message length assignment and mallocation
            byte[] payload = new byte[GPS_MANCOVER_RESPONSE_PAYLOAD_OVERALL_LENGTH];

            // Head data addition
            payload[payloadIndex++] = Convert.ToByte((JobIndex & 0xFF00) >> 8);
            payload[payloadIndex++] = Convert.ToByte(JobIndex & 0x00FF);

            return payload;
        }

        /// <summary>
        /// Process the byte array into the payload object parameters.
        /// </summary>
        /// <param name="SourceBytes">
        /// The byte array (sent as a payload of a tablet client protocol message)
        /// </param>
        public void Parse(Byte[] SourceBytes)
        {
            Int32 payload_iterator = 0;
            
            // Job INdex
            this.JobIndex = (Int32)(SourceBytes[payload_iterator++] << 8 & 0xFF00);
            this.JobIndex = this.JobIndex + (Int32)(SourceBytes[payload_iterator++]);
        }
    }
}
