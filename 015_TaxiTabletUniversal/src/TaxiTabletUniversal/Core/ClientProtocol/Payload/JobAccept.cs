/*
 * Encodes and decodes a job acceptance. The payload holds a big-endian job index, the distance to
 * the job in 50-metre units, a variable-length presence-flags field, an optional compressed UTC
 * ETA and a distance-calculation byte. Setting ETAUTCDateTime keeps the ETA presence bit in step,
 * so ToByte includes the ETA only when one was set. Parse also accepts a short four-byte payload
 * with no flags, ETA or calculation method.
 */
using System;
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class JobAccept : BasePacket
    {
        [Flags]
        public enum FieldsPresent : uint
        {
            ETATimePresent = 1,
        }

        private FieldsPresent _FieldsPresent;
        public int IndexNumber { get; set; }
        public int DistanceFromJobMeters { get; set; }
        public Byte DistanceCalculationMethod { get; set; }

        private DateTime _EtaUTCDateTime = DateTime.MinValue;
        public DateTime ETAUTCDateTime
        {
            get
            {
                return _EtaUTCDateTime;
            }
            set
            {
                if (_EtaUTCDateTime != value)
                {
                    _EtaUTCDateTime = value;
                    // Assigning DateTime.MinValue clears the presence bit, so MinValue means no
                    // ETA.
                    HasEtaTime = _EtaUTCDateTime != DateTime.MinValue;
                }
            }
        }

        private bool HasEtaTime
        {
            get { return (_FieldsPresent & FieldsPresent.ETATimePresent) == FieldsPresent.ETATimePresent; }
            set 
            {
                if (value)
                {
                    _FieldsPresent = _FieldsPresent | FieldsPresent.ETATimePresent;
                }
                else
                {
                    _FieldsPresent = _FieldsPresent & ~FieldsPresent.ETATimePresent;
                }
            }
        }

        public byte[] ToByte()
        {
            using (MemoryStream stream = new MemoryStream())
            {

                ushort scaledIndex = (ushort)IndexNumber;
                stream.WriteByte((byte)(scaledIndex >> 8));
                stream.WriteByte((byte)scaledIndex);

                // Integer division drops the remainder: 1234 metres is sent as 24, and Parse gives
                // back 1200.
                int scaledDistance = DistanceFromJobMeters / 50;
                stream.WriteByte((byte)(scaledDistance >> 8));
                stream.WriteByte((byte)scaledDistance);

                MoreFlags moreFlags = new MoreFlags((uint)_FieldsPresent);
                moreFlags.ToStream(stream);

                if (HasEtaTime)
                {
                    DateTimeEncoder.Compress(ETAUTCDateTime, stream);
                }
               
                // Always written after the optional ETA, which is why Parse reads it only after
                // handling the ETA.
                stream.WriteByte(DistanceCalculationMethod);

                return stream.ToArray();
            }
        }

        public void Parse(byte[] sourceBytes)
        {
            int ByteNumber = 0;

            //Loop round to get the Job index
            IndexNumber = sourceBytes[ByteNumber++] << 8;
            IndexNumber = IndexNumber | sourceBytes[ByteNumber++];

            DistanceFromJobMeters = sourceBytes[ByteNumber++] << 8;
            DistanceFromJobMeters = DistanceFromJobMeters | sourceBytes[ByteNumber++];
            DistanceFromJobMeters *= 50;

            // if we have additional data we need to treat it as our optional fields
            if(ByteNumber < sourceBytes.Length)
            {
                var moreFlags = new MoreFlags();
                moreFlags.Parse(sourceBytes, ref ByteNumber);
                _FieldsPresent = (FieldsPresent)moreFlags.ToUInt32();

                if (HasEtaTime)
                {
                    ETAUTCDateTime = DateTimeEncoder.Decompress(sourceBytes, ref ByteNumber);
                }

                // The calculation byte is optional on input; without it the property keeps its
                // previous value.
                if (ByteNumber < sourceBytes.Length)
                {
                    DistanceCalculationMethod = sourceBytes[ByteNumber++];
                }
            }
        }
    }
}
