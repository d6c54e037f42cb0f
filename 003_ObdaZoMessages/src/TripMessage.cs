/*
 * Trip number and flags; each starts at zero or false, so an unset field reads as off.
 */
namespace ObdaZo.Messages
{
    public record TripMessage
    {
        public ulong Number { get; init; } = default;
        public bool FixedPrice { get; init; } = default;
        public bool HideSoftmeterDisplay { get; init; } = default;
        public bool IsCnp { get; init; } = default;
        public bool StreetHail { get; init; } = default;
    }
}
