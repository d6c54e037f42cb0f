/*
 * Serializes a fixed-price request by writing PriceCents as decimal text, so 1250 becomes "1250":
 * a plain string for ASCII, a short string for binary.
 */
using System.IO;

namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class FixedPriceRequestMessagePayload : BasicMessagePayload
    {
        public uint PriceCents { get; private set; }

        /// <summary>
        /// Leaves PriceCents at 0, which serializes as "0".
        /// </summary>
        public FixedPriceRequestMessagePayload() { } // Parameterless constructor

        public FixedPriceRequestMessagePayload(uint priceCents)
        {
            PriceCents = priceCents;
        }

        public override void ToStreamASCII(Stream stream)
        {
            DigitaxASCIIByteConverter.WriteString(stream, PriceCents.ToString());
        }

        public override void ToStreamBinary(Stream stream)
        {
            DigitaxASCIIByteConverter.WriteShortString(stream, PriceCents.ToString());
        }
    }
}
