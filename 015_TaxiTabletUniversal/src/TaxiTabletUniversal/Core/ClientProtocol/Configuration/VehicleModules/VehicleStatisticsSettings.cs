/*
 * Parses the vehicle statistics module of a configuration packet into timing values, a grouping
 * mode and option flags. ModuleParse reads a fixed sequence from the shared buffer and advances
 * byteIndex as it goes: the nested Statistics block, two single-byte times, a refresh-timer byte,
 * a MoreFlags field, then the discard-time and request-interval bytes. The three timer bytes count
 * 15-second steps. Bits 1–2 of the flags give the grouping mode, and the remaining bits become the
 * option flags behind the bool properties.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules
{
    public class VehicleStatisticsSettings : BaseVehicleSetting
    {
        /// <summary>
        /// Bits 1 and 2 have no entry here because they carry the grouping mode and are cleared
        /// before the flags are stored.
        /// </summary>
        [Flags]
        private enum StatsOptionField : ulong
        {
            Undefined = 0,
            DisplayTotalStats = 1 << 0,

            EnableStatsRequest = 1 << 3,
            EnableHotZoneRequest = 1 << 4,
        }

        public int ProspectTime { get; private set; }
  
        public int DataRepeaterLatencyTime { get; private set; }
        
        private int _statsScreenRefreshTimer_s;
        public int StatsScreenRefreshTimer_s
        {
            get => _statsScreenRefreshTimer_s;
            private set => _statsScreenRefreshTimer_s = Math.Min(value, 15 * 255); // caps at 255 * 15s = 3825s = 63.75min
        }

        public StatisticsSettings Statistics { get; } = new StatisticsSettings();

        private StatsOptionField _statsOptionFlags;

        public bool DisplayTotalStats
        {
            // Each flag property reads or toggles a single bit and leaves the other bits
            // untouched.
            get => (_statsOptionFlags & StatsOptionField.DisplayTotalStats) != StatsOptionField.Undefined;
            set
            {
                if (value)
                {
                    _statsOptionFlags |= StatsOptionField.DisplayTotalStats;
                }
                else
                {
                    _statsOptionFlags &= ~StatsOptionField.DisplayTotalStats;
                }
            }
        }

        private int _statsDiscardTime_s;
        public int StatsDiscardTime_s
        {
            get => _statsDiscardTime_s;
            private set => _statsDiscardTime_s = Math.Min(value, 15 * 255); // caps at 255 * 15s = 3825s = 63.75min
        }

        public VehicleStatsGroupingMode StatsGroupingMode { get; set; } = VehicleStatsGroupingMode.DynamicVehicleArea;

        public bool EnabledStatsRequest
        {
            get => (_statsOptionFlags & StatsOptionField.EnableStatsRequest) != StatsOptionField.Undefined;
            set
            {
                if (value)
                {
                    _statsOptionFlags |= StatsOptionField.EnableStatsRequest;
                }
                else
                {
                    _statsOptionFlags &= ~StatsOptionField.EnableStatsRequest;
                }
            }
        }

        public bool EnabledHotZoneRequest
        {
            get => (_statsOptionFlags & StatsOptionField.EnableHotZoneRequest) != StatsOptionField.Undefined;
            set
            {
                if (value)
                {
                    _statsOptionFlags |= StatsOptionField.EnableHotZoneRequest;
                }
                else
                {
                    _statsOptionFlags &= ~StatsOptionField.EnableHotZoneRequest;
                }
            }
        }

        // Stats option
        private int _statsRequestInterval_s = 1 * 60;
        /// <summary>
        /// Holds 60 seconds until a module is parsed, after which it is the packet byte times 15.
        /// </summary>
        public int StatsRequestInterval_s
        {
            get => _statsRequestInterval_s;
            private set =>  _statsRequestInterval_s = value;
        }

        protected override void ModuleParse(byte[] bytes, ref int byteIndex, int moduleSize)
        {
            // The read order must match the packet layout exactly, since every step advances the
            // shared byteIndex.
            Statistics.Parse(bytes, ref byteIndex);
            ProspectTime = Convert.ToInt32(bytes[byteIndex++]);
            DataRepeaterLatencyTime = Convert.ToInt32(bytes[byteIndex++]);
            // A byte of 4 gives 60 seconds; the largest byte, 255, gives 3825, which equals the
            // cap.
            StatsScreenRefreshTimer_s = Convert.ToInt32(bytes[byteIndex++]) * 15;

            var moreFlags = new MoreFlags();
            moreFlags.Parse(bytes, ref byteIndex);

            // Stats grouping mode
            StatsGroupingMode = (VehicleStatsGroupingMode) ((Convert.ToInt32(moreFlags.ToUInt64()) & (6)) >> 1);
            // Masking with ~6 keeps the grouping-mode bits out of the option flags.
            _statsOptionFlags = (StatsOptionField) (moreFlags.ToUInt64() & ~6UL);


            // Read after MoreFlags, so the flags field must be parsed first for this byte to be
            // found at the right offset.
            StatsDiscardTime_s = Convert.ToInt32(bytes[byteIndex++]) * 15;
            StatsRequestInterval_s = Convert.ToInt32(bytes[byteIndex++]) * 15;
            
            

        }
    }
}
