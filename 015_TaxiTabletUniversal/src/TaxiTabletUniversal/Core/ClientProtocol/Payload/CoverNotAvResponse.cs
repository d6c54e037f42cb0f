/*
 * Encodes and decodes the payload the server sends when a cover job is no longer available. The
 * payload holds two big-endian 16-bit numbers (job index and winning vehicle ID), five one-byte
 * statistics, and then a flag value. Parse fills the properties, and HideCoverJob and
 * DispatchRingLoser test bits of the flag it stored. ToByte writes only the numbers and
 * statistics, not the flag.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    /// <summary>
    /// Class representing the packet returned by the
    /// server when a booking is completed on another terminal.
    /// </summary>
    public class CoverNotAvResponse : BasePacket
    {
        /// <summary>
        /// Each member is a single bit, so a flag value of 3 sets both HideCoverJob and
        /// DispatchRingLoser.
        /// </summary>
        public enum CoverJobNotAvFieldFlag
        {
            HideCoverJob = 1 << 0,
            DispatchRingLoser = 1 << 1
        }
        private const Int32 GPS_COVER_NOTAV_PAYLOAD_HEADER_LENGTH = 10;
        private const Int32 GPS_COVER_NOTAV_SHORT_STATS_LENGTH = 5;
        private const Int32 GPS_COVER_NOTAV_PAYLOAD_TRAILER_LENGTH = 0;
        private const Int32 GPS_COVER_NOTAV_PAYLOAD_OVERALL_LENGTH = GPS_COVER_NOTAV_PAYLOAD_HEADER_LENGTH +
                                                                     GPS_COVER_NOTAV_PAYLOAD_TRAILER_LENGTH;

        #region Public properties

        public Int32 JobIndex { get; set; }
        public Int32 WinningVehicleID { get; set; }
        public Int32[] ShortUpdateStatistics { get; set; }
        public Int32 PayLoadLength { get; set; }
        private CoverJobNotAvFieldFlag FieldFlag { get; set; }

        /// <summary>
        /// Flags hide the cover job
        /// </summary>
        public Boolean HideCoverJob
        {
            get { return (FieldFlag & CoverJobNotAvFieldFlag.HideCoverJob) > 0; }
        }

        /// <summary>
        /// Flags mark this vehicle as a dispatch loser
        /// </summary>
        public Boolean DispatchRingLoser
        {
            get { return (FieldFlag & CoverJobNotAvFieldFlag.DispatchRingLoser) > 0; }
        }

        #endregion

        #region Constructors

        public CoverNotAvResponse()
        {
            // Parse writes into this array rather than replacing it, and ToByte reads five entries
            // from it, so it must keep at least five elements.
            ShortUpdateStatistics = new Int32[GPS_COVER_NOTAV_SHORT_STATS_LENGTH];
        }

        #endregion

        #region Public MEthods

        /// <summary>
        /// Convert CoverNotAvResponse to byte array 
        /// </summary>
        /// <returns></returns>
        public Byte[] ToByte()
        {
            Int32 iIndex = 0;
            Byte[] coverNotAvResponsetToByteArray = new Byte[GPS_COVER_NOTAV_PAYLOAD_HEADER_LENGTH];

            // The masks keep only the low 16 bits, so a JobIndex of 300 (0x012C) is written as
            // 0x01, 0x2C.
            coverNotAvResponsetToByteArray[iIndex++] = Convert.ToByte((JobIndex & 0xFF00) >> 8);
            coverNotAvResponsetToByteArray[iIndex++] = Convert.ToByte(JobIndex & 0x00FF);
            coverNotAvResponsetToByteArray[iIndex++] = Convert.ToByte((WinningVehicleID & 0xFF00) >> 8);
            coverNotAvResponsetToByteArray[iIndex++] = Convert.ToByte(WinningVehicleID & 0x00FF);

            for (int i = 0; i < GPS_COVER_NOTAV_SHORT_STATS_LENGTH; i++)
            {
                // Convert.ToByte throws OverflowException for values outside 0–255, so each
                // statistic must fit in one byte.
                coverNotAvResponsetToByteArray[iIndex++] = Convert.ToByte(ShortUpdateStatistics[i]);
            }
            // This ends at 9 (4 + 5), while the array has 10 bytes and its last byte stays zero.
            PayLoadLength = iIndex;
            return (coverNotAvResponsetToByteArray);
        }

        public void Parse(Byte[] SourceBytes)
        {
            Int32 iIndex = 0;
            // For the bytes 0x01, 0x2C this gives 256 + 44 = 300. Input shorter than 9 bytes
            // throws IndexOutOfRangeException before the flag is reached.
            JobIndex = Convert.ToInt32(SourceBytes[iIndex++] << 8 & 0xFF00);
            JobIndex += Convert.ToInt32(SourceBytes[iIndex++]);

            WinningVehicleID = Convert.ToInt32(SourceBytes[iIndex++] << 8 & 0xFF00);
            WinningVehicleID |= Convert.ToInt32(SourceBytes[iIndex++]);

            for (int i = 0; i < GPS_COVER_NOTAV_SHORT_STATS_LENGTH; i++)
            {
                ShortUpdateStatistics[i] = Convert.ToInt32(SourceBytes[iIndex++]);
            }
            Int32 flag;
            // Reading continues at index 9, just after the statistics, and the index is passed by
            // reference.
            ReadBigEndianMoreFlag(SourceBytes, ref iIndex, out flag);
            FieldFlag = (CoverJobNotAvFieldFlag) flag;
        }
        #endregion
    }
}
