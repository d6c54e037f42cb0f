namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    // The meter's numbers for these special tariffs are not in the repository: a real meter needs them
    // filled in from its protocol document. These are placeholders numbered in declaration order, as
    // an enum numbers members without values.
    /// <summary>
    /// Special tariff numbers sent with the select tariff request, beside the numbered tariffs the
    /// driver picks.
    /// </summary>
    public static class TariffValues
    {
        public const byte NullFarePersist = 0;
        public const byte NullFareDontIncludeDistance = 1;
        public const byte PricesByDistance = 2;
    }
}
