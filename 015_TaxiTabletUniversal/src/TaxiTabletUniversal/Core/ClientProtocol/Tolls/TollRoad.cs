/*
 * Toll road definition read from a big-endian, length-prefixed record, also marked for
 * data-contract serialization. The constructor reads the size, name, IDs, trip cap and flags. It
 * reads MaxTriggerActivations only when the record still has a byte left, then jumps to the
 * record's declared end. RunningPriceCents and NumTriggerActivations are not in the record and
 * start at zero.
 */
using System.Runtime.Serialization;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    [DataContract]
    public class TollRoad : ByteConverterUtil, ITollRoad
    {
        [DataMember]
        public ushort Size { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public ushort ID { get; set; }
        [DataMember]
        public ushort ParentTollRoadID { get; set; }
        [DataMember]
        public ushort DefaultTripCapCents { get; set; }
        [DataMember]
        public TollRoadFlags Flags { get; set; }
        [DataMember]
        public ushort RunningPriceCents { get; set; }
        [DataMember]
        public byte MaxTriggerActivations { get; set; }
        [DataMember]
        public byte NumTriggerActivations { get; set; }

        public bool DriverSurcharge => (Flags & TollRoadFlags.DriverSurcharge) == TollRoadFlags.DriverSurcharge;
        public bool OwnerSurcharge => (Flags & TollRoadFlags.OwnerSurcharge) == TollRoadFlags.OwnerSurcharge;

        /// <summary>
        /// Will return true only when a Toll Road has defined a MaxTriggerActivations value and the
        /// NumTriggerActivations has exceeded it (or reached it)
        /// </summary>
        public bool IsMaxActivationsBreached => MaxTriggerActivations > 0 && NumTriggerActivations >= MaxTriggerActivations;

        public TollRoad() { }

        public TollRoad(byte[] data, ref int byteIndex)
        {
            ReadBigEndian(data, ref byteIndex, out ushort loadingSize);
            // Size counts the bytes after the size field, so endIndex plus Size is where the next
            // record starts.
            var endIndex = byteIndex;

            ReadBigEndian(data, ref byteIndex, out string loadingString);
            ReadBigEndian(data, ref byteIndex, out ushort loadingID);
            ReadBigEndian(data, ref byteIndex, out ushort loadingParentTollRoadID);
            ReadBigEndian(data, ref byteIndex, out ushort loadingDefaultTripCapCents);
            ReadBigEndian(data, ref byteIndex, out byte loadingFlags);

            Flags = (TollRoadFlags)loadingFlags;
            Size = loadingSize;
            Name = loadingString;
            ID = loadingID;
            ParentTollRoadID = loadingParentTollRoadID;
            DefaultTripCapCents = loadingDefaultTripCapCents;

            // Shorter records stop after the flags byte. For example, with endIndex 2, Size 15 and
            // byteIndex 16 here, one byte remains and is read as MaxTriggerActivations; otherwise
            // the value stays 0.
            if (((endIndex + Size) - byteIndex) >= 1)
            {
                ReadBigEndian(data, ref byteIndex, out byte loadingMaxTriggerActivations);
                MaxTriggerActivations = loadingMaxTriggerActivations;
            }
            // Jumping to the declared end skips any trailing bytes this parser does not read.
            byteIndex = endIndex + Size;
        }
    }
}
