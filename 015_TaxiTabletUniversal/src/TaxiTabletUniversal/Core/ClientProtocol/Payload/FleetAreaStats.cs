/*
 * Holds per-area statistics for one fleet, keyed by area number, and reads or writes them as a
 * fleet header followed by each area's own record. The header is the sequence byte, a two-byte
 * big-endian count and, only when the constructor was told a prospect is present, a
 * prospect-interval byte. The same flag is passed to every AreaStats created during Parse, so
 * reader and writer must agree on it.
 */
using TaxiTabletUniversal.Core;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class FleetAreaStats
    {
        /// <summary>
        /// Adding stats for an area number that is already present replaces the earlier entry, so
        /// the count written by ToStream is the number of distinct areas.
        /// </summary>
        public ConcurrentDictionary<Int32, AreaStats> AreaStatsCollection { get;} = new ConcurrentDictionary<Int32, AreaStats>();
        public Byte FleetSequenceNumber { get; set; }
        public Byte ProspectInterval { get; private set; }

        private readonly Boolean _ProspectPresent;
        /// <summary>
        /// Header length in bytes: 3 for sequence and count, raised to 4 by either constructor when
        /// the prospect byte is present.
        /// </summary>
        public readonly Int32 SIZE_BYTES_FLEETHEADER = 3;

        public FleetAreaStats(Boolean prospectPresent)
        {
            _ProspectPresent = prospectPresent;

            if (_ProspectPresent)
            {
                SIZE_BYTES_FLEETHEADER++;
            }
        }

        public FleetAreaStats(Byte fleetSequenceNumber, Byte prospectInterval, ICollection<AreaStats> areaStatsCollection)
        {
            _ProspectPresent = true;
            SIZE_BYTES_FLEETHEADER++;

            FleetSequenceNumber = fleetSequenceNumber;
            ProspectInterval = prospectInterval;
            AddAreaStats(areaStatsCollection);
        }

        public void AddAreaStats(AreaStats areaStats)
        {
            AreaStatsCollection[areaStats.AreaNumber] = areaStats;
        }

        public void AddAreaStats(ICollection<AreaStats> areaStatsCollection)
        {
            foreach(var stats in areaStatsCollection)
            {
                AreaStatsCollection[stats.AreaNumber] = stats;
            }
        }

        public Boolean TryGetValue(int areaNumber, [NotNullWhen(true)] out AreaStats? areaStats)
        {
            return AreaStatsCollection.TryGetValue(areaNumber, out areaStats);
        }

        public void ToStream(Stream stream)
        {
            // FleetNumber 
            stream.WriteByte(FleetSequenceNumber);

            // Number of stats on the queue for this car, Big Endian.
            stream.WriteByte((byte)(AreaStatsCollection.Count >> 8));
            stream.WriteByte((byte)AreaStatsCollection.Count);

            if (_ProspectPresent)
            {
                stream.WriteByte(ProspectInterval);
            }

            // ConcurrentDictionary does not guarantee enumeration order, so areas may not be
            // written in the order they were added.
            foreach (var areaStats in AreaStatsCollection.Values)
            {
                areaStats.ToStream(stream);
            }
        }

        /// <summary>
        /// Any exception while writing yields an empty array rather than a partial one.
        /// </summary>
        public byte[] ToBytes()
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

        public void Parse(byte[] sourceBytes, ref int byteIndex)
        {
            try
            {
                // Example with prospect present: bytes 05 00 02 0A give sequence 5, two area
                // records and interval 10.
                FleetSequenceNumber = sourceBytes[byteIndex++];

                int totalStats = sourceBytes[byteIndex++] << 8;
                totalStats |= sourceBytes[byteIndex++];

                if (_ProspectPresent)
                {
                    ProspectInterval = sourceBytes[byteIndex++];
                }

                for (int i = 0; i < totalStats; i++)
                {
                    AreaStats areaStats = new AreaStats((int)FleetSequenceNumber, _ProspectPresent);
                    areaStats.Parse(sourceBytes, ref byteIndex);

                    AddAreaStats(areaStats);
                }
            }
            catch (Exception e)
            {
                // A short or malformed buffer is logged and swallowed; entries read before the
                // failure stay in the collection, and byteIndex is left wherever reading stopped.
                Logger.LogException("FleetAreaStats", "Invalid Parsing of FleetAreaStats", e);
            }
        }
    }
}
