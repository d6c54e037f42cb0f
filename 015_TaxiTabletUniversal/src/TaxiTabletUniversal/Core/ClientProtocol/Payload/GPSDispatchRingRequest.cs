namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class GPSDispatchRingRequest : BasePacket
    {
        #region Constants

        /// <summary>
        /// Hard top length of the header portion
        /// </summary>
        const int GPS_DISPATCH_RING_REQUEST_PAYLOAD_HEADER_LENGTH = 2;

        /// <summary>
        /// Hard coded length for the trailer portion
        /// </summary>
        const int GPS_DISPATCH_RING_REQUEST_PAYLOAD_TRAILER_LENGTH = 0;

        /// <summary>
        /// Overall length of the payload
        /// </summary>
        const int GPS_DISPATCH_RING_REQUEST_PAYLOAD_OVERALL_LENGTH = GPS_DISPATCH_RING_REQUEST_PAYLOAD_HEADER_LENGTH;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the job index number
        /// </summary>
        public int JobIndex { get; set; } = 0;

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
            byte[] sendBytes = new byte[GPS_DISPATCH_RING_REQUEST_PAYLOAD_OVERALL_LENGTH];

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

            // The index is read back as an unsigned 16-bit value from 0 to 65535. The array must
            // hold at least two bytes.
            JobIndex = System.Convert.ToInt32((SourceBytes[idx++] << 8) & 0xFF00);
            JobIndex = JobIndex + System.Convert.ToInt32((SourceBytes[idx++]));
        }

    }
}
