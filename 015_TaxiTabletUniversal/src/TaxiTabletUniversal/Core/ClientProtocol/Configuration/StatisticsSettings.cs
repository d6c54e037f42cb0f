/*
 * Decodes a set of statistics column flags and works out which columns are enabled and in what
 * position. Each set bit of StatisticsColumnFlag stands for one column, ordered from the lowest
 * bit upward, so a column's index is its rank among the set bits. The TryGet…Index helpers use
 * that ranking to locate one statistic. ToStringArray walks the same order to build at most six
 * column headings, using localised labels and a prospect-interval heading for the conditional
 * prospects column.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using TaxiTabletUniversal.Core.Regionalization;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    /// <summary>
    /// Statistics passed in Fleet Vehicle Configuration Data Module
    /// </summary>
    public class StatisticsSettings : Payload.BasePacket
    {
        /// <summary>
        /// Each member is a single bit, twenty in all (bits 0 to 19), so a combined value selects
        /// several columns.
        /// </summary>
        [Flags]
        public enum Flag
        {
            PlottedVehicles                 = 0b_00_0000_0000_0000_0000_0001,
            VacantVehicles                  = 0b_00_0000_0000_0000_0000_0010,
            BusyVehicles                    = 0b_00_0000_0000_0000_0000_0100,
            StandardJobsHolding             = 0b_00_0000_0000_0000_0000_1000,
            ConditionalJobsHolding          = 0b_00_0000_0000_0000_0001_0000,
            TotalJobsHolding                = 0b_00_0000_0000_0000_0010_0000,
            BookingsLastHour                = 0b_00_0000_0000_0000_0100_0000,
            StandardProspects               = 0b_00_0000_0000_0000_1000_0000,
            ConditionalProspects            = 0b_00_0000_0000_0001_0000_0000,
            TotalProspects                  = 0b_00_0000_0000_0010_0000_0000,
            BookingsLastWeek                = 0b_00_0000_0000_0100_0000_0000,
            AvgBookingDistanceNextHour      = 0b_00_0000_0000_1000_0000_0000,
            StreetHailsLastHour             = 0b_00_0000_0001_0000_0000_0000,
            GPSAvailableVehicles            = 0b_00_0000_0010_0000_0000_0000,
            PlotOnApproachVehicles          = 0b_00_0000_0100_0000_0000_0000,
            WideOnApproachVehicles          = 0b_00_0000_1000_0000_0000_0000,
            DispatchesLastHour              = 0b_00_0001_0000_0000_0000_0000,
            TotalSoonToClearPlotted         = 0b_00_0010_0000_0000_0000_0000,
            TotalUnrestrictedForwardPlot    = 0b_00_0100_0000_0000_0000_0000,
            PlottedOnShiftCars              = 0b_00_1000_0000_0000_0000_0000,
        }
        public Flag StatisticsColumnFlag { get; set; }

        public bool AnyInUse => StatisticsColumnFlag !=0;

        /// <summary>
        /// Returns the flag's position in the list from GetFlags, or -1 and false when the flag is
        /// not set. Example: with PlottedVehicles, BusyVehicles and StandardProspects set,
        /// StandardProspects has index 2.
        /// </summary>
        private bool GetFlagIndex(Flag flag, out int index)
        {
            
            if (IsInUse(flag))
            {
                var allFlags = GetFlags()
                    .Select((v, i) => new { v, i });

                index = allFlags
                    .Where(x => x.v == flag) // find all indexes of the desires flag since multiple may be supplied
                    .Select(x => x.i)
                    .FirstOrDefault();
            }
            else
                index = -1;

            return index >= 0;
        }
        
        public bool TryGetStandardProspectsIndex(out int index)
        {
            return GetFlagIndex(Flag.StandardProspects, out index);
        }

        public bool TryGetConditionalProspectsIndex(out int index)
        {
            return GetFlagIndex(Flag.ConditionalProspects, out index);
        }

        public bool TryGetTotalProspectsIndex(out int index)
        {
            return GetFlagIndex(Flag.TotalProspects, out index);
        }

        public bool TryGetConditionalJobsHoldingIndex(out int index)
        {
            return GetFlagIndex(Flag.ConditionalJobsHolding, out index);
        }

        /// <summary>
        /// Walks bits 0 to 30, lowest first, and adds each set bit as a single Flag; bit 31 is
        /// never examined. Example: 0b101 gives PlottedVehicles and then BusyVehicles.
        /// </summary>
        public List<Flag> GetFlags()
        {
            var output = new List<Flag>();
            int statisticsColumnFlags = (int)StatisticsColumnFlag;
            for (int i = 0; i < 31; i++)
            {
                int deNumeratedFlag = Convert.ToInt32(Math.Pow(2, i));
                if ((deNumeratedFlag & statisticsColumnFlags) != 0)
                {
                    output.Add((Flag)deNumeratedFlag);
                }
            }
            return output;
        }

        public string[] ToStringArray(int fleetSequenceNumber)
        {
            
            // There are always six headings: set bits after the sixth are ignored, and unused
            // slots are padded with empty strings.
            string[] abbrev = new string[6];
            int stationStatisticsColumnFlags = (int)this.StatisticsColumnFlag;
            // The conditional prospects position comes from the fleet's own settings object
            // fetched here, and it is compared with this instance's running column position.
            var settings = AppState.ConfigModules.GetFleetStatisticSettings(fleetSequenceNumber);

            int columnIndex = 0;
            for (int i = 0; i < 31 && columnIndex < 6; i++)
            {
                int deNumeratedFlag = Convert.ToInt32(Math.Pow(2, i));
                if ((deNumeratedFlag & stationStatisticsColumnFlags) != 0)
                {
                    if (settings.TryGetConditionalProspectsIndex(out var conditionalProspectsIndex) && conditionalProspectsIndex == columnIndex)
                    {
                        int interval = AppState.Vehicle.GetProspectInterval(fleetSequenceNumber);
                        // The interval heading is used only when the interval is positive and the
                        // language is not LanguageDK; otherwise the heading falls back to the
                        // flag-name lookup.
                        if (interval > 0 && AppState.Language is not LanguageDK)
                        {
                            abbrev[columnIndex] = string.Format(AppState.Language.Prospects, interval);
                        }
                        else
                        {
                            // The flag's enum name, such as "ConditionalProspects", is the key for
                            // the localised label.
                            abbrev[columnIndex] = Language.CamelStringLookup(((Flag)deNumeratedFlag).ToString());
                        }
                    }
                    else
                    {
                        abbrev[columnIndex] = Language.CamelStringLookup(((Flag)deNumeratedFlag).ToString());
                    }
                    columnIndex++;
                }
            }
            // Pad Out 
            for(int i = columnIndex; i < 6; i++)
            {
                abbrev[i] = "";
            }
            return abbrev;
        }

        /// <summary>
        /// Parse supplied payload
        /// </summary>
        /// <param name="payload"></param>
        public void Parse(byte[] payload)
        {
            int byteIndex = 0;
            Parse(payload, ref byteIndex);            
        }

        public void Parse(byte[] payload, ref int byteIndex)
        {
            // The flags use the BasePacket more-flag encoding, and byteIndex is moved past them.
            ReadBigEndianMoreFlag(payload, ref byteIndex, out int flags);
            StatisticsColumnFlag = (Flag)flags;
        }

        /// <summary>
        /// Tests a bit position: IsInUse(7) is true when StandardProspects is set.
        /// </summary>
        public bool IsInUse(int index)
        {
            return ((int)this.StatisticsColumnFlag & (1 << index)) != 0;
        }
        public bool IsInUse(Flag flag)
        {
            // For a combined flag, every one of its bits must be set.
            return (this.StatisticsColumnFlag & flag)== flag;
        }
    }
}
