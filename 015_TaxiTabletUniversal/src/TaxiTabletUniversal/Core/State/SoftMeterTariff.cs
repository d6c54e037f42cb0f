/*
 * Decodes and encodes a taximeter tariff carried in protocol packets, and prices distance with it.
 * Parse reads a fixed block: configuration flags, seven 16-bit more-flag values and a tariff
 * number byte. It converts the scaled integers into meters, meters per second, and cents per meter
 * or per second. When it is given a tariff size larger than that block, it hands the remaining
 * bytes to ParseExtendedConfiguration, which reads optional groups in order and ends in
 * ParseTariffSettings. The raw integers are kept in fields, and ToStream and
 * SerializeExtendedConfiguration write those back rather than the converted properties.
 */
using System;
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Core.State
{
    public class SoftMeterTariff : BasePacket
    {
        /// <summary>
        /// Meters per distance unit, indexed by _DistanceUnitIndex; the mile entry is 1609344 /
        /// 1000 = 1609.344 meters.
        /// </summary>
        private readonly decimal[] _DistanceUnitToMeters = new[] { 1000M, 1609344M / 1000M }; // km then miles

        private MoreFlags16 _ConfigurationFlags = new MoreFlags16();
        /// <summary>
        /// Taken from the low five bits of the configuration flags in Parse; a value of 2 or more
        /// falls back to 0, so only these two units are ever used.
        /// </summary>
        private int _DistanceUnitIndex; // 0 is km, 1 is mile
        public enum DistanceUnitType
        {
            km,
            mi
        }
        public int FlagFall { get; private set; }
        public int ExtraRate { get; private set; }
        public int DropInterval { get; private set; }
        /// <summary>
        /// Each raw field keeps the scaled integer as it arrived on the wire next to its converted
        /// property; serialization writes the integer, so parsing then writing reproduces the
        /// original value without decimal rounding.
        /// </summary>
        private int _FlagFallDistance_10000thDistanceUnit;
        public decimal FlagFallDistance { get; private set; }
        private int _SpeedThreshold_10000thDistanceUnitPerHour;
        public decimal SpeedThreshold { get; private set; }
        private int _DistRate1_100thCentsPerDistanceUnit;
        public decimal DistanceRate1 { get; private set; }
        public decimal DistanceRate2 { get; private set; }
        public decimal DistanceRate1Range { get; private set; }
        private int _TimeRate_100thCentsPerMinute;
        public decimal TimeRate { get; private set; }
        private int _WaitingTimeRate_100thCentsPerMinute;
        public decimal WaitingTimeRate { get; private set; }
        private int _JourneyTimeRate_100thCentsPerMinute;
        public decimal JourneyTimeRate { get; private set; }
        private int _DistRate1Range_10000thDistanceUnit;
        private int _DistRate2_100thCentsPerDistanceUnit;

        public int TariffNumber { get; private set; }
        /// <summary>
        /// Zero-padded to two digits, e.g. tariff 5 gives "05".
        /// </summary>
        public string TariffNumberText { get { return TariffNumber.ToString("D2"); } }
        public bool IsTariffNumberPresent => TariffNumber > 0;
        /// <summary>Server id of the tariff; 0 when the message gives none (see JobData.TariffId).</summary>
        public int TariffId { get; private set; }

        public string Description { get; private set; }

        private int _ReturnToBoundaryDistRate_10000thDistanceUnit;
        public decimal ReturnToBoundaryDistanceRate { get; private set; }

        private int _ReturnToBoundaryMinimumDistance_10000thDistanceUnit;
        public decimal ReturnToBoundaryMinimumDistance { get; private set; }

        /// <summary>Bits of the tariff settings flags in the extended configuration.</summary>
        [Flags]
        private enum TariffFlag
        {
            ManualSelectionDisabled = 0x01,
            ManualSelectionScheduleException = 0x02,
            JobConditionsPresent = 0x04,
            AutomaticExtrasPresent = 0x08
        }

        /// <summary>
        /// Is 0 until a settings group is parsed, which means manual selection is allowed and no
        /// conditions or extras are flagged.
        /// </summary>
        private TariffFlag _TariffFlags;
        private int _FlagFallTime_Seconds;
        private int _MultiHireRatio_10000th;

        /// <summary>Seconds of billable time the flag fall covers; 0 means the flag fall is by distance only.</summary>
        public decimal FlagFallTime { get; private set; }
        /// <summary>Share of the meter total each multi-hire drop pays, e.g. 0.5 for half.</summary>
        public decimal MultiHireRatio { get; private set; }
        public bool IsMultiHireAvailable => MultiHireRatio > 0M;
        public bool IsManualSelectionAllowed => (_TariffFlags & TariffFlag.ManualSelectionDisabled) == 0;
        /// <summary>Offered for manual selection even when a tariff schedule does not list it.</summary>
        public bool IsManualSelectionScheduleExceptionPresent => (_TariffFlags & TariffFlag.ManualSelectionScheduleException) != 0;
        /// <summary>The conditions a vehicle must meet to be offered this tariff.</summary>
        public Conditions JobConditions { get; private set; } = new Conditions();
        /// <summary>Ids of the meter extras applied automatically with this tariff.</summary>
        public IReadOnlyCollection<int> AutomaticExtraIds { get; private set; } = Array.Empty<int>();

        /// <summary>Fleet of a numbered tariff; 0 for a tariff carried by a job or the vehicle settings.</summary>
        public int FleetSequenceNumber { get; private set; }
        /// <summary>A numbered tariff is offered from its activation until its expiration; other tariffs always.</summary>
        public DateTime ActivationDateTime_UTC { get; private set; } = DateTime.MinValue;
        public DateTime ExpirationDateTime_UTC { get; private set; } = DateTime.MaxValue;

        public bool IsValid
        {
            // A tariff counts as usable when at least one of these four charges is positive;
            // ExtraRate, DropInterval and the waiting and journey rates are not considered.
            get { return this.FlagFall > 0 || this.DistanceRate1 > 0M || this.DistanceRate2 > 0M || this.TimeRate > 0; }
        }

        public bool IsSoftMeterStartAllowed => IsValid;

        /// <summary>
        /// Prices a distance in meters, giving cents when the per-meter rates derived in Parse are
        /// used. Without a rate 1 range, the whole distance uses DistanceRate1; otherwise the first
        /// DistanceRate1Range meters use rate 1 and the rest use rate 2. Example: a range of 1000,
        /// rate 1 of 0.2, rate 2 of 0.15 and 2500 meters give 1000 × 0.2 + 1500 × 0.15 = 425.
        /// </summary>
        public decimal ComputeDistanceFare(decimal fareDistance)
        {
            if(this.DistanceRate1Range <= 0M)
            {
                return this.DistanceRate1 * fareDistance;
            }
            return Math.Min(fareDistance, this.DistanceRate1Range) * this.DistanceRate1 +
                Math.Max(0M, fareDistance - this.DistanceRate1Range) * this.DistanceRate2;
        }

        #region serialization
        /// <summary>
        /// Writes only the fixed block, since ToStream is called without the extended flag;
        /// Parse(byte[]) reads the same layout back.
        /// </summary>
        public byte[] ToByte()
        {
            using (var outStream = new MemoryStream())
            {
                this.ToStream(outStream);
                return outStream.ToArray();
            }
        }

        public void Parse(byte[] payload)
        {
            int byteIndex = 0;
            // No tariff size is passed, so only the fixed block is read and the extended
            // properties keep their current values.
            this.Parse(payload, ref byteIndex);
        }

        /// <summary>The fixed block alone; the extended block is read separately.</summary>
        public void ParseStandardConfiguration(byte[] bytes, ref int byteIndex) => Parse(bytes, ref byteIndex);

        /// <summary>
        /// tariffSize is the total byte count of the fixed and extended blocks; the default 0, or
        /// any size not larger than the fixed block, skips the extended parse.
        /// </summary>
        public void Parse(byte[] bytes, ref int byteIndex, int tariffSize = 0)
        {
            int originalByteIndex = byteIndex;
            this._ConfigurationFlags = new MoreFlags16();
            this._ConfigurationFlags.Parse(bytes, ref byteIndex);
            int value;
            this.Read16BitBigEndianMoreFlag(bytes, ref byteIndex, out value);
            this.FlagFall = value;
            this.Read16BitBigEndianMoreFlag(bytes, ref byteIndex, out value);
            this.ExtraRate = value;
            this.Read16BitBigEndianMoreFlag(bytes, ref byteIndex, out value);
            this.DropInterval = value;
            this.Read16BitBigEndianMoreFlag(bytes, ref byteIndex, out this._FlagFallDistance_10000thDistanceUnit);
            this.Read16BitBigEndianMoreFlag(bytes, ref byteIndex, out this._SpeedThreshold_10000thDistanceUnitPerHour);
            this.Read16BitBigEndianMoreFlag(bytes, ref byteIndex, out this._DistRate1_100thCentsPerDistanceUnit);
            this.Read16BitBigEndianMoreFlag(bytes, ref byteIndex, out this._TimeRate_100thCentsPerMinute);
            // The tariff number is a single byte, so it ranges from 0 to 255, and 0 counts as no
            // tariff number for IsTariffNumberPresent.
            this.TariffNumber = bytes[byteIndex++];
            this._DistanceUnitIndex = (int)this._ConfigurationFlags.ToUInt32() & 31;
            // Any unit index beyond the table is treated as km, so the lookup below cannot go out
            // of range.
            if(this._DistanceUnitIndex >= this._DistanceUnitToMeters.Length)
            {
                this._DistanceUnitIndex = 0;
            }
            var distanceUnitInMeters = this._DistanceUnitToMeters[this._DistanceUnitIndex];
            // Example in km: a raw flag fall distance of 5000 is 5000 / 10000 × 1000 = 500 meters.
            this.FlagFallDistance = (decimal)this._FlagFallDistance_10000thDistanceUnit / 10000M * distanceUnitInMeters;
            // Gives meters per second: a raw 50000 in km is 5 km/h, and 5 × 1000 / 3600 ≈ 1.39
            // m/s.
            this.SpeedThreshold = (decimal)this._SpeedThreshold_10000thDistanceUnitPerHour / 10000M * (distanceUnitInMeters / 3600M);
            // Gives cents per meter: a raw 20000 in km is 200 cents per km, and 200 / 1000 = 0.2
            // cents per meter.
            this.DistanceRate1 = (decimal)this._DistRate1_100thCentsPerDistanceUnit / 100M / Convert.ToDecimal(distanceUnitInMeters);
            // Gives cents per second: a raw 3000 is 30 cents per minute, and 30 / 60 = 0.5.
            this.TimeRate = (decimal)this._TimeRate_100thCentsPerMinute / 100M / 60M;
            // Bytes left over belong to the extended block; e.g. a tariffSize of 40 with 17 bytes
            // consumed here passes an extended size of 23.
            if(tariffSize > byteIndex - originalByteIndex)
            {
                // we are using new format where tariff size is known and there is more tariff configuration
                this.ParseExtendedConfiguration(bytes, ref byteIndex, tariffSize - byteIndex + originalByteIndex);
            }
        }

        /// <summary>
        /// Reads description, then optionally waiting/journey rates, then optionally the band and
        /// return-to-boundary values, then optionally the tariff settings; each group is read only
        /// while bytes remain within extendedConfigSize, and a group is read whole once begun.
        /// Layout of the block:
        ///   description                  null-terminated text
        ///   waiting time rate            16-bit more-flag, 1/100 cent per minute
        ///   journey time rate            16-bit more-flag, 1/100 cent per minute
        ///   rate 1 range                 16-bit more-flag, 1/10000 distance unit
        ///   distance rate 2              16-bit more-flag, 1/100 cent per distance unit
        ///   return-to-boundary rate      16-bit more-flag, 1/10000 distance unit
        ///   return-to-boundary minimum   16-bit more-flag, 1/10000 distance unit
        ///   tariff settings flags        MoreFlags (TariffFlag)
        ///   tariff id                    big-endian 32-bit
        ///   flag fall time               16-bit more-flag, seconds
        ///   multi-hire ratio             16-bit more-flag, 1/10000 (0: no multi-hire)
        ///   [JobConditionsPresent]       40-bit big-endian standard conditions, then the
        ///                                extended condition ids as null-terminated text
        ///   [AutomaticExtrasPresent]     count byte, then one byte per meter extra id
        /// A numbered tariff (isNumberedTariff, from the numbered tariffs module) always carries all
        /// of the above and then:
        ///   fleet sequence number        byte
        ///   activation, expiration       DateTimeEncoder, four bytes each, UTC
        /// </summary>
        public void ParseExtendedConfiguration(byte[] bytes, ref int byteIndex, int extendedConfigSize, bool isNumberedTariff = false)
        {
            // Each guard compares the current position with the block end, so a group is entered
            // only if at least one byte remains; the group's own fields are then read without
            // further checks. An absent group leaves its properties at their previous values.
            int originalByteIndex = byteIndex;
            NullTerminatedText textPacket = new NullTerminatedText();
            textPacket.Parse(bytes, ref byteIndex);
            this.Description = textPacket.ToString();
            if(byteIndex < originalByteIndex + extendedConfigSize)
            {
                this.Read16BitBigEndianMoreFlag(bytes, ref byteIndex, out this._WaitingTimeRate_100thCentsPerMinute);
                this.Read16BitBigEndianMoreFlag(bytes, ref byteIndex, out this._JourneyTimeRate_100thCentsPerMinute);
                this.WaitingTimeRate = (decimal)this._WaitingTimeRate_100thCentsPerMinute / 100M / 60M;
                this.JourneyTimeRate = (decimal)this._JourneyTimeRate_100thCentsPerMinute / 100M / 60M;
                if(byteIndex < originalByteIndex + extendedConfigSize)
                {
                    this.Read16BitBigEndianMoreFlag(bytes, ref byteIndex, out this._DistRate1Range_10000thDistanceUnit);
                    this.Read16BitBigEndianMoreFlag(bytes, ref byteIndex, out this._DistRate2_100thCentsPerDistanceUnit);
                    this.Read16BitBigEndianMoreFlag(bytes, ref byteIndex, out this._ReturnToBoundaryDistRate_10000thDistanceUnit);
                    this.Read16BitBigEndianMoreFlag(bytes, ref byteIndex, out this._ReturnToBoundaryMinimumDistance_10000thDistanceUnit);
                    // Uses the distance unit set by the fixed-block Parse; on an instance never
                    // parsed that way the index is 0, so km.
                    var distanceUnitInMeters = this._DistanceUnitToMeters[this._DistanceUnitIndex];
                    this.DistanceRate1Range = (decimal)this._DistRate1Range_10000thDistanceUnit / 10000M * distanceUnitInMeters;
                    this.DistanceRate2 = (decimal)this._DistRate2_100thCentsPerDistanceUnit / 100M / Convert.ToDecimal(distanceUnitInMeters);
                    this.ReturnToBoundaryDistanceRate = (decimal)this._ReturnToBoundaryDistRate_10000thDistanceUnit / 10000M * distanceUnitInMeters;
                    this.ReturnToBoundaryMinimumDistance = (decimal)this._ReturnToBoundaryMinimumDistance_10000thDistanceUnit / 10000M * distanceUnitInMeters;
                    if(byteIndex < originalByteIndex + extendedConfigSize)
                    {
                        this.ParseTariffSettings(bytes, ref byteIndex);
                        // The numbered-tariff fields follow the settings group and are read only
                        // when that group is present.
                        if(isNumberedTariff)
                        {
                            this.FleetSequenceNumber = bytes[byteIndex++];
                            // Both dates are marked UTC without any conversion, so the decoded
                            // values are taken to be UTC already.
                            this.ActivationDateTime_UTC = DateTime.SpecifyKind(DateTimeEncoder.Decompress(bytes, ref byteIndex), DateTimeKind.Utc);
                            this.ExpirationDateTime_UTC = DateTime.SpecifyKind(DateTimeEncoder.Decompress(bytes, ref byteIndex), DateTimeKind.Utc);
                        }
                    }
                }
            }
        }

        private void ParseTariffSettings(byte[] bytes, ref int byteIndex)
        {
            var flags = new MoreFlags();
            flags.Parse(bytes, ref byteIndex);
            // TariffFlag bits not defined in the enum are kept in the value but are tested by
            // nothing here.
            this._TariffFlags = (TariffFlag)flags.ToUInt32();
            this.ReadBigEndian(bytes, ref byteIndex, out int tariffId);
            this.TariffId = tariffId;
            this.Read16BitBigEndianMoreFlag(bytes, ref byteIndex, out this._FlagFallTime_Seconds);
            this.Read16BitBigEndianMoreFlag(bytes, ref byteIndex, out this._MultiHireRatio_10000th);
            this.FlagFallTime = this._FlagFallTime_Seconds;
            // A raw ratio of 5000 gives 5000 / 10000 = 0.5, and a raw 0 leaves
            // IsMultiHireAvailable false.
            this.MultiHireRatio = (decimal)this._MultiHireRatio_10000th / 10000M;
            if((this._TariffFlags & TariffFlag.JobConditionsPresent) != 0)
            {
                ulong standardConditions = 0;
                // Reads five bytes with shifts 32, 24, 16, 8 and 0, assembling a 40-bit big-endian
                // value; e.g. bytes 00 00 00 01 02 give 0x102.
                for(int shift = 4 * 8; shift >= 0; shift -= 8)
                {
                    standardConditions |= (ulong)bytes[byteIndex++] << shift;
                }
                var extendedConditions = new NullTerminatedText();
                extendedConditions.Parse(bytes, ref byteIndex);
                // JobConditions is replaced only when the flag is set; otherwise the earlier or
                // default Conditions remains.
                this.JobConditions = new Conditions(standardConditions, extendedConditions.Text);
            }
            if((this._TariffFlags & TariffFlag.AutomaticExtrasPresent) != 0)
            {
                // The first byte is the count, so a list holds at most 255 ids, each from 0 to
                // 255; a count of 0 yields an empty array.
                var extraIds = new int[bytes[byteIndex++]];
                for(int i = 0; i < extraIds.Length; i++)
                {
                    extraIds[i] = bytes[byteIndex++];
                }
                this.AutomaticExtraIds = extraIds;
            }
        }

        /// <summary>
        /// Writes the raw integers and flags in the same order Parse reads them; with
        /// includesExtendedConfiguration, the extended block follows directly with no size prefix.
        /// </summary>
        public void ToStream(Stream stream, bool includesExtendedConfiguration = false)
        {
            this._ConfigurationFlags.ToStream(stream);
            this.Write16BitBigEndianMoreFlag(stream, this.FlagFall);
            this.Write16BitBigEndianMoreFlag(stream, this.ExtraRate);
            this.Write16BitBigEndianMoreFlag(stream, this.DropInterval);
            this.Write16BitBigEndianMoreFlag(stream, this._FlagFallDistance_10000thDistanceUnit);
            this.Write16BitBigEndianMoreFlag(stream, this._SpeedThreshold_10000thDistanceUnitPerHour);
            this.Write16BitBigEndianMoreFlag(stream, this._DistRate1_100thCentsPerDistanceUnit);
            this.Write16BitBigEndianMoreFlag(stream, this._TimeRate_100thCentsPerMinute);
            stream.WriteByte((byte)this.TariffNumber);
            if(includesExtendedConfiguration)
            {
                this.SerializeExtendedConfiguration(stream);
            }
        }

        /// <summary>
        /// Always writes every group through the multi-hire ratio, plus the conditions and extras
        /// its flags call for, so the result parses back whole. No fleet number or dates are
        /// written, so it matches a parse with isNumberedTariff false.
        /// </summary>
        public void SerializeExtendedConfiguration(Stream stream, bool includeSize = false)
        {
            // Buffered in memory so the byte count is known before the optional size prefix is
            // written.
            using (var memStream = new MemoryStream())
            {
                NullTerminatedText textPacket = new NullTerminatedText(this.Description);
                textPacket.ToStream(memStream);
                this.Write16BitBigEndianMoreFlag(memStream, this._WaitingTimeRate_100thCentsPerMinute);
                this.Write16BitBigEndianMoreFlag(memStream, this._JourneyTimeRate_100thCentsPerMinute);
                this.Write16BitBigEndianMoreFlag(memStream, this._DistRate1Range_10000thDistanceUnit);
                this.Write16BitBigEndianMoreFlag(memStream, this._DistRate2_100thCentsPerDistanceUnit);
                this.Write16BitBigEndianMoreFlag(memStream, this._ReturnToBoundaryDistRate_10000thDistanceUnit);
                this.Write16BitBigEndianMoreFlag(memStream, this._ReturnToBoundaryMinimumDistance_10000thDistanceUnit);
                new MoreFlags((uint)this._TariffFlags).ToStream(memStream);
                this.WriteBigEndian(memStream, this.TariffId);
                this.Write16BitBigEndianMoreFlag(memStream, this._FlagFallTime_Seconds);
                this.Write16BitBigEndianMoreFlag(memStream, this._MultiHireRatio_10000th);
                if((this._TariffFlags & TariffFlag.JobConditionsPresent) != 0)
                {
                    // Mirrors the parse loop: the low 40 bits of StandardConditions, most
                    // significant byte first.
                    for(int shift = 4 * 8; shift >= 0; shift -= 8)
                    {
                        memStream.WriteByte((byte)(this.JobConditions.StandardConditions >> shift));
                    }
                    new NullTerminatedText(this.JobConditions.ExtendedConditionsString).ToStream(memStream);
                }
                if((this._TariffFlags & TariffFlag.AutomaticExtrasPresent) != 0)
                {
                    // The count and each id are cast to one byte, matching the one-byte reads in
                    // ParseTariffSettings.
                    memStream.WriteByte((byte)this.AutomaticExtraIds.Count);
                    foreach(var extraId in this.AutomaticExtraIds)
                    {
                        memStream.WriteByte((byte)extraId);
                    }
                }
                var bytes = memStream.ToArray();
                if(includeSize)
                {
                    // The size prefix is two bytes, big-endian, and counts only the extended
                    // block, not itself.
                    this.WriteBigEndian(stream, (ushort)bytes.Length);
                }
                stream.Write(bytes, 0, bytes.Length);
            }
        }
        #endregion
    }
}
