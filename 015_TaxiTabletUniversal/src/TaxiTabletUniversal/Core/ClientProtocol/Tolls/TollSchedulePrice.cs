/*
 * Price for a toll object under a schedule, read from a big-endian, length-prefixed record. The
 * record holds four 16-bit fields, then a 32-bit PricePercentage only when it is long enough.
 */
using TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    public class TollSchedulePrice : ByteConverter, ITollSchedulePrice
    {
        public ushort Size { get; set; }

        public ushort ID { get; set; }

        public ushort ScheduleID { get; set; }

        public ushort ObjectID { get; set; }

        public ushort PriceCents { get; set; }
        /// <summary>
        /// Toll price could be multiplying percentage (eg:  120) or  offset percentage (100 as base)
        /// </summary>
        public uint PricePercentage { get; set; }
        public TollSchedulePrice(byte[] data, ref int byteIndex)
        {
            ReadBigEndian(data, ref byteIndex, out ushort loadingSize);
            var endIndex = byteIndex;

            ReadBigEndian(data, ref byteIndex, out ushort loadingId);
            ReadBigEndian(data, ref byteIndex, out ushort loadingScheduleId);
            ReadBigEndian(data, ref byteIndex, out ushort loadingObjectId);
            ReadBigEndian(data, ref byteIndex, out ushort loadingPriceCents);

            Size = loadingSize;
            ID = loadingId;
            ScheduleID = loadingScheduleId;
            ObjectID = loadingObjectId;
            PriceCents = loadingPriceCents;

            // The four ushorts take 8 bytes. Size 12 leaves 4 bytes, so PricePercentage is read;
            // Size 8 leaves PricePercentage at 0.
            if (((endIndex + Size) - byteIndex) >= 4)
            {
                ReadBigEndian(data, ref byteIndex, out uint loadingPricePercentage);
                PricePercentage = loadingPricePercentage;
            }

            // Resumes at the declared record end, skipping any trailing bytes not read.
            byteIndex = endIndex + Size;
        }
    }
}
