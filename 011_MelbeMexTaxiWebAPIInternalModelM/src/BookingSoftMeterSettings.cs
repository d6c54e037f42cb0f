/*
 * Tariff and GPS settings for a software meter: a flagfall, distance and time increments with
 * their intervals, a meter increment, apply thresholds and GPS sampling options.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingSoftMeterSettings
    {
        public decimal Flagfall { get; set; }
        public decimal DistanceIncrement { get; set; }
        public int DistanceIntervalMetres { get; set; }
        public decimal TimeIncrement { get; set; }
        public int TimeIntervalSeconds { get; set; }
        public decimal MeterIncrement { get; set; }
        /// <summary>
        /// The interval fields are whole metres and seconds, while these apply thresholds are
        /// decimals.
        /// </summary>
        public decimal ApplyDistanceMetres { get; set; }
        public decimal ApplyTimeSeconds { get; set; }
        public int GPSCheckIntervalSeconds { get; set; }
        public bool GPSAccumulateSpeed { get; set; }
    }
}
