/*
 * Holds a tariff question made of a block number, a question number and a 32-bit value, and
 * formats them for display. The binary parser reads the three fields in that order from the start
 * of the payload, using one shared position cursor.
 */
using System;
using System.Text;


namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class TariffQuestionMessagePayload : BasicMessagePayload
    {
        public ushort BlockNumber
        {
            get;
            private set;
        }

        public ushort QuestionNumber
        {
            get;
            private set;
        }

        public uint QuestionValue
        {
            get;
            private set;
        }

        public override bool ParseASCII(byte[] payload)
        {
            return true;
        }

        /// <summary>
        /// The layout is two little-endian 16-bit values followed by one 32-bit value. If a read
        /// throws, the fields assigned before it keep their new values and the method returns
        /// false.
        /// </summary>
        public override bool ParseBinary(byte[] payload)
        {
            int position = 0;
            try
            {
                ushort c;
                ReadLittleEndian(payload, ref position, out c);
                BlockNumber = c;
                ReadLittleEndian(payload, ref position, out c);
                QuestionNumber = c;
                uint l;
                ReadLittleEndian(payload, ref position, out l);
                QuestionValue = l;
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Failed binary parsing of TariffQuestionMessagePayload", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prints each field in decimal on its own CRLF-terminated line.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("TariffQuestionMessagePayload:\r\n");
            builder.Append("   BlockNumber: ").Append(BlockNumber.ToString()).Append("\r\n");
            builder.Append("   QuestionNumber: ").Append(QuestionNumber.ToString()).Append("\r\n");
            builder.Append("   QuestionValue: ").Append(QuestionValue.ToString()).Append("\r\n");
            return builder.ToString();
        }
    }
}
