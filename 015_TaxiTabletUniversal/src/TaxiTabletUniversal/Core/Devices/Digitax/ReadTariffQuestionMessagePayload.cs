/*
 * Requests one tariff question by two 16-bit numbers, block first and then question, written in
 * that order by both the ASCII and the little-endian binary writer.
 */
using System.IO;

namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class ReadTariffQuestionMessagePayload : BasicMessagePayload
    {
        public ushort BlockNumber { get; private set; }
        public ushort QuestionNumber { get; private set; }

        public ReadTariffQuestionMessagePayload()
        {

        }

        public ReadTariffQuestionMessagePayload(ushort blockNumber, ushort questionNumber)
        {
            BlockNumber = blockNumber;
            QuestionNumber = questionNumber;
        }

        public override void ToStreamASCII(Stream stream)
        {
            DigitaxASCIIByteConverter.Write2ByteValue(stream, BlockNumber);
            DigitaxASCIIByteConverter.Write2ByteValue(stream, QuestionNumber);
        }

        public override void ToStreamBinary(Stream stream)
        {
            // In binary form, block 258 goes out as 0x02 0x01, before the two bytes of the
            // question number.
            WriteLittleEndian(stream, BlockNumber);
            WriteLittleEndian(stream, QuestionNumber);
        }
    }
}
