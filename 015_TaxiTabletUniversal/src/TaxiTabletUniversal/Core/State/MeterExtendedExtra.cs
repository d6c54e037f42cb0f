using TaxiTabletUniversal.Core.Enums;

namespace TaxiTabletUniversal.Core.State
{
    /// <summary>
    /// A soft meter extra charged per whole block of trip distance (km) or journey time (min),
    /// carried as the Tag of a selected special extra; Price holds the cents last worked out.
    /// </summary>
    public class MeterExtendedExtra
    {
        public MeterExtendedExtraType Type { get; set; }
        public int Rate { get; set; }
        public int BlockSize { get; set; }
        public int Price { get; set; }
        public string Conditions { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Announcement { get; set; }
    }
}
