/*
 * Holds per-fleet area statistics keyed by fleet sequence number, decoded from a byte payload and
 * re-encodable to a stream. Parse may first read a flags byte, then reads a count byte and that
 * many FleetAreaStats records. When the extended-info flag is set, a null-terminated JSON text
 * follows, and its deserialized entries replace or add records with the same fleet sequence
 * number. The flags decide how each record is parsed and whether the JSON follows, so _Flags is
 * set before the record loop. ToStream writes the count, each record and then the JSON text.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class GPSMultiStatisticsResponse : BasePacket
    {
        // not present for GpsStatsResponse
        public const int SIZE_BYTES_MULTISTATS_HEADER = 1; 
        /// <summary>
        /// Set from the optional leading byte in Parse; zero when that byte is absent, which makes
        /// all three flag properties false.
        /// </summary>
        private byte _Flags;
        private string _ExtendedStatsJson;

        /// <summary>
        /// Bit values within _Flags: 1, 2 and 4.
        /// </summary>
        public enum FlagFields
        {
            ProspectsPresent = 1 << 0,
            HotZones = 1 << 1,
            ExtendedStatsInfoPresent = 1 << 2
        }

        public GPSMultiStatisticsResponse()
        {

        }

        public bool HasAdvancedProspects
        {
            get
            {
                return Convert.ToBoolean(_Flags & (byte)FlagFields.ProspectsPresent);
            }
        }

        public bool IsHotZones
        {
            // not present for GpsStatsResponse
            get
            {
                return Convert.ToBoolean(_Flags & (byte)FlagFields.HotZones);
            }            
        }
        
        public bool IsExtendedStatsInfoPresent
        {
            // not present for GpsStatsResponse
            get
            {
                return Convert.ToBoolean(_Flags & (byte)FlagFields.ExtendedStatsInfoPresent);
            }
        }

        /// <summary>
        /// Keyed by FleetSequenceNumber, so a later record with the same number replaces an earlier
        /// one rather than adding a second.
        /// </summary>
        public Dictionary<byte, FleetAreaStats> FleetAreaStatsCollection { get; } = new Dictionary<byte, FleetAreaStats>();

        public void ToStream(Stream stream)
        {
            // Written as a single byte, so with 256 entries the cast gives 0.
            byte count = (byte)FleetAreaStatsCollection.Values.Count;
            Dictionary<byte, FleetAreaStats>.ValueCollection ValueColl = FleetAreaStatsCollection.Values;

            stream.WriteByte(count);
            foreach (FleetAreaStats FleetAreaStats in ValueColl)
            {
                FleetAreaStats.ToStream(stream);
            }

            // only used in the GpsStatisticsMessage
            var extendedStatsJson = new NullTerminatedText(_ExtendedStatsJson);
            extendedStatsJson.ToStream(stream);
        }

        /// <summary>
        /// Any exception thrown while writing is caught and becomes an empty array, so callers get
        /// zero bytes instead of an exception.
        /// </summary>
        public byte[] ToByte()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                try
                {
                    ToStream(stream);
                    return stream.ToArray();
                }
                catch (Exception)
                {

                    return Array.Empty<byte>();
                }
            }
        }

        public void Parse(byte[] sourceBytes)
        {
            Parse(sourceBytes, false);
        }

        /// <summary>
        /// isStats_Ex selects the layout with a leading flags byte. Parse(byte[]) passes false, so
        /// that form treats the first byte as the fleet count. Example: bytes 05 02 with isStats_Ex
        /// true give flags 5 (prospects and extended info) and two fleet records.
        /// </summary>
        public void Parse(byte[] sourceBytes, bool isStats_Ex)
        {
            int NumberOfFleets;
            int i;
            int ByteNumber = 0;

            // not present for GpsStatsResponse
            if (isStats_Ex)
            {
                _Flags = sourceBytes[ByteNumber++];
            }
            else
            {
                _Flags = 0;
            }

            // Captured before the loop so every record is built with the same prospects mode,
            // taken from bit 0 of the flags.
            bool EightModeHotZone = HasAdvancedProspects;

            //Get the number of fleets
            NumberOfFleets = sourceBytes[ByteNumber++];
            // Cleared so that a reused instance holds only the fleets from this payload.
            FleetAreaStatsCollection.Clear();
            for (i = 0; i < NumberOfFleets; i++)
            {
                FleetAreaStats FleetAreaStats = new FleetAreaStats(EightModeHotZone);

                FleetAreaStats.Parse(sourceBytes, ref ByteNumber);

                FleetAreaStatsCollection[FleetAreaStats.FleetSequenceNumber] = FleetAreaStats;
            }

            // Parse Extended/Json flags across cable.
            if (IsExtendedStatsInfoPresent)
            {
                var extendedStats = new NullTerminatedText();
                extendedStats.Parse(sourceBytes, ref ByteNumber);
                _ExtendedStatsJson = extendedStats.ToString();

                // If deserialization fails with an exception, the exception is logged and the
                // binary-parsed records are kept. A failure without an exception is passed over
                // silently.
                if(JsonSerializer.TryDeserialize(_ExtendedStatsJson, out List<FleetStatsInfo> fleetAreaStats, out var exception))
                {
                    // Overwrites the fleet area stats that were just parsed
                    foreach(var fleetStatsInfo in fleetAreaStats)
                    {
                        FleetAreaStatsCollection[fleetStatsInfo.FleetSequenceNumber] = new FleetAreaStats(fleetStatsInfo.FleetSequenceNumber, fleetStatsInfo.ProspectInterval, fleetStatsInfo.ConvertAreaStats(IsExtendedStatsInfoPresent)); 
                    }                  
                }
                else if(exception != null)
                {
                    Logger.LogException("GpsMultiStatistcs", "Error on parsing GPS multi statistics response", exception);
                }
            }
        }
    }
}
