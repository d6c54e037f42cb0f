namespace TaxiTabletUniversal.Core.Entities
{
    /// <summary>
    /// An extra the meter's configuration offers; the driver selects it and then confirms it.
    /// </summary>
    public class VellazoExtra
    {
        public string ExtraName { get; set; } = string.Empty;

        /// <summary>
        /// The price as the configuration gives it, in text.
        /// </summary>
        public string Price { get; set; } = string.Empty;

        public int ExtraId { get; set; }
        public bool IsSelected { get; set; }
        public bool IsConfirmed { get; set; }
    }
}
