namespace TaxiTabletUniversal.Core.Entities
{
    /// <summary>
    /// A tariff the connected meter offers, as configured ("number-description"), e.g. "1" "Day".
    /// </summary>
    public class MeterTariff
    {
        public string TariffNumberText { get; set; } = "";
        public string Description { get; set; } = "";
    }
}
