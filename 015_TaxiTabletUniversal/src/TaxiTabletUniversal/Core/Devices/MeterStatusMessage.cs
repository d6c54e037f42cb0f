/*
 * Exposes fields of a meter status message by fixed byte offset in MessageData. Single bytes 6, 7
 * and 9 are read as text through ToAscci, byte 8 is returned raw, and bytes 10 to 17 become a
 * trimmed booking number. Each getter checks the length first, so a short message yields an empty
 * string or 0 instead of throwing.
 */
using System;

namespace TaxiTabletUniversal.Core.Devices
{
    public class MeterStatusMessage : BaseMegTaxMeterMessage
    {
        public string Tariff
        {
            get
            {
                if(MessageData.Length > 6)
                {
                    return ToAscci(MessageData[6]);
                }
                return string.Empty;
            }
        }
        public string ErrorCode
        {
            get
            {
                if (MessageData.Length > 7)
                {
                    return ToAscci(MessageData[7]);
                }
                return string.Empty;
            }
        }

        public byte CarAndLamp
        {
            get
            {
                // Returned as the raw byte without conversion; a message of 8 bytes or fewer also
                // gives 0, so that case can't be told apart from a real zero byte.
                if (MessageData.Length > 8)
                {
                    return MessageData[8];
                }
                return 0;
            }
        }

        public string SwitchBits
        {
            get
            {
                if (MessageData.Length > 9)
                {
                    return ToAscci(MessageData[9]);
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Bytes 10 to 17.
        /// </summary>
        public string BookingNumber
        {
            get
            {

                // A length above 17 guarantees indices 10 through 17 exist; Trim drops surrounding
                // whitespace, so bytes reading " 1234 " give "1234".
                if (MessageData.Length > 17)
                {
                    var bookingNumberBytes = new byte[8];
                    Buffer.BlockCopy(MessageData, 10, bookingNumberBytes, 0, 8);
                    return ToAscci(bookingNumberBytes).Trim();
                }
                return string.Empty;
            }
        }
        public MeterStatusMessage(byte[] data) : base(data)
        {
        }
    }
}
