/*
 * Builds the outgoing toll gantry event as bytes, with multi-byte values written high byte first.
 * The order is pricing file version, trigger ID, extra price, total price, the gantry name as
 * null-terminated UTF-8 with MAX_GANTRY_NAME_LENGTH passed as its limit, job index, one enable
 * byte and a packed 32-bit timestamp. The class has no matching parser.
 */
using System;
using System.Linq;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class TollEventReport : BasePacket
    {
        ushort MAX_GANTRY_NAME_LENGTH = 40;


        public ushort TollPricingFileVersion;
        public ushort TriggerId;
        public ushort ExtraPriceCents;
        public ushort TotalPriceCents;
        public string GantryName;
        public ushort JobIndex;
        public bool IsEnabled;
        public DateTime TimeStamp;



        public byte[] ToByte()
        {

            using (var stream = new System.IO.MemoryStream())
            {
                WriteBigEndian (stream, TollPricingFileVersion);
                WriteBigEndian (stream, TriggerId);
                WriteBigEndian (stream, ExtraPriceCents);
                WriteBigEndian (stream, TotalPriceCents);
                WriteUTF8NullTerminatedString (stream, GantryName, MAX_GANTRY_NAME_LENGTH);
                WriteBigEndian (stream, JobIndex);

                // Inverted on the wire: enabled is written as 0 and disabled as 1.
                if (IsEnabled)
                {
                    WriteBigEndian (stream, (byte)0);
                }
                else
                {
                    WriteBigEndian (stream, (byte)1);
                }

                //timstampt
                uint timestamp_sec = 0;
                // Packs the seconds into bits 26-31, minutes into 20-25, hour into 15-19, day into
                // 10-14 and month into 6-9. Bits 0-5 hold the years since 2000, masked to six
                // bits, so that field wraps every 64 years.
                timestamp_sec |= (uint)(TimeStamp.Second & 0x3f) << 26;
                timestamp_sec |= (uint)(TimeStamp.Minute & 0x3f) << 20;
                timestamp_sec |= (uint)(TimeStamp.Hour & 0x1f) << 15;
                timestamp_sec |= (uint)(TimeStamp.Day & 0x1f) << 10;
                timestamp_sec |= (uint)(TimeStamp.Month & 0x0f) << 6;
                timestamp_sec |= (uint)(TimeStamp.Year - 2000 & 0x3f);

                WriteBigEndian (stream, timestamp_sec);

                return stream.ToArray ();

            }


        }
    }
}
