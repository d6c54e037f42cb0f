/*
 * Immutable record pairing a penalty flag with a reason string; both must be set at creation.
 */
#pragma warning disable IDE0130
namespace TaxiTabletUniversal.Message.Entities
#pragma warning restore IDE0130
{
    public record MaliciousOffline
    {
        public required bool IsPenalty { get; init; }
        public required string PenaltyReason { get; init; }
    }
}
