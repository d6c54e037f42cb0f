namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    /// <summary>
    /// Driver options switched on at login.
    /// </summary>
    public class LogonDriverOptions
    {
        /// <summary>
        /// Driver can use navigation feedback
        /// </summary>
        public bool DriverCanUseNavigationFeedback { get; set; }

        /// <summary>
        /// The advanced booking option is available
        /// </summary>
        public bool AdvancedBookingOptionAvail { get; set; }

        /// <summary>
        /// The vehicle on approach option is available
        /// </summary>
        public bool VehicleOnApproachAvail { get; set; }

        /// <summary>
        /// Short job reward plot enabled
        /// </summary>
        public bool ShortJobRewardPlotEnabled { get; set; }
    }
}
