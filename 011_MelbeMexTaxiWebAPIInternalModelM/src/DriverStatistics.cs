/*
 * Driver performance figures as whole numbers: accept percentage, reliability rating and star
 * rating.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class DriverStatistics
    {
        public int DriverAcceptPercentage { get; set; }
        public int DriverReliabilityRating { get; set; }
        public int DriverStarRating { get; set; }
    }
}
