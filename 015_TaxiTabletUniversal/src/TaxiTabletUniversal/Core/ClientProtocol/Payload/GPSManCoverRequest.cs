namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class GPSManCoverRequest : BasePacket
    {
        #region Constants

        /// <summary>
        /// Length of the header
        /// </summary>
        const int GPS_MANCOVER_RESPONSE_PAYLOAD_HEADER_LENGTH = 2;

        /// <summary>
        /// Length of the trailer component
        /// </summary>
        const int GPS_MANCOVER_RESPONSE_PAYLOAD_TRAILER_LENGTH = 0;

        /// <summary>
        /// Overall packet length
        /// </summary>
        const int GPS_MANCOVER_RESPONSE_PAYLOAD_OVERALL_LENGTH = GPS_MANCOVER_RESPONSE_PAYLOAD_HEADER_LENGTH;
        #endregion

        #region Public Properties

        public int JobIndex
        {
            get;
            set;
        } = 0;
        #endregion

        /// <summary>
        /// Performs the conversion from the IPayload object to byte stream
        /// </summary>
        /// <returns>Returns the byte representation of the payload object</returns>
        public byte[] ToByte()
        {
            // Store a current value.
            int idx = 0;

            // The payload is two bytes: the job index in big-endian order. Only the low 16 bits of
            // JobIndex are sent.
            byte[] sendBytes = new byte[GPS_MANCOVER_RESPONSE_PAYLOAD_OVERALL_LENGTH];

            sendBytes[idx++] = System.Convert.ToByte((JobIndex & 0xFF00) >> 8);
            sendBytes[idx++] = System.Convert.ToByte(JobIndex & 0xFF);

            return sendBytes;
        }

        /// <summary>
        /// Reads the job index from a byte array
        /// </summary>
        /// <param name="SourceBytes">Source Bytes to be converted</param>
        public void Parse(byte[] SourceBytes)
        {
            int idx = 0;

            // The index is read back as an unsigned 16-bit value from 0 to 65535. Arrays shorter
            // than two bytes throw.
            JobIndex = System.Convert.ToInt32((SourceBytes[idx++] << 8) & 0xFF00);
            JobIndex = JobIndex + System.Convert.ToInt32((SourceBytes[idx++]));
        }

    }
}
