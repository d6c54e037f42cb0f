/*
 * Holds one area's statistics packet and converts it to and from bytes: an area number, six
 * statistic columns, a list of plotted cars, and lists of conditional prospect and job-holding
 * counts. The constructors fix whether prospect data follows the cars on the wire. Parse and
 * ToStream both branch on that same flag, so a reader must be built with the flag the writer used.
 * Plotted cars are labelled from the vehicle's lookup as they are set. Conditional counts that
 * this vehicle's conditions satisfy can be written over configured columns of AreaStatistics, and
 * the creation time feeds IsStale.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Text;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Entities;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class AreaStats
    {
        /// <summary>
        /// Marker values a statistic column can carry instead of a plain count;
        /// StatisticsIntToString turns them into display text and IsSpecialType keeps them out of
        /// conditional sums.
        /// </summary>
        public enum StatsSpecialType
        {
            Over250 = 251,
            x = 252,
            NA = 254
        }

        private const int STATS_LENGTH = 6;
        /// <summary>
        /// Byte size of the fixed part ToStream writes: two bytes of area number, six statistic
        /// bytes and one car-count byte.
        /// </summary>
        private const int SIZE_BYTES_AREASTATS_HEADER = 9;

        private readonly int _FleetSequenceNumber;
        /// <summary>
        /// Decides whether a prospect block follows the cars in ToStream and Parse; the first
        /// constructor takes it as given, the second sets it when any conditional prospect is
        /// supplied.
        /// </summary>
        private readonly bool _ProspectPresent = false;
        /// <summary>
        /// Only the second constructor sets this, and OverrideColumnsWithConditionalStats changes
        /// nothing while it is false.
        /// </summary>
        private readonly bool  _IsExtendedStatsInfoPresent;
        /// <summary>
        /// MinValue means not yet stamped, which IsStale treats as not stale; both constructors and
        /// Parse stamp the current UTC time.
        /// </summary>
        private DateTime _CreatedDateTime_UTC = DateTime.MinValue;

        public int AreaNumber { get; set; }
        /// <summary>
        /// Always six entries; AddAreaStats and Parse write into this same array rather than
        /// replacing it.
        /// </summary>
        public int[] AreaStatistics { get; } = new int[STATS_LENGTH];
        public ImmutableList<PlottedCar> PlottedCars { get; private set; } = ImmutableList.Create<PlottedCar>();
        public ImmutableList<ConditionalStatistic> ConditionalProspects { get; private set; } = ImmutableList.Create<ConditionalStatistic>();
        public ImmutableList<ConditionalStatistic> ConditionalJobsHolding { get; private set; } = ImmutableList.Create<ConditionalStatistic>();
        /// <summary>
        /// True only for 251, 252 or 254; any other value, including 253, counts as an ordinary
        /// number.
        /// </summary>
        public static bool IsSpecialType(int count)
        {
            return count == (int)StatsSpecialType.Over250 || count == (int)StatsSpecialType.x || count == (int)StatsSpecialType.NA;
        }
        /// <summary>
        /// Example: 251 gives 250+, 252 gives x, 254 gives NA and 17 gives 17.
        /// </summary>
        public static string StatisticsIntToString(int value)
        {
            switch (value)
            {
                case (int)StatsSpecialType.Over250:
                    return "250+";
                case (int)StatsSpecialType.x:
                    return "x";
                case (int)StatsSpecialType.NA:
                    return "NA";
                default:
                    return value.ToString();
            }
        }


        public int NumberOfConditionalProspectsForThisVehicle
        {
            get
            {
               // Sums the counts of entries that have at least one condition, whose conditions
               // this vehicle meets, and whose count is not a marker value; entries of 2 and 4
               // where only the first is met give 2, and an entry with no conditions is never
               // counted.
               return ConditionalProspects.Where(x => x.JobConditions.HasAnyConditions &&
                AppState.Vehicle.MeetsConditions(x.JobConditions) &&
                !IsSpecialType(x.Count) ).Sum(x => x.Count);
            }
        }
        public int NumberOfConditionalJobsHoldingForThisVehicle
        {
            get
            {
                // Same filter and sum as the prospects property, applied to the job-holding list.
                return ConditionalJobsHolding.Where(x => x.JobConditions.HasAnyConditions &&
                AppState.Vehicle.MeetsConditions(x.JobConditions) &&
                !IsSpecialType(x.Count)).Sum(x => x.Count);
            }
        }

        /// <summary>
        /// Labels each car in place by its one-based position: a number from the vehicle's lookup
        /// wins, the vehicle's own ID becomes Me, otherwise an existing label stays and a blank one
        /// becomes # plus the position, so a third car with no lookup entry and no label becomes
        /// #3.
        /// </summary>
        private void SetPlottedCars(IList<PlottedCar> plottedCars)
        {
            var carNum = 1;
            foreach (var car in plottedCars)
            {
                if (AppState.Vehicle.TryGetCarNumber(car.VehicleID, out var entry))
                {
                    car.CarNumber = entry;
                }
                else if (car.VehicleID == AppState.Vehicle.VehicleID)
                {
                    car.CarNumber = "Me";
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(car.CarNumber))
                    {
                        car.CarNumber = "#" + carNum;
                    }
                }
                // Advances for every car, labelled or not, so a # label always matches the car's
                // position in the list.
                carNum++;
            }
            // Replaces PlottedCars with a new immutable list of the labelled cars.
            PlottedCars = ImmutableList.Create<PlottedCar>(plottedCars.ToArray());
        }

        /// <summary>
        /// Appends placeholder cars with VehicleID -1 until the list holds plotPosition - 1
        /// entries; two cars and plotPosition 5 add #3 and #4, while a list already that long is
        /// left as it is.
        /// </summary>
        public void PadPlottedCars(int plotPosition)
        {
            var list = new System.Collections.Generic.List<PlottedCar>(PlottedCars);

            while (list.Count < plotPosition - 1)
            {
                list.Add(new PlottedCar()
                {
                    CarNumber = "#" + (list.Count + 1),
                    VehicleID = -1
                });
            }

            PlottedCars = ImmutableList.Create<PlottedCar>(list.ToArray());
        }

        /// <summary>
        /// Used before Parse; prospectPresent must match how the sender wrote the packet or the
        /// bytes after the cars are misread.
        /// </summary>
        public AreaStats(int fleetSequenceNumber, bool prospectPresent)
        {
            _CreatedDateTime_UTC = DateTime.UtcNow;
            _FleetSequenceNumber = fleetSequenceNumber;
            _ProspectPresent = prospectPresent;
        }

        /// <summary>
        /// Builds a complete object from values; the order matters because
        /// OverrideColumnsWithConditionalStats reads the statistics and both conditional lists set
        /// just before it.
        /// </summary>
        public AreaStats(bool isExtendedStatsInfoPresent, int fleetSequenceNumber, int areaNumber, int[] areaStats, 
            ImmutableList<PlottedCar> plottedCars,
            ImmutableList<ConditionalStatistic> conditionalProspects, 
            ImmutableList<ConditionalStatistic> conditionalJobsHolding)
        {
            _CreatedDateTime_UTC = DateTime.UtcNow;
            _IsExtendedStatsInfoPresent = isExtendedStatsInfoPresent;
            _FleetSequenceNumber = fleetSequenceNumber;
            AreaNumber = areaNumber;
            AddAreaStats(areaStats);
            SetPlottedCars(plottedCars);
            ConditionalProspects = conditionalProspects;
            ConditionalJobsHolding = conditionalJobsHolding;
            // A non-empty prospect list makes ToStream append the prospect block.
            _ProspectPresent = ConditionalProspects.Count > 0;
            OverrideColumnsWithConditionalStats();
        }
        
        /// <summary>
        /// Not stale when never stamped or when the configured discard time is zero; otherwise
        /// stale once the age passes it, so with 30 seconds a packet stamped 31 seconds ago is
        /// stale.
        /// </summary>
        public bool IsStale => _CreatedDateTime_UTC == DateTime.MinValue? 
            false : ( AppState.ConfigModules.VehicleSettings.StatisticsSettings.StatsDiscardTime_s == 0 ? 
            false : ((DateTime.UtcNow - _CreatedDateTime_UTC).TotalSeconds > AppState.ConfigModules.VehicleSettings.StatisticsSettings.StatsDiscardTime_s));

        public void AddAreaStats(int[] areaStats)
        {
            // Copies at most six values: a shorter input leaves the later columns unchanged and
            // extra values are ignored.
            var length = Math.Min(AreaStatistics.Length, areaStats.Length);
            Array.Copy(areaStats, AreaStatistics, length);
        }

        /// <summary>
        /// Writes the area number high byte first, each statistic as one byte, the car count as one
        /// byte and each car; when prospects are flagged it then writes a MoreFlags block total and
        /// the prospects. Parse reads the same order.
        /// </summary>
        public void ToStream(Stream stream)
        {
            // Convert to the bytes
            stream.WriteByte((byte)(AreaNumber >> 8));
            stream.WriteByte((byte)(AreaNumber));

            for (var i = 0; i < STATS_LENGTH; i++)
            {
                stream.WriteByte((byte)AreaStatistics[i]);
            }

            // Reading the property once means the count byte and the cars written come from the
            // same list.
            var plotted = PlottedCars; // Just for the copy
            stream.WriteByte((byte)plotted.Count); // No. of other PlotPositions

            foreach (var car in plotted)
            {
                car.ToStream(stream);
            }

            if (_ProspectPresent)
            {
                // The total is blocks, not entries, because a prospect with a count above 63
                // writes several blocks; Parse reads each block back as its own entry.
                var t = new MoreFlags((uint)ConditionalProspects.Sum(x => x.BlockCount));
                t.ToStream(stream);
                foreach (var prospect in ConditionalProspects)
                {
                    prospect.ToStream(stream);
                }
            }
        }

        public byte[] ToBytes()
        {
            using (var stream = new MemoryStream())
            {
                ToStream(stream);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Reads the layout ToStream writes, advancing byteIndex, and reads prospects only if the
        /// constructor's flag was set. Any exception is logged and swallowed, leaving the fields
        /// set so far in place and byteIndex where reading stopped.
        /// </summary>
        public void Parse(byte[] sourceBytes, ref int byteIndex)
        {
            try
            {
                _CreatedDateTime_UTC = DateTime.UtcNow;
                this.AreaNumber = sourceBytes[byteIndex++] << 8;
                this.AreaNumber = this.AreaNumber | sourceBytes[byteIndex++];

                // Six matches STATS_LENGTH.
                for (var i = 0; i < 6; i++)
                {
                    AreaStatistics[i] = sourceBytes[byteIndex++];
                }

                var numberOfCars =sourceBytes[byteIndex++];
                var plottedCars = new PlottedCar[numberOfCars];

                for (var i = 0; i < numberOfCars; i++)
                {
                    var plottedCar = new PlottedCar();
                    
                    plottedCar.Parse(sourceBytes, ref byteIndex);
                    plottedCars[i] = plottedCar;
                }

                SetPlottedCars(plottedCars);

                if (_ProspectPresent) // Recieved PoT data
                {
                    var t = new MoreFlags();
                    t.Parse(sourceBytes, ref byteIndex);
                    // The value read is a block count, so one entry is parsed per block.
                    var count = (int)t.ToUInt32();
                    var prospects = new System.Collections.Generic.List<ConditionalStatistic>();

                    for (int i = 0; i < count; i++)
                    {
                        var p = new ConditionalStatistic();
                        p.Parse(sourceBytes, ref byteIndex);
                        prospects.Add(p);
                    }

                    ConditionalProspects = ImmutableList.Create<ConditionalStatistic>(prospects.ToArray());

                    OverrideColumnsWithConditionalStats();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(nameof(AreaStats), "Invalid Parsing of AreaStats", ex);
            }
        }

        public override string ToString()
        {
            // Example output: ->Area: 12 stats: 1,0,3,0,0,0<- with a trailing space.
            var sb = new StringBuilder($"->Area: ");
            sb.Append(this.AreaNumber.ToString())
                .Append(" stats: ")
                .Append(string.Join(",", AreaStatistics.Select(x => x.ToString()).ToArray()))
                .Append("<- ");

            return sb.ToString();
        }

        /// <summary>
        /// Finds the columns to replace in the fleet's statistics settings; with no settings, no
        /// extended flag, an empty list or an unconfigured index, that column stays as received.
        /// </summary>
        private void OverrideColumnsWithConditionalStats()
        {
            StatisticsSettings fleetStatisticSettings = AppState.ConfigModules.GetFleetStatisticSettings(_FleetSequenceNumber);
            if (fleetStatisticSettings != null)
            {
                // Update prospects if CPot is configured and data is present.
                if (_IsExtendedStatsInfoPresent && !ConditionalProspects.IsEmpty && fleetStatisticSettings.TryGetConditionalProspectsIndex(out int conditionalProspectsIndex))
                {
                    // The conditional prospects column becomes this vehicle's matching conditional
                    // count plus the standard prospects column, or plus 0 without a standard
                    // index; standard 3 and matching 2 give 5.
                    var standardProspects = fleetStatisticSettings.TryGetStandardProspectsIndex(out int standardProspectsIndex) ? AreaStatistics[standardProspectsIndex] : 0;
                    AreaStatistics[conditionalProspectsIndex] = NumberOfConditionalProspectsForThisVehicle + standardProspects;
                }

                // Update holding if CPot is configured and data is present.
                if (_IsExtendedStatsInfoPresent && !ConditionalJobsHolding.IsEmpty && fleetStatisticSettings.TryGetConditionalJobsHoldingIndex(out int conditionalJobsHoldingIndex))
                {
                    // Job holding is replaced by the matching count alone, with no standard figure
                    // added.
                    AreaStatistics[conditionalJobsHoldingIndex] = NumberOfConditionalJobsHoldingForThisVehicle;
                }
            }
        }
    }
}
