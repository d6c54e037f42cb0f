/*
 * Parses statistics grouping areas into Areas, keyed by area number, where each entry lists the
 * group area numbers linked to that area. The layout is a big-endian short count, then for each
 * entry a short byte length followed by the area number and as many shorts as fit in that length.
 * TryGetArea looks up an entry by its area number.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class StatsGroupingAreas : ByteConverter, IConfigPacket
    {
        public Dictionary<short, StatsGroupingArea?> Areas { get; } = new Dictionary<short, StatsGroupingArea?>();

        public StatsGroupingAreas()
        {
        }
        /// <summary>
        /// Overload for Spoon sent Binary Data Format
        /// </summary>
        /// <param name="data"></param>
        public StatsGroupingAreas(byte[] data)
        {
            Parse(data);
        }

        public bool TryGetArea(short areaNumber, [NotNullWhen(true)] out StatsGroupingArea? statsGroupingArea)
        {
            if (Areas != null)
            {
                return Areas.TryGetValue(areaNumber, out statsGroupingArea);
            }
            statsGroupingArea = null;
            return false;
        }
        public void Parse(byte[] bytes)
        {
            int byteIndex = 0;
            Parse(bytes, ref byteIndex);
        }

        public void Parse(byte[] data, ref int byteIndex)
        {
            // Clearing first means a reparse replaces the earlier contents; an area number
            // repeated later in the data overwrites the earlier entry.
            Areas.Clear();

            short stationCount;
            ReadBigEndian(data, ref byteIndex, out stationCount);
            for (int i = 0; i < stationCount; i++)
            {
                short lengthOfThisLine;
                ReadBigEndian(data, ref byteIndex, out lengthOfThisLine);

                // The length counts the bytes after the length field, including the area number.
                // Example: a length of 6 holds the area number plus two group area shorts.
                var thisAreaEndIndex = byteIndex + lengthOfThisLine;
                short areaNumber;
                ReadBigEndian(data, ref byteIndex, out areaNumber);
                List<short> readBigEndianList = [];
                // Group areas are read until byteIndex reaches the end of this entry, so an entry
                // with a length of 2 gives an empty GroupAreas array.
                while (byteIndex < thisAreaEndIndex)
                {
                    short groupAreaTotal;
                    ReadBigEndian(data, ref byteIndex, out groupAreaTotal);
                    readBigEndianList.Add(groupAreaTotal);
                }

                Areas[areaNumber]= new StatsGroupingArea(areaNumber, [.. readBigEndianList]);
            }
        }


        public class StatsGroupingArea
        {
            public short AreaNumber { get; private set; }
            public short[] GroupAreas { get; private set; }

            public StatsGroupingArea(short areaNumber, short[] groupAreas)
            {
                this.AreaNumber = areaNumber;
                this.GroupAreas = groupAreas;
            }
        }
    }
}
