/*
 * Holds per-area configuration records keyed by area number and answers yes/no questions about
 * them. Every query returns false when the area has no record, so an unknown area counts as not
 * plottable, not a rank and not roster-prohibited. Records are stored under
 * AreaSetting.AreaNumber, so a later record with the same number replaces the earlier one. The
 * binary form is a two-byte big-endian record count followed by each record's own encoding. Parse
 * reads that form back through a ref byte index, so a caller can carry on reading after this
 * block.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class AreaSettings : IConfigPacket
    {
        private readonly Dictionary<int, AreaSetting> _AreaSetting = new();

        public AreaSettings()
        {
        }

        public AreaSettings(byte[] data)
        {
            Parse(data);
        }

        public bool AreaSettingExists(int areaNumber)
        {
            return _AreaSetting.ContainsKey(areaNumber);
        }

        public bool IsPlottableArea(int areaNumber)
        {
            return TryGetAreaSetting(areaNumber, out AreaSetting? areaSetting) && areaSetting.IsPlottable;
        }

        public bool IsRosterProhibitedArea(int areaNumber)
        {
            return TryGetAreaSetting(areaNumber, out AreaSetting? areaSetting) && areaSetting.IsRosterProhibited;
        }

        /// <summary>
        /// NotNullWhen(true) lets callers use the setting without a null check after a true return.
        /// </summary>
        public bool TryGetAreaSetting(int areaNumber, [NotNullWhen(true)] out AreaSetting? areaSetting)
        {
            return _AreaSetting.TryGetValue(areaNumber, out areaSetting);
        }

        public bool IsRank(short areaNumber)
        {
            return TryGetAreaSetting(areaNumber, out var areaString) && areaString.IsRank;
        }

        public bool IsAutomaticRankPlotEnabled(short areaNumber)
        {
            // Automatic rank plotting counts only when the area is also a rank, so a non-rank
            // record with the flag set still gives false.
            return TryGetAreaSetting(areaNumber, out var areaString) && areaString.IsRank && areaString.EnableAutomaticRankPlot;
        }

        public string AreaRankNumberText(int areaNumber)
        {
            if (TryGetAreaSetting(areaNumber, out var data))
            {
                return $"{data.AreaRankNumberText}";
            }

            return "";
        }

        public void AddAreaSetting(AreaSetting? areaSetting)
        {
            if (areaSetting != null)
            {
                // A null argument is ignored rather than stored.
                _AreaSetting[areaSetting.AreaNumber] = areaSetting;
            }
        }

        public void ToStream(Stream stream)
        {
            int count = _AreaSetting.Count;
            // The count is written high byte first: 300 records become 0x01 then 0x2C.
            stream.WriteByte((byte)(count >> 8));
            stream.WriteByte((byte)count);
            foreach (AreaSetting value in _AreaSetting.Values)
            {
                value.ToStream(stream);
            }
        }

        public byte[] ToByte()
        {
            using MemoryStream stream = new MemoryStream();
            ToStream(stream);
            return stream.ToArray();
        }

        public void Parse(byte[] sourceBytes, ref int byteIndex)
        {
            // Mirrors ToStream by reading the 16-bit count high byte first; byteIndex is advanced
            // past it and then past each record in turn.
            int num = sourceBytes[byteIndex++] << 8;
            num |= sourceBytes[byteIndex++];
            for (int i = 0; i < num; i++)
            {
                AreaSetting areaSetting = new AreaSetting();
                areaSetting.Parse(sourceBytes, ref byteIndex);
                // Because duplicate numbers overwrite, the dictionary can end up with fewer
                // entries than the count that was read.
                AddAreaSetting(areaSetting);
            }
        }

        public void Parse(byte[] sourceBytes)
        {
            int byteIndex = 0;
            Parse(sourceBytes, ref byteIndex);
        }
    }
}
