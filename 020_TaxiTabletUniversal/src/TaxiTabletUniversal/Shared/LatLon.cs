namespace TaxiTabletUniversal.Shared
{
    /// <summary>
    /// A position in degrees. Two positions are equal when both coordinates are.
    /// </summary>
    public record struct LatLon(double Lat, double Lon)
    {
        const double EarthRadius_m = 6371000.0;

        /// <summary>
        /// Inside -90..90 latitude and -180..180 longitude; NaN is outside.
        /// </summary>
        public readonly bool IsValid => Lat >= -90.0 && Lat <= 90.0 && Lon >= -180.0 && Lon <= 180.0;

        public static double GetDistanceMeters(LatLon latLon0, LatLon latLon1)
        {
            return GetDistanceMeters(latLon0.Lat, latLon0.Lon, latLon1.Lat, latLon1.Lon);
        }

        /// <summary>
        /// Great-circle (haversine) distance on a sphere of the Earth's mean radius.
        /// </summary>
        public static double GetDistanceMeters(double lat0, double lon0, double lat1, double lon1)
        {
            double dLat = ToRadians(lat1 - lat0);
            double dLon = ToRadians(lon1 - lon0);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                + Math.Cos(ToRadians(lat0)) * Math.Cos(ToRadians(lat1)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return EarthRadius_m * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        static double ToRadians(double degrees) => degrees * Math.PI / 180.0;
    }
}
