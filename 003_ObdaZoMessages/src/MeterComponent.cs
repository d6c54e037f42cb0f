/*
 * Holds meter fare details as an immutable record serialised with Newtonsoft.Json. Each attribute
 * fixes the JSON name, so renaming a C# property leaves the wire format unchanged.
 */
using Newtonsoft.Json;

namespace ObdaZo.Messages;

/// <summary>
/// Describes a state-fare meter component, with data about
/// how the meter computed the fare.
/// </summary>
public record MeterComponent()
{
    /// <summary>
    /// If it is never set, FareStarted stays at default(DateTime), which equals DateTime.MinValue.
    /// </summary>
    [JsonProperty("FareStarted")]
    public DateTime FareStarted { get; init; }

    [JsonProperty("TariffId")]
    public string TariffId { get; init; } = "";

    [JsonProperty("TariffNumber")]
    public string TariffNumber { get; init; } = "";

    /// <summary>
    /// For distance and time fields, the JSON name adds a Meters or Seconds suffix that the
    /// property name lacks. For example, TotalDistance is written as TotalDistanceMeters.
    /// </summary>
    [JsonProperty("TotalDistanceMeters")]
    public decimal TotalDistance { get; init; }

    [JsonProperty("DistanceAboveMeters")]
    public decimal DistanceAbove { get; init; }

    [JsonProperty("FlagfallDistanceMeters")]
    public decimal FlagfallDistance { get; init; }

    [JsonProperty("FlagfallTimeSeconds")]
    public decimal FlagfallTime { get; init; }

    [JsonProperty("BillableDistanceMeters")]
    public decimal BillableDistance { get; init; }

    [JsonProperty("BillableTimeSeconds")]
    public decimal BillableTime { get; init; }

    [JsonProperty("WaitingTimeSeconds")]
    public decimal WaitingTime { get; init; }

    [JsonProperty("JourneyTimeSeconds")]
    public decimal JourneyTime { get; init; }

    /// <summary>
    /// Contributions are in cents but typed as decimal, so fractional cents survive serialisation.
    /// Their JSON names add a Cents suffix.
    /// </summary>
    [JsonProperty("DistanceContributionCents")]
    public decimal DistanceContribution { get; init; }

    [JsonProperty("TimeContributionCents")]
    public decimal TimeContribution { get; init; }

    [JsonProperty("WaitingTimeContributionCents")]
    public decimal WaitingTimeContribution { get; init; }

    [JsonProperty("JourneyTimeContributionCents")]
    public decimal JourneyTimeContribution { get; init; }

    [JsonProperty("EstimatedLostGpsDistanceMeters")]
    public decimal EstimatedLostGpsDistance { get; init; }

    [JsonProperty("OverspeedRejectedLostGpsDistanceMeters")]
    public decimal OverspeedRejectedLostGpsDistance { get; init; }
}
