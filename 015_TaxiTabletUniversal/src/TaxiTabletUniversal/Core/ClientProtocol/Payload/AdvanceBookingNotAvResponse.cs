/*
 * Decodes a booking-not-available reply into a booking number, the ID of the vehicle that won the
 * job, a set of status bits and an optional driver message. Parse walks one byte array with a
 * shared offset, so each read starts where the previous one ended, and the three Is… properties
 * test single bits of the decoded flags.
 */
using System;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    /// <summary>
    /// Payload response for Advance Booking Not Available (0x1209)
    /// </summary>
    public class AdvanceBookingNotAvResponse : BaseCompressionPacket
    {
        [Flags]
        public enum Flag
        {
            None = 0,
            JobNotAvailable = 1 << 0,
            CannotHaveJob = 1 << 1,
            MessageToDriverPresent = 1 << 2
        }

        private Flag _Flags { get; set; }

        public int BookingNumber { get; private set; }
        public int WinningVehicleID { get; set; }
        public string MessageToDriver { get; set; }

        public bool IsMessageToDriverPresent
        {
            get { return Convert.ToBoolean(_Flags & Flag.MessageToDriverPresent); }
        }

        public bool IsJobNotAvailable
        {
            get { return Convert.ToBoolean(_Flags & Flag.JobNotAvailable); }
        }

        public bool IsCannotHaveJob
        {
            get { return Convert.ToBoolean(_Flags & Flag.CannotHaveJob); }
        }

        public AdvanceBookingNotAvResponse()
            : base()
        {

        }

        public AdvanceBookingNotAvResponse(CompressedTextRepository compressedTextRepository)
            : base(compressedTextRepository)
        {

        }

        /// <summary>
        /// The fixed fields come first: bytes 00 00 01 2C give BookingNumber 300, and 00 0A give
        /// WinningVehicleID 10. An array too short for them throws IndexOutOfRangeException.
        /// </summary>
        public void Parse(byte[] data)
        {
            int offset = 0;
            BookingNumber = data[offset++] << 24 | data[offset++] << 16 | data[offset++] << 8 | data[offset++];
            WinningVehicleID = data[offset++] << 8 | data[offset++];
            ReadBigEndianMoreFlag(data, ref offset, out int flags);
            _Flags = (Flag)flags;
            // The message text is read only when its bit is set; flags 5, for example, mean
            // JobNotAvailable plus MessageToDriverPresent.
            if (IsMessageToDriverPresent)
            {
                MessageToDriver = DecompressText(1, data, ref offset);
            }
        }


    }
}
