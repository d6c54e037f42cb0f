/*
 * Immutable battery reading holding an integer level and a status string, both required at
 * creation.
 */
#pragma warning disable IDE0130
namespace TaxiTabletUniversal.Message.Entities
#pragma warning restore IDE0130
{
    public record Battery
    {
        public required int Level { get; init; }
        public required string Status { get; init; }
    }
}
