/*
 * Carries one set of meter calculation figures for a trip, sent inside a trip message's meter
 * components list. Each property is nullable and has an explicit JSON name. With default
 * Newtonsoft settings, an explicit name is written as given even when camel-case naming is
 * configured, so TotalDistance goes out as "TotalDistanceMeters". The name suffixes give the
 * units: meters, seconds or cents.
 */
using System;

namespace TaxiTabletUniversal.Core.SettlementServices.Models
{
    /// <summary>
    /// Nothing here enforces relations between fields, such as the EstimatedLostGpsDistance formula
    /// noted beside it, so the code that fills this object must supply consistent values. Unset
    /// properties stay null and are written as JSON null unless the serializer settings ignore
    /// nulls.
    /// </summary>
    public class MeterDiagnosticItem
    {
        // FareStart_UTC
        [Newtonsoft.Json.JsonProperty(("FareStarted"))]
        public DateTime? FareStarted { get; set; }

        // xxxxxxTariff.Tariff_ID
        [Newtonsoft.Json.JsonProperty("TariffId")]
        public int? TariffId { get; set; }

        // xxxxxxTariff.TariffNumber
        [Newtonsoft.Json.JsonProperty("TariffNumber")]
        public byte? TariffNumber { get; set; }

        // TotalDistance
        [Newtonsoft.Json.JsonProperty("TotalDistanceMeters")]
        public decimal? TotalDistance { get; set; }

        // DistanceAbove
        [Newtonsoft.Json.JsonProperty("DistanceAboveMeters")]
        public decimal? DistanceAbove { get; set; }

        // Calculations.FlagfallDistance
        [Newtonsoft.Json.JsonProperty("FlagfallDistanceMeters")]
        public decimal? FlagfallDistance { get; set; }

        // Calculations.FlagfallTime
        [Newtonsoft.Json.JsonProperty("FlagfallTimeSeconds")]
        public decimal? FlagfallTime { get; set; }

        // Calculations.BillableDistance
        [Newtonsoft.Json.JsonProperty("BillableDistanceMeters")]
        public decimal? BillableDistance { get; set; }

        // Calculations.BillableTime
        [Newtonsoft.Json.JsonProperty("BillableTimeSeconds")]
        public decimal? BillableTime { get; set; }

        // Calculations.WaitingTime
        [Newtonsoft.Json.JsonProperty("WaitingTimeSeconds")]
        public decimal? WaitingTime { get; set; }

        // Calculations.JourneyTime
        [Newtonsoft.Json.JsonProperty("JourneyTimeSeconds")]
        public decimal? JourneyTime { get; set; }

        // Contributions.DistanceContribution
        [Newtonsoft.Json.JsonProperty("DistanceContributionCents")]
        public decimal? DistanceContribution { get; set; }

        // Contributions.TimeContribution
        [Newtonsoft.Json.JsonProperty("TimeContributionCents")]
        public decimal? TimeContribution { get; set; }

        // Contributions.WaitingTimeContribution
        [Newtonsoft.Json.JsonProperty("WaitingTimeContributionCents")]
        public decimal? WaitingTimeContribution { get; set; }

        // Contributions.JourneyTimeContribution
        [Newtonsoft.Json.JsonProperty("JourneyTimeContributionCents")]
        public decimal? JourneyTimeContribution { get; set; }

        // TotalDistance - BillableDistance
        [Newtonsoft.Json.JsonProperty("EstimatedLostGpsDistanceMeters")]
        public decimal? EstimatedLostGpsDistance { get; set; }

        // TrueOverSpeedLostGpsDistanceNotReceived
        [Newtonsoft.Json.JsonProperty("OverspeedRejectedLostGpsDistanceMeters")]
        public decimal? OverspeedRejectedLostGpsDistance { get; set; }
    }
}
