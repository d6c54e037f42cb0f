/*
 * Shift statistics sent at logout, all whole-number counters for jobs, plots, transmissions,
 * distances and times.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class LogoutShiftData
    {
        public int Jobs { get; set; }
        public int RankPlots { get; set; }
        public int AreaPlots { get; set; }
        public int DistrictHours { get; set; }
        public int GprsTransmissions { get; set; }
        public int GprsRetries { get; set; }
        /// <summary>
        /// The Kms fields split distance by state: available, not available, on the way to a job
        /// and engaged. The Time fields split time along similar lines, but no time unit is fixed
        /// here.
        /// </summary>
        public int KmsAvailablePlotted { get; set; }
        public int KmsNotAvailable { get; set; }
        public int KmsOnWayToJob { get; set; }
        public int KmsTravelEngaged { get; set; }
        public int TimeAvailablePlotted { get; set; }
        public int TimeVacant { get; set; }
        public int TimeOnWayToJob { get; set; }
        public int TimeEngaged { get; set; }
        public int PenaltyTimeRemaining { get; set; }
    }
}
