namespace TaxiTabletUniversal.Core.Entities
{
    /// <summary>
    /// A tariff the connected meter offers, as its configuration names it.
    /// </summary>
    public class MeterTariff
    {
        public string TariffNumberText { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
    }
}
