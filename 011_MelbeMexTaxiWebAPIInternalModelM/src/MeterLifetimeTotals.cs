/*
 * Lifetime meter counters as unsigned 32-bit values: trips, units, distances in metres, times in
 * seconds and money in cents.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class MeterLifetimeTotals
    {
        /// <summary>
        /// Because each counter is a uint, it spans 0 to 4,294,967,295. For the cent fields, that
        /// is at most 42,949,672.95 in currency units.
        /// </summary>
        public uint TripsQuantity { get; set; }
        public uint UnitsQuantity { get; set; }
        public uint TotalDistanceMeters { get; set; }
        public uint HiredDistanceMeters { get; set; }
        public uint ForHireDistanceMeters { get; set; }
        public uint BlackTripDistanceMeters { get; set; }
        public uint OverSpeedDistanceMeters { get; set; }
        public uint PassengerOnboardDistanceMeters { get; set; }
        public uint ForHireMovingTimeSeconds { get; set; }
        public uint HiredMovingTimeSeconds { get; set; }
        public uint WaitingTimeSeconds { get; set; }
        public uint TotalTimeSeconds { get; set; }
        /// <summary>
        /// Money is stored in whole cents. For example, a fare of 12.35 is stored as 1235.
        /// </summary>
        public uint FareCents { get; set; }
        public uint ExtrasCents { get; set; }
        public uint CreditCardChargeCents { get; set; }
        public uint TaxCents { get; set; }
        public uint TipsCents { get; set; }
    }
}
