/*
 * Mutable holder classes for plotted cars, area and fleet statistics, and condition counts, each
 * with a way to convert into the core entity types. Every list-typed property starts empty, and
 * the public setters turn null into an empty list, so the converters can enumerate without null
 * checks. The Get methods project each list through ConvertToPlottedCar or
 * ConvertToProspectCondition into an ImmutableList snapshot. FleetStatsInfo.ConvertAreaStats
 * builds one AreaStats per area entry and applies the fleet's FleetSequenceNumber to every one of
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.Entities;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class PlotResponseInfo
    {
        private List<PlottedCarInfo> carsInFront = [];
        /// <summary>
        /// Assigning null stores a new empty list, so the getter never returns null.
        /// </summary>
        public List<PlottedCarInfo> CarsInFront { get { return carsInFront; } set { carsInFront = value ?? []; } }

        private List<ConditionalStatsInfo> prospectConditions = [];
        public List<ConditionalStatsInfo> ProspectConditions
        {
            get { return prospectConditions; }
            set { prospectConditions = value ?? []; }
        }

        private List<ConditionalStatsInfo> holdingBookings = [];
        public List<ConditionalStatsInfo> HoldingBookings
        {
            get { return holdingBookings; }
            set { holdingBookings = value ?? []; }
        }

        /// <summary>
        /// Builds a new immutable snapshot on each call; later changes to CarsInFront do not affect
        /// a list already returned.
        /// </summary>
        public System.Collections.Immutable.ImmutableList<PlottedCar> GetCarsInFront() => System.Collections.Immutable.ImmutableList.ToImmutableList(
            CarsInFront.Select(x => x.ConvertToPlottedCar()));
        public System.Collections.Immutable.ImmutableList<ConditionalStatistic> GetConditionalProspects() => System.Collections.Immutable.ImmutableList.ToImmutableList(
            ProspectConditions.Select(x => x.ConvertToProspectCondition()));
        /// <summary>
        /// Holding bookings go through the same ConvertToProspectCondition mapping as the
        /// prospects.
        /// </summary>
        public System.Collections.Immutable.ImmutableList<ConditionalStatistic> GetConditionalJobsHolding() => System.Collections.Immutable.ImmutableList.ToImmutableList(
            HoldingBookings.Select(x => x.ConvertToProspectCondition()));
    }

    public class FleetStatsInfo
    {
        public byte FleetSequenceNumber { get; set; }
        public byte ProspectInterval { get; set; }
        private List<AreaStatsInfo> areaStats = [];
        public List<AreaStatsInfo> AreaStats
        {
            get { return areaStats; }
            set { areaStats = value ?? []; }
        }

        /// <summary>
        /// The flag is passed to every AreaStats built, and the order of AreaStats is kept in the
        /// result.
        /// </summary>
        public List<AreaStats> ConvertAreaStats(bool isExtendedStatsInfoPresent)
        {
            return AreaStats.Select(x => new AreaStats(isExtendedStatsInfoPresent,
                FleetSequenceNumber, x.AreaNumber, x.AreaStatistics, x.GetPlottedCars(),
                x.GetConditionalProspects(), x.GetConditionalJobsHolding()
                )).ToList();
        }
    }

    public class AreaStatsInfo
    {
        public int AreaNumber { get; set; } = 0;
        /// <summary>
        /// The private setters fix the list and array instances, so callers can only change their
        /// contents.
        /// </summary>
        public int[] AreaStatistics { get; private set; } = [];
        public List<PlottedCarInfo> PlottedCars { get; private set; } = [];
        public List<ConditionalStatsInfo> ProspectConditions { get; private set; } = [];
        public List<ConditionalStatsInfo> HoldingBookings { get; private set; } = [];

        public System.Collections.Immutable.ImmutableList<PlottedCar> GetPlottedCars() => System.Collections.Immutable.ImmutableList.ToImmutableList(PlottedCars.Select(x => x.ConvertToPlottedCar()));
        public System.Collections.Immutable.ImmutableList<ConditionalStatistic> GetConditionalProspects() => System.Collections.Immutable.ImmutableList.ToImmutableList(ProspectConditions.Select(x => x.ConvertToProspectCondition()));
        public System.Collections.Immutable.ImmutableList<ConditionalStatistic> GetConditionalJobsHolding() => System.Collections.Immutable.ImmutableList.ToImmutableList(HoldingBookings.Select(x => x.ConvertToProspectCondition()));
    }

    public class PlottedCarInfo
    {
        public int VehicleID { get; set; } = 0;
        public string CarNumber { get; set; } = "";
        public ConditionInfo CarConditions { get; set; } = new ConditionInfo();

        /// <summary>
        /// Each call builds a new Conditions from the current CarConditions.
        /// </summary>
        public PlottedCar ConvertToPlottedCar() => new(VehicleID, CarNumber, CarConditions.ConvertToConditions());
    }

    public class ConditionInfo
    {
        public UInt64 Conditions { get; set; }
        private List<uint> extendedConditions = [];
        public List<uint> ExtendedConditions
        {
            get { return extendedConditions; }
            set { extendedConditions = value ?? []; }
        }

        /// <summary>
        /// Combines the 64-bit base conditions with the extended list into one Conditions value.
        /// </summary>
        public TaxiTabletUniversal.Core.ClientProtocol.Configuration.Conditions ConvertToConditions() => new(Conditions, ExtendedConditions);
    }

    public class ConditionalStatsInfo
    {
        public int Count { get; set; }
        public ConditionInfo ConditionInfo { get; set; } = new ConditionInfo();

        /// <summary>
        /// Count is copied as is, with its conditions converted on each call.
        /// </summary>
        public ConditionalStatistic ConvertToProspectCondition() => new()
        {
            JobConditions = ConditionInfo.ConvertToConditions(),
            Count = Count
        };
    }
}
