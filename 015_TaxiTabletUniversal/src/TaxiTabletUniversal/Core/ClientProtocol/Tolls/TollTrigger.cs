/*
 * Toll trigger definition tied to a pre-trigger gantry and a trigger gantry, read from a
 * big-endian, length-prefixed record and also marked for data-contract serialization. After the
 * fixed fields, each later field is read only if enough bytes remain before the record's declared
 * end, so short records load with zero defaults. The flag word decides which optional fields
 * follow: distance compensation, then return-to-boundary distance and price, then a percentage.
 * NumActivations is not in the record and starts at zero.
 */
using System.Runtime.Serialization;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    [DataContract]
    public class TollTrigger : ByteConverterUtil, ITollTrigger
    {
        [DataMember]
        public ushort Size { get; set; }
        [DataMember]
        public ushort ID { get; set; }
        [DataMember]
        public ushort PreTriggerGantryID { get; set; }
        [DataMember]
        public ushort TriggerGantryID { get; set; }
        [DataMember]
        public ushort DefaultPriceCents { get; set; }
        [DataMember]
        public byte MaxActivations { get; set; }
        [DataMember]
        public TollTriggerFlags Flags { get; set; }
        [DataMember]
        public byte NumActivations { get; set; }
        /// <summary>
        /// Will the distance traveled be used to modify the toll prices.
        /// </summary>
        [DataMember]
        public ushort DistanceCompensationMeters { get; set; }
        /// <summary>
        /// Toll price could be multiplying percentage (eg:  120) or  offset percentage (100 as base)
        /// </summary>
        [DataMember]
        public uint DefaultPricePercentage { get; set; }
        /// <summary>
        /// The vehicle can travel up to this distance in order to return to the toll boundary.
        /// In Km
        /// </summary>
        [DataMember]
        public ushort DistanceReturnToBoundaryKm { get; set; }
        /// <summary>
        /// Price per pointless kilometer to return to the boundary
        /// </summary>
        [DataMember]
        public ushort ReturnToBoundaryPriceCentsPerKm { get; set; }

        public bool IsDistanceCompensation => (Flags & TollTriggerFlags.DistanceCompensation)
                                              == TollTriggerFlags.DistanceCompensation;
        public bool IsLevy => (Flags & TollTriggerFlags.Levy) == TollTriggerFlags.Levy;
        public bool IsReturnToBoundary => (Flags & TollTriggerFlags.ReturnToBoundary) == TollTriggerFlags.ReturnToBoundary;
        /// <summary>
        /// Will return true only when a Toll Road has defined a MaxActivations value and the
        /// NumActivations has exceeded it (or reached it)
        /// </summary>
        public bool IsMaxActivationsBreached => MaxActivations > 0 && NumActivations >= MaxActivations;
        /// <summary>
        /// Pair of gantry IDs, pre-trigger first.
        /// </summary>
        public (ushort Pre, ushort Trigger) Triggers => (PreTriggerGantryID, TriggerGantryID);

        public TollTrigger() { }

        public TollTrigger(byte[] data, ref int byteIndex)
        {
            ReadBigEndian(data, ref byteIndex, out ushort loadingSize);
            var endIndex = byteIndex;

            ReadBigEndian(data, ref byteIndex, out ushort loadingID);
            ReadBigEndian(data, ref byteIndex, out ushort loadingPreTriggerGantryID);
            ReadBigEndian(data, ref byteIndex, out ushort loadingTriggerGantryID);
            ReadBigEndian(data, ref byteIndex, out ushort loadingDefaultPriceCents);

            Size = loadingSize;
            ID = loadingID;
            PreTriggerGantryID = loadingPreTriggerGantryID;
            TriggerGantryID = loadingTriggerGantryID;
            DefaultPriceCents = loadingDefaultPriceCents;

            // Size 8 means only the four fixed ushorts are present, so MaxActivations and Flags
            // stay 0 and every Is property is false. Size 9 adds only MaxActivations.
            if (((endIndex + Size) - byteIndex) >= 1)
            {
                ReadBigEndian(data, ref byteIndex, out byte loadingMaxActivations);
                MaxActivations = loadingMaxActivations;

                //>01092019:: new flags for 2048 bytes toll
                if (((endIndex + Size) - byteIndex) > 0)
                {
                    // MoreFlags parses the flag bytes starting at byteIndex. The remaining-length
                    // checks below work from the position it leaves.
                    var flags = new MoreFlags();
                    flags.Parse(data, ref byteIndex);
                    Flags = (TollTriggerFlags)flags.ToUInt32();

                    // Optional fields are positional and present only when their flag is set, so
                    // they must be read in this order. Without DistanceCompensation, the next
                    // bytes belong to the return-to-boundary block or the percentage.
                    if (IsDistanceCompensation && ((endIndex + Size) - byteIndex) >= 2)
                    {
                        ReadBigEndian(data, ref byteIndex, out ushort loadingDistanceCompensation);
                        DistanceCompensationMeters = loadingDistanceCompensation;
                    }

                    // Both return-to-boundary values are read together. Fewer than 4 remaining
                    // bytes leaves both at 0 even when the flag is set.
                    if (IsReturnToBoundary && ((endIndex + Size) - byteIndex) >= 4)
                    {
                        ReadBigEndian(data, ref byteIndex, out ushort loadingDistance);
                        ReadBigEndian(data, ref byteIndex, out ushort loadingPriceCentsPerKm);
                        DistanceReturnToBoundaryKm = loadingDistance;
                        ReturnToBoundaryPriceCentsPerKm = loadingPriceCentsPerKm;
                    }

                    // The percentage is read whenever 4 bytes remain, whether or not either
                    // optional block was present.
                    if (((endIndex + Size) - byteIndex) >= 4)
                    {
                        ReadBigEndian(data, ref byteIndex, out uint loadingPricePercentage);
                        DefaultPricePercentage = loadingPricePercentage;
                    }
                }
            }

            // Jumps to the declared record end, skipping bytes this parser does not read.
            byteIndex = endIndex + Size;
        }
    }
}
