/*
 * Per-booking switches, all plain booleans that read as false when not set.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingFlags
    {
        public bool LuxurySurcharge { get; set; }
        public bool EnableDetailedTracking { get; set; }
        public bool EnableEnrouteTracking { get; set; }
        /// <summary>
        /// The three destination-visibility flags cover separate moments: on offer, immediately,
        /// and once the meter is on. Each one is set independently.
        /// </summary>
        public bool ShowDestinationOnOffer { get; set; }
        public bool ShowDestinationImmediate { get; set; }
        public bool ShowDestinationMeterOn { get; set; }
        public bool FixedPrice { get; set; }
        public bool VoucherNumberRequired { get; set; }
        public bool CustomerCanBeContacted { get; set; }
        public bool HOVSurcharge { get; set; }
        public bool WATSurcharge { get; set; }
        public bool NoLevyCharge { get; set; }
    }
}
