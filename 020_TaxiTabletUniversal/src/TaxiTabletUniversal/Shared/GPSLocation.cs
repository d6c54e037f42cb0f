namespace TaxiTabletUniversal.Shared
{
    /// <summary>
    /// One position fix. A value type: changing a copy leaves the stored fix as it was.
    /// </summary>
    public struct GPSLocation
    {
        /// <summary>
        /// Where a fix came from.
        /// </summary>
        public enum Source
        {
            GPS,
            NETWORK,
        }

        public Source LocationSource { get; set; }
        /// <summary>
        /// Time of the fix as UTC DateTime ticks.
        /// </summary>
        public long Ticks { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Speed_mps { get; set; }
        public double Bearing { get; set; }
        public double ErrorRadius_m { get; set; }
        /// <summary>
        /// The same value as ErrorRadius_m.
        /// </summary>
        public double ErrorRadius_meters { get => ErrorRadius_m; set => ErrorRadius_m = value; }
        /// <summary>
        /// Distance counted since the previous accepted fix.
        /// </summary>
        public double DeltaMeters { get; set; }
        public bool IsFromMockProvider { get; set; }

        public double Speed_KmPerHr => Speed_mps * 3.6;
        public DateTime DateTime => new DateTime(Ticks, DateTimeKind.Utc);
        public LatLon LatLong => new LatLon(Latitude, Longitude);
        /// <summary>
        /// A real fix: it carries a time and a valid position. A location made only from a
        /// reference point (no time) is not one.
        /// </summary>
        public bool IsGeoAccurate => Ticks > 0 && LatLong.IsValid;

        public static double GetDistanceMeters(GPSLocation location0, GPSLocation location1)
        {
            return LatLon.GetDistanceMeters(location0.Latitude, location0.Longitude, location1.Latitude, location1.Longitude);
        }

        public static decimal TicksToSeconds(long ticks)
        {
            return (decimal)ticks / TimeSpan.TicksPerSecond;
        }
    }
}
