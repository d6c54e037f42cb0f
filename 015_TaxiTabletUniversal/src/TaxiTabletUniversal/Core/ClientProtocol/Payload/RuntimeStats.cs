/*
 * Serializes runtime statistics into an asset ID, a variable-length content flag set, and optional
 * timestamp, data usage, uptime and memory heap sections. Each value setter stores its value and
 * recomputes the matching presence flag. A sentinel means absent: DateTime.MinValue, zero,
 * Int64.MinValue or an empty list. ToByte writes the flags and then only the sections whose flags
 * are set, always in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    /// <summary>
    /// This message is sent to the mobile AVL from the tablet on startup control message, returns the runtime state of the app.
    /// </summary>
    public class RuntimeStats : BasePacket
    {

        #region Constructor

        public RuntimeStats()
        {
        }
        #endregion

        #region Fields

        /// <summary>
        /// Starts with no sections present. Only the value setters change it, since the flag
        /// setters are private.
        /// </summary>
        private ContentFlags _contentFlags = ContentFlags.Undefined;


        public bool TimeStampPresent
        {
            get { return (_contentFlags & ContentFlags.TimeStampPresent) != 0; }
            private set
            {
                if (value)
                    _contentFlags |= ContentFlags.TimeStampPresent;
                else
                    _contentFlags &= ~ContentFlags.TimeStampPresent;
            }
        }

        public bool DataUsagePresent
        {
            get { return (_contentFlags & ContentFlags.DataUsagePresent) != 0; }
            private set
            {
                if (value)
                    _contentFlags |= ContentFlags.DataUsagePresent;
                else
                    _contentFlags &= ~ContentFlags.DataUsagePresent;
            }
        }

        public bool UpTimePresent
        {
            get { return (_contentFlags & ContentFlags.UpTimePresent) != 0; }
            private set
            {
                if (value)
                    _contentFlags |= ContentFlags.UpTimePresent;
                else
                    _contentFlags &= ~ContentFlags.UpTimePresent;
            }
        }

        public bool MemoryInfoPresent
        {
            get { return (_contentFlags & ContentFlags.MemoryInfoPresent) != 0; }
            private set
            {
                if (value)
                    _contentFlags |= ContentFlags.MemoryInfoPresent;
                else
                    _contentFlags &= ~ContentFlags.MemoryInfoPresent;
            }
        }

        private DateTime _UTCTime = DateTime.MinValue;
        public DateTime UTCTime
        {
            get { return _UTCTime; }
            set
            {
                _UTCTime = value;
                // Any time after DateTime.MinValue counts as present. ToByte writes the fields as
                // given, with no conversion.
                TimeStampPresent = _UTCTime > DateTime.MinValue;
            }
        }

        private ulong _UpTimeMilliseconds = 0;
        public ulong UpTimeMilliseconds
        {
            get { return _UpTimeMilliseconds; }
            set
            {
                _UpTimeMilliseconds = value;
                UpTimePresent = _UpTimeMilliseconds != 0;
            }
        }

        private long _NextGRxBytes = Int64.MinValue;
        public long NextGRxBytes
        {
            get { return _NextGRxBytes; }
            set
            {
                _NextGRxBytes = value;
                // Both counters share one flag. Setting either one away from Int64.MinValue makes
                // ToByte write both, so the other goes out as Int64.MinValue if it was never set.
                DataUsagePresent = _NextGRxBytes != Int64.MinValue || _NextGTxBytes != Int64.MinValue;
            }
        }

        private long _NextGTxBytes = Int64.MinValue;
        public long NextGTxBytes
        {
            get { return _NextGTxBytes; }
            set
            {
                _NextGTxBytes = value;
                DataUsagePresent = _NextGRxBytes != Int64.MinValue || _NextGTxBytes != Int64.MinValue;
            }
        }

        private List<MemoryHeapInfo> _MemoryHeaps = new List<MemoryHeapInfo>();
        public List<MemoryHeapInfo> MemoryHeaps
        {
            get { return _MemoryHeaps; }
            set
            {
                // Null becomes an empty list, so MemoryHeaps is never null. The presence flag is
                // computed here, at assignment, from the list's count.
                if (value != null)
                    _MemoryHeaps = value;
                else
                    _MemoryHeaps = new List<MemoryHeapInfo>();

                MemoryInfoPresent = _MemoryHeaps.Count > 0;
            }
        }


        #endregion

        #region Class Methods

        public byte[] ToByte()
        {

            using (var stream = new MemoryStream())
            {
                // The asset ID is taken from app state, not from this object, and always leads the
                // packet.
                WriteBigEndian(stream, TaxiTabletUniversal.Core.AppState.StorageSecure.AssetId);

                // MoreFlags decides how many bytes the flags occupy on the wire.
                MoreFlags newFlags = new MoreFlags((uint)_contentFlags);
                newFlags.ToStream(stream);

                if (TimeStampPresent)
                {
                    // One byte per field, with the year stored as an offset from 2000.
                    stream.WriteByte((byte)(_UTCTime.Year - 2000));
                    stream.WriteByte((byte)_UTCTime.Month);
                    stream.WriteByte((byte)_UTCTime.Day);
                    stream.WriteByte((byte)_UTCTime.Hour);
                    stream.WriteByte((byte)_UTCTime.Minute);
                    stream.WriteByte((byte)_UTCTime.Second);
                }
                if (DataUsagePresent)
                {
                    WriteBigEndian(stream, NextGRxBytes);
                    WriteBigEndian(stream, NextGTxBytes);
                }

                if (UpTimePresent)
                {
                    // Write out in oldschool 32 bit for backwards compatibility
                    WriteBigEndian(stream, (uint)UpTimeMilliseconds);
                    // The first word is the low 32 bits and the second is the quotient by
                    // UInt32.MaxValue. For example, 5,000,000,000 ms gives 705,032,704 and 1.
                    WriteBigEndian(stream, (uint)(UpTimeMilliseconds / UInt32.MaxValue));
                }

                if (MemoryInfoPresent)
                {
                    // The heap count is a single byte, followed by each heap's own serialization
                    // in list order.
                    stream.WriteByte((byte)_MemoryHeaps.Count);
                    foreach (var info in _MemoryHeaps)
                    {
                        info.ToStream(stream);
                    }
                }

                return stream.ToArray();
            }
        }
        #endregion
    }
}
