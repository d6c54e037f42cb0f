/*
 * Selects a tariff by sending its number as the payload's only byte, in ASCII or binary form; the
 * parameterless constructor leaves tariff 0.
 */
using System.IO;

namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class SelectTariffRequestMessagePayload : BasicMessagePayload
    {
        public byte TariffNumber { get; private set; }

        public SelectTariffRequestMessagePayload()
        {

        }

        public SelectTariffRequestMessagePayload(byte tariffNumber)
        {
            TariffNumber = tariffNumber;
        }

        public override void ToStreamASCII(Stream stream)
        {
            DigitaxASCIIByteConverter.Write1ByteValue(stream, TariffNumber);
        }

        public override void ToStreamBinary(Stream stream)
        {
            WriteLittleEndian(stream, TariffNumber);
        }
    }
}
