/*
 * Decodes a plot reply for the vehicle into its queue position, area, statistics, nearby cars and
 * prospect counts. Parse first reads a flag set into _PlotFlags, and those flags decide which
 * optional sections follow, in a fixed order, through one running byteIndex. An invalid plot
 * carries only a reason byte before the trailing sections. Optional JSON extended stats can then
 * add cars in front and replace the conditional prospect and jobs-holding lists. Finally the
 * fleet's statistics settings overwrite chosen Statistics slots with counts filtered by
 * AppState.Vehicle's conditions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using System.Collections.Immutable;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class PlotResponse : BasePacket
    {
        public const int MaxCarsFromFront = 4;
        public const int MaxCarsInFront = 2;
        public const int StatisticsLength = 6;

        const int MaxVehicleNumberLength = 16;

        /// <summary>
        /// Bit positions must match the sender's flag layout, because Parse casts the decoded flag
        /// value straight to this type.
        /// </summary>
        [Flags]
        enum PlotFlags : uint
        {
            None = 0,
            RankPlot = 1 << 0,
            GoToRank = 1 << 1,
            GoToFeeder = 1 << 2,
            DisplayVehicleNumbers = 1 << 3,
            DisplayVehicleConditions = 1 << 4,
            InvalidPlot = 1 << 5,
            HasProspects = 1 << 6,
            HasStatistics = 1 << 7,
            HasDriverPoints = 1 << 8,
            HasCarsInFront = 1 << 9,
            PlottedOnApproach = 1 << 10,
            WideOnApproach = 1 << 11,
            ConditionalProspectsPresent = 1 << 12,
            PriorityPlot = 1 << 13,
            CustomTextMessagePresent = 1 << 14,
            SoonToClear = 1 << 15,
            UnrestrictiveForwardPlot = 1 << 16,
            ClearMultiZoneList = 1 << 17,
            SupportsExtendedConditions = 1 << 18,
        };

        PlotFlags _PlotFlags = PlotFlags.None;
        /// <summary>
        /// Fixed six-byte buffer, filled from the packet when HasStatistics is set and partly
        /// overwritten at the end of Parse. Slots that a later Parse does not write keep their
        /// earlier values.
        /// </summary>
        byte[] _Statistics = new byte[StatisticsLength];
        public int ProspectInterval { get; set; }
        public short AreaNumber { get; set; }

        public bool DisplayVehicleConditions
        {
            get { return ((_PlotFlags & PlotFlags.DisplayVehicleConditions) == PlotFlags.DisplayVehicleConditions); }
        }
        public bool DisplayVehicleNumbers
        {
            get { return ((_PlotFlags & PlotFlags.DisplayVehicleNumbers) == PlotFlags.DisplayVehicleNumbers); }
        }
        public int District { get; set; }
        public short DriverPoints { get; private set; }
        public int FleetSequenceNumber { get; private set; }

        public bool GoToFeeder
        {
            get { return ((_PlotFlags & PlotFlags.GoToFeeder) == PlotFlags.GoToFeeder); }
        }

        public bool GoToRank
        {
            get { return ((_PlotFlags & PlotFlags.GoToRank) == PlotFlags.GoToRank); }
        }

        public bool HasDriverPoints
        {
            get { return ((_PlotFlags & PlotFlags.HasDriverPoints) == PlotFlags.HasDriverPoints); }
        }
        // Prospect info
        public bool HasIndividualProspects
        {
            get { return ((_PlotFlags & PlotFlags.HasProspects) == PlotFlags.HasProspects); }
        }
        public bool HasStatistics
        {
            get { return ((_PlotFlags & PlotFlags.HasStatistics) == PlotFlags.HasStatistics); }
        }
        public bool HasCarsInFront
        {
            get { return ((_PlotFlags & PlotFlags.HasCarsInFront) == PlotFlags.HasCarsInFront); }
            set { _PlotFlags &= ~PlotFlags.HasCarsInFront; }
        }

        public bool InvalidPlot
        {
            get { return ((_PlotFlags & PlotFlags.InvalidPlot) == PlotFlags.InvalidPlot); }
        }

        public bool PlottedOnApproach
        {
            get { return ((_PlotFlags & PlotFlags.PlottedOnApproach) == PlotFlags.PlottedOnApproach); }
        }

        public bool WideOnApproach
        {
            get { return ((_PlotFlags & PlotFlags.WideOnApproach) == PlotFlags.WideOnApproach); }
        }


        public bool PriorityPlot
        {
            get { return ((_PlotFlags & PlotFlags.PriorityPlot) == PlotFlags.PriorityPlot); }
        }

        public bool IsCustomTextMessagePresent
        {
            get { return ((_PlotFlags & PlotFlags.CustomTextMessagePresent) == PlotFlags.CustomTextMessagePresent); }
            set
            {
                if (value)
                    _PlotFlags |= PlotFlags.CustomTextMessagePresent;
                else
                    _PlotFlags &= ~PlotFlags.CustomTextMessagePresent;
            }
        }

        public bool SoonToClear
        {
            get { return ((_PlotFlags & PlotFlags.SoonToClear) == PlotFlags.SoonToClear); }

        }

        public bool UnrestrictiveForwardPlot
        {
            get { return ((_PlotFlags & PlotFlags.UnrestrictiveForwardPlot) == PlotFlags.UnrestrictiveForwardPlot); }
        }

        public bool IsExtendedStatsInfoPresent
        {
            get { return ((_PlotFlags & PlotFlags.SupportsExtendedConditions) == PlotFlags.SupportsExtendedConditions); }
        }

        public bool IsRank
        {
            get { return ((_PlotFlags & PlotFlags.RankPlot) == PlotFlags.RankPlot); }
        }

        public bool ConditionalProspectsPresent
        {
            get { return ((_PlotFlags & PlotFlags.ConditionalProspectsPresent) == PlotFlags.ConditionalProspectsPresent); }
        }

        public InvalidPlotReason InvalidPlotReason { get; private set; }
        /// <summary>
        /// CarsFromFront holds the binary from-front entries. CarsInFront holds the binary in-front
        /// entries, followed by any that come from the extended JSON.
        /// </summary>
        public List<PlottedCar> CarsFromFront { get; } = new List<PlottedCar>();
        public List<PlottedCar> CarsInFront { get; } = new List<PlottedCar>();
        public int PositionForFleet { get; set; }
        public int IndividualProspects { get; private set; }

        private readonly List<ConditionalStatistic> _ConditionalProspects = new List<ConditionalStatistic>();
        private readonly List<ConditionalStatistic> _ConditionalJobsHolding = new List<ConditionalStatistic>();
        private string _CustomTextMessage = "";
        private string _ExtendedStatsJson = "";
        /// <summary>
        /// InvalidPlotReason starts as InvalidPlot, and Parse resets it to that value before
        /// decoding.
        /// </summary>
        public PlotResponse() : base()
        {
            InvalidPlotReason = InvalidPlotReason.InvalidPlot;
        }

        /// <summary>
        /// Recomputed on every read: sums Count over the conditional prospects whose job conditions
        /// the current vehicle meets, skipping counts that AreaStats marks as special. Example:
        /// entries of 3 and 2 that the vehicle meets plus one of 4 that it does not give 5.
        /// </summary>
        public int NumberOfConditionalProspectsForThisVehicle
        {
            get
            {
                return _ConditionalProspects.Where(x => AppState.Vehicle.MeetsConditions(x.JobConditions) && !AreaStats.IsSpecialType(x.Count)).Sum(x => x.Count);
            }
        }

        public int NumberOfConditionalJobsHoldingForThisVehicle
        {
            get
            {
                return _ConditionalJobsHolding.Where(x => AppState.Vehicle.MeetsConditions(x.JobConditions) && !AreaStats.IsSpecialType(x.Count)).Sum(x => x.Count);
            }
        }

        public string CustomTextMessage
        {
            get => _CustomTextMessage;
            set
            {
                _CustomTextMessage = value;
                // Keeps the CustomTextMessagePresent bit in step with the text, so a null, empty
                // or whitespace-only message clears it.
                IsCustomTextMessagePresent =  !string.IsNullOrWhiteSpace(_CustomTextMessage) ? true : false;
            }
        }
        /// <summary>
        /// Chooses the localized word for rank or area from the RankPlot bit.
        /// </summary>
        public string AreaOrRank
        {
            get
            {
                return IsRank ? AppState.Language.Rank : AppState.Language.Area;
                
            }
        }


        public int[] Statistics
        {
            get
            {
                // Returns a fresh int copy of the byte buffer on each read, so changing the
                // returned array does not alter the stored statistics.
                return _Statistics.Select(x => (int)x).ToArray();
            }
        }

        /// <summary>
        /// Decodes a whole packet from offset 0. It first resets the parsed numbers and lists so
        /// that a reused instance does not carry cars or counts over, but ProspectInterval, the
        /// custom text and _Statistics are not reset. Direct indexing past the end of sourceBytes
        /// throws IndexOutOfRangeException.
        /// </summary>
        public void Parse(byte[] sourceBytes)
        {
            if (sourceBytes == null)
                throw new ArgumentNullException("sourceBytes");
            DriverPoints = 0;
            AreaNumber = 0;

            District = 0;

            FleetSequenceNumber = 0;
            InvalidPlotReason = InvalidPlotReason.InvalidPlot;
            PositionForFleet = 0;

            IndividualProspects = 0;

            CarsFromFront.Clear();
            CarsInFront.Clear();
            _ConditionalProspects.Clear();
            _ConditionalJobsHolding.Clear();

            int byteIndex = 0;

            MoreFlags flags = new MoreFlags();
            // MoreFlags reads the flag field and moves byteIndex past it; its bits are then
            // reinterpreted as PlotFlags.
            flags.Parse(sourceBytes, ref byteIndex);

            _PlotFlags = (PlotFlags)flags.ToUInt32();

            StatisticsSettings settings;

            // An invalid plot has just a one-byte reason here and no fleet, area or queue
            // sections. FleetSequenceNumber therefore stays 0 for the settings lookup at the end.
            if (InvalidPlot)
            {
                InvalidPlotReason = (InvalidPlotReason)sourceBytes[byteIndex++];
            }
            else
            {
                // Two-byte fields are big-endian: the bytes 0x01 0x2C give 1 << 8 | 44 = 300.
                FleetSequenceNumber = sourceBytes[byteIndex++] << 8;
                FleetSequenceNumber = FleetSequenceNumber | sourceBytes[byteIndex++];

                // The cast to short makes the bytes 0xFF 0xFF read as -1.
                AreaNumber = (short)(sourceBytes[byteIndex++] << 8);
                AreaNumber = (short)(AreaNumber | sourceBytes[byteIndex++]);

                District = sourceBytes[byteIndex++];

                PositionForFleet = sourceBytes[byteIndex++];
                
                if (HasIndividualProspects)
                    IndividualProspects = sourceBytes[byteIndex++];

                // Count byte for the cars-from-front list, with four bytes per entry. The first
                // two bytes are the vehicle ID, and the car number comes from AppState.Vehicle's
                // lookup rather than from the packet.
                int various = sourceBytes[byteIndex++];

                if (various > 0)
                    for (int index = 0; index < various; index++)
                    {
                        int vehicleID = sourceBytes[byteIndex++] << 8;
                        vehicleID |= sourceBytes[byteIndex++];

                        int carIDorVZ = sourceBytes[byteIndex++] << 8;
                        carIDorVZ |= sourceBytes[byteIndex++];

                        var conds = new Conditions(0UL, (string?)null);

                        AppState.Vehicle.TryGetCarNumber(vehicleID, out var carNumber);

                        CarsFromFront.Add(new PlottedCar((int)vehicleID, carNumber, conds));
                    }

                // Exactly StatisticsLength bytes are consumed when this flag is set.
                if (HasStatistics)
                    for (int index = 0; index < _Statistics.Length; index++)
                        _Statistics[index] = sourceBytes[byteIndex++];

                if (HasDriverPoints)
                {
                    // Signed 16-bit and big-endian, like AreaNumber.
                    DriverPoints = (Int16)(sourceBytes[byteIndex++] << 8);
                    DriverPoints = (Int16)(DriverPoints | sourceBytes[byteIndex++]);
                }

                // When the count byte is 0, the branch assigns HasCarsInFront, whose setter clears
                // the bit, so the packet then reads as having no cars in front.
                if (HasCarsInFront)
                {
                    // Each car in front is a null-terminated vehicle number with a zero ID and
                    // empty conditions.
                    byte carsInFront = sourceBytes[byteIndex++];

                    if (carsInFront > 0)
                        for (int index = 0; index < carsInFront; index++)
                        {
                            NullTerminatedText vehicleNumber = new NullTerminatedText();
                            vehicleNumber.Parse(sourceBytes, ref byteIndex);
                            Conditions conds = new Conditions();
                            CarsInFront.Add(new PlottedCar(0, vehicleNumber.Text, conds));
                        }
                    else
                        HasCarsInFront = false; // Contein no data
                }

                if (ConditionalProspectsPresent)
                {
                    // A second MoreFlags field is used here only as a number: the count of
                    // ConditionalStatistic records that follow. After those records, one byte
                    // gives ProspectInterval.
                    MoreFlags flags1 = new MoreFlags();
                    flags1.Parse(sourceBytes, ref byteIndex);

                    int NumberOfPairs = (int)flags1.ToUInt32();

                    for (int index = 0; index < NumberOfPairs; index++)
                    {
                        ConditionalStatistic stat = new ConditionalStatistic();
                        stat.Parse(sourceBytes, ref byteIndex);
                        _ConditionalProspects.Add(stat);
                    }
                    ProspectInterval = sourceBytes[byteIndex++];
                }
            }

            // The custom text and extended stats sections are read for valid and invalid plots
            // alike, after any plot body.
            if (IsCustomTextMessagePresent)
            {
                NullTerminatedText t = new NullTerminatedText();
                t.Parse(sourceBytes, ref byteIndex);
                CustomTextMessage = t.Text;
            }

            // Cars from the JSON are appended to the cars in front already parsed. Conditional
            // lists from the JSON replace the binary ones only when they are non-empty, so an
            // empty JSON list keeps the packet's values. A failed deserialization is logged only
            // when an exception comes back.
            if (IsExtendedStatsInfoPresent)
            {
                NullTerminatedText t = new NullTerminatedText();
                t.Parse(sourceBytes, ref byteIndex);
                _ExtendedStatsJson = t.ToString();

                if(JsonSerializer.TryDeserialize(_ExtendedStatsJson, out PlotResponseInfo response, out var ex))
                {
                    CarsInFront.AddRange(response.GetCarsInFront());

                    var conditionalProspects = response.GetConditionalProspects();

                    if (conditionalProspects.Any())
                    {
                        _ConditionalProspects.Clear();
                        _ConditionalProspects.AddRange(conditionalProspects);
                    }

                    var conditionalJobsHolding = response.GetConditionalJobsHolding();

                    if(conditionalJobsHolding.Any())
                    {
                        _ConditionalJobsHolding.Clear();
                        _ConditionalJobsHolding.AddRange(conditionalJobsHolding);
                    }
                }
                else
                {
                    if(ex != null)
                        Logger.LogException("Plot", "Error on parsing plot response", ex);
                }
            }


            // The per-fleet settings say which Statistics slots to overwrite with this vehicle's
            // conditional counts; a fleet with no settings keeps the packet's statistics. When a
            // conditional prospects slot exists, the total prospects slot, if there is one, gets
            // the same conditional count. The (byte) casts keep only the low eight bits, so a
            // count of 300 is stored as 44.
            settings = AppState.ConfigModules.GetFleetStatisticSettings(FleetSequenceNumber);

            if (settings != null)
            {
                if (settings.TryGetConditionalProspectsIndex(out var index)) 
                {
                    _Statistics[index] = (byte)NumberOfConditionalProspectsForThisVehicle;

                    if (settings.TryGetTotalProspectsIndex(out var totalProspectIndex))
                        _Statistics[totalProspectIndex] = (byte)NumberOfConditionalProspectsForThisVehicle;
                }

                if (settings.TryGetConditionalJobsHoldingIndex(out var conditionalJobsHoldingIndex))
                    _Statistics[conditionalJobsHoldingIndex] = (byte)NumberOfConditionalJobsHoldingForThisVehicle;
            }

        }

        /// <summary>
        /// Summarises the packet for logs. An invalid plot shows only its reason; otherwise it
        /// shows fleet, area, district and position, the set flags, the optional sections and the
        /// three lists, each ending with "; ".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(200);
            if (InvalidPlot)
            {
                sb.AppendFormat("Invalid Plot: {0}", InvalidPlotReason);
            }
            else
            {
                sb.AppendFormat("Fleet ID: {0}; ", FleetSequenceNumber);
                sb.AppendFormat("Area: {0}; ", AreaNumber);
                sb.AppendFormat("District: {0}; ", District);
                sb.AppendFormat("Position: {0}; ", PositionForFleet);

                if (IsRank)
                    sb.Append("Rank plotted; ");
                if (GoToRank)
                    sb.Append("Go to rank; ");
                if (GoToFeeder)
                    sb.Append("Go to feeder; ");

                if (DisplayVehicleNumbers)
                    sb.Append("Display vehicle numbers; ");

                if (DisplayVehicleConditions)
                    sb.Append("Display vehicle conditions; ");

                if (HasIndividualProspects)
                    sb.AppendFormat("Prospects: {0}; ", IndividualProspects);

                if (HasStatistics)
                {
                    sb.Append("Statistics: ");
                    for (int index = 0; index < _Statistics.Length; index++)
                    {
                        if (index > 0)
                            sb.Append(", ");
                        sb.Append(_Statistics[index]);
                    }
                    sb.Append("; ");
                }

                if (HasDriverPoints)
                    sb.AppendFormat("Driver points: {0}; ", DriverPoints);

                sb.Append("Vehicles from front: ");
                sb.Append(string.Join(", ", CarsFromFront.Select(x => string.Format("Vehicle {0} - Conditions {1}", x.VehicleID, string.Join(", ", x.JobConditions.GetAliases()))).ToArray()));

                sb.Append("; ");

                sb.Append("Prospect Conditions: ");
                sb.Append(string.Join(", ", _ConditionalProspects.Select(x => x.JobConditions.StandardConditions.ToString() + ": " + x.Count.ToString()).ToArray()));

                sb.Append("; ");

                sb.Append("Holding Bookings: ");
                sb.Append(string.Join(", ", _ConditionalJobsHolding.Select(x => x.JobConditions.StandardConditions.ToString() + ": " + x.Count.ToString()).ToArray()));

                sb.Append("; ");
            }

            return sb.ToString();
        }
    }
}
