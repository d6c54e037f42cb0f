/*
 * Decodes fleet records from a big-endian binary payload and keeps them by fleet ID.
 * FleetsSettings reads a one-byte fleet count, clears its map, fills it with one FleetSettings per
 * record, and then raises Changed. Each record is size-prefixed, so optional trailing fields are
 * read when present and any further bytes are skipped. For an unknown fleet, the indexer returns a
 * placeholder instead of failing.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class FleetSettings : ByteConverter, IConfigPacket
    {
        public int VersionNumber { get; }

        /// <summary>
        /// Stays true for fleets built by the constructors and is cleared only by Parse, so it
        /// tells placeholders apart from fleets read from the payload.
        /// </summary>
        public bool IsCreatedByDefault { get; private set; } = true;

        public byte ID => _ID;

        public string FleetName => _fleetName;

        public string FleetCode => _fleetCode;

        public StatisticsSettings Flag { get; } = new StatisticsSettings();


        private byte _ID;
        private string _fleetName = "";
        private byte _fleetType;
        private string _fleetCode = "";
        

        public FleetSettings()
        {
        }

        public FleetSettings(byte ID, string text)
        {
            _ID = ID;
            _fleetName = text;
        }
        
        public FleetSettings(byte[] data)
        {
            Parse(data);
        }
        
        public override string ToString()
        {
            return FleetName;
        }

        public void Parse(byte[] sourceBytes)
        {
            int byteIndex = 0;
            Parse(sourceBytes, ref byteIndex);
        }

        /// <summary>
        /// Reads the size prefix, the ID, a name with a maximum length of 256, and the statistics
        /// flags. Fleet type and code are read only when bytes remain inside the record, which lets
        /// shorter records leave them out. byteIndex is then set to the record end, however much
        /// was consumed.
        /// </summary>
        public void Parse(byte[] data, ref int byteIndex)
        {
            IsCreatedByDefault = false;
            ReadBigEndianMoreFlag(data, ref byteIndex, out int size);
            int endByteIndexOverride = byteIndex;
            ReadBigEndian(data, ref byteIndex, out _ID);
            ReadUTF8NullMaxLengthString(data, ref byteIndex, out _fleetName, 256);
            Flag.Parse(data, ref byteIndex);
            if (byteIndex < endByteIndexOverride + size)
            {
                ReadBigEndian(data, ref byteIndex, out _fleetType);
                ReadUTF8NullMaxLengthString(data, ref byteIndex, out _fleetCode, 2);
            }

            byteIndex = endByteIndexOverride + size;
        }
    }

    public class FleetsSettings : BasePacket, IBinarySerializer
    {
        public delegate void FleetSettingsEvent(FleetsSettings fleetSettings);
        public event FleetSettingsEvent? Changed;
     
        private readonly ConcurrentDictionary<int, FleetSettings> _fleets = new ConcurrentDictionary<int, FleetSettings>();
        private readonly object _fleetUpdateLock = new object();

        public bool TryGet(int fleetId, [NotNullWhen(true)] out FleetSettings? fleetSettings)
        {
            return _fleets.TryGetValue(fleetId, out fleetSettings);
        }

        public FleetSettings this[int fleetID]
        {
            get
            {
                lock (_fleetUpdateLock)
                {
                    // TryGet never creates entries; this indexer does, under the update lock, with
                    // an empty name.
                    if (!_fleets.TryGetValue(fleetID, out var toReturn))
                    {
                        toReturn = new FleetSettings((byte)fleetID, "");
                        _fleets[toReturn.ID] = toReturn;
                    }

                    return toReturn;
                }
            }
        }

        public void SerializeOne(Stream stream)
        {
            throw new NotSupportedException("Cannot SerializeOne " + GetType().Name);
        }

        /// <summary>
        /// Reads stream.Length bytes into a buffer with a single Read call and parses from the
        /// start of the buffer.
        /// </summary>
        public void DeserializeOne(Stream stream)
        {
            byte[] dataBytes = new byte[stream.Length];
            stream.Read(dataBytes, 0, (int)stream.Length);
            int byteIndex = 0;
            Parse(dataBytes, ref byteIndex);
        }

        public void Parse(byte[] data, ref int byteIndex)
        {
            // The count is one byte, so a payload holds at most 255 fleets.
            ReadBigEndian(data, ref byteIndex, out byte totalFleets);

            lock (_fleetUpdateLock)
            {
                // Cleared and refilled under the lock, so the indexer never sees a half-built map;
                // a repeated ID keeps the later record.
                _fleets.Clear();
                for (int fleetIndex = 0; fleetIndex < totalFleets; fleetIndex++)
                {
                    var fleetSetting = new FleetSettings();
                    fleetSetting.Parse(data, ref byteIndex);
                    _fleets[fleetSetting.ID] = fleetSetting;
                }
            }

            // Raised outside the lock once per Parse call, even when the count is 0.
            RaiseChanged();
        }

        public void Parse(byte[] payload)
        {
            int byteIndex = 0;
            Parse(payload, ref byteIndex);
        }

        private void RaiseChanged()
        {
            Changed?.Invoke(this);
        }
    }
}
