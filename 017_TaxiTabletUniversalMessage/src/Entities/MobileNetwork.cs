/*
 * Immutable record of a mobile network's type string and integer signal value, both required at
 * creation.
 */
#pragma warning disable IDE0130
namespace TaxiTabletUniversal.Message.Entities
#pragma warning restore IDE0130
{
    public record MobileNetwork
    {
        public required string Type { get; init; }
        public required int Signal { get; init; }
    }
}
