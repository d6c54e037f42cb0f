/*
 * Decodes a one-byte status into the MeterStatus enum, from either the ASCII form or the binary
 * form. Each parser reads from the start of the payload. If the read throws, it logs the
 * exception, returns false and leaves Status as it was.
 */
using System;


namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class StatusMessagePayload : BasicMessagePayload
    {
        /// <summary>
        /// Byte values map straight onto these members through a cast. A byte with no matching
        /// member, such as 5, still becomes a MeterStatus without any error.
        /// </summary>
        public enum MeterStatus
        {
            Unknown = 0,
            ForHire = 1,
            Hired = 2,
            Stopped = 3,
            SpecialFunction = 4,
            Disabled = 255
        }

        public MeterStatus Status { get; private set; }

        public override bool ParseASCII(byte[] payload)
        {
            int position = 0;
            try
            {
                Status = (MeterStatus)DigitaxASCIIByteConverter.Read1ByteValue(payload, ref position);
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Failed ASCII parsing of StatusMessagePayload", ex);
                return false;
            }

            return true;
        }

        public override bool ParseBinary(byte[] payload)
        {
            int position = 0;
            try
            {
                byte c;
                ReadLittleEndian(payload, ref position, out c);
                Status = (MeterStatus)c;
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Failed binary parsing of ExtendedStatusMessagePayload", ex);
                return false;
            }
            return true;
        }
    }
}
