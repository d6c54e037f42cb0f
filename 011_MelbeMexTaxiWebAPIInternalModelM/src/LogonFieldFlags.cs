namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    /// <summary>
    /// Tells which optional login fields are present; a field whose flag is false should not be
    /// read.
    /// </summary>
    public class LogonFieldFlags
    {
        /// <summary>
        /// The current logon reject databyte is valid (if rejected)
        /// </summary>
        public bool LogonRejectDataBytePresent { get; set; }

        /// <summary>
        /// The time that the client and/or driver is reset back to vacant is included
        /// </summary>
        public bool ValidTimePresent { get; set; }

        /// <summary>
        /// The remaining driver penalty time is included
        /// </summary>
        public bool PenaltyTimePresent { get; set; }

        /// <summary>
        /// The Dispatch system city number is includes (used to determine imminent area colours) 
        /// </summary>
        public bool CityIDPresent { get; set; }

        /// <summary>
        /// DriverName (Full Name - UNICODE) is included
        /// </summary>
        public bool DriverNamePresent { get; set; }

        /// <summary>
        /// The driver tax number is included       
        /// </summary>
        public bool DriverTaxNumberPresent { get; set; }

        /// <summary>
        /// Driver LogonControlFlags are included
        /// </summary>
        public bool LogonControlFlagsPresent { get; set; }

        /// <summary>
        /// The VDU Logon string is included
        /// </summary>
        public bool LogonMessagePresent { get; set; }

        /// <summary>
        /// Driver Incentive points(not monetary) are included
        /// </summary>
        public bool DriverPointsPresent { get; set; }

        /// <summary>
        /// Driver has settings present
        /// </summary>
        public bool DriverSettingsPresent { get; set; }

        /// <summary>
        /// Driver can use navigation feedback
        /// </summary>
        public bool DriverCanUseNavigationFeedback { get; set; }

        /// <summary>
        /// The advanced booking option is available
        /// </summary>
        public bool AdvancedBookingOptionAvail { get; set; }

        /// <summary>
        /// The driver Number is available
        /// </summary>
        public bool DriverNumberPresent { get; set; }

        /// <summary>
        /// The vehicle on approach option is available
        /// </summary>
        public bool VehicleOnApproachAvail { get; set; }

        /// <summary>
        /// Short job reward plot enabled
        /// </summary>
        public bool ShortJobRewardPlotEnabled { get; set; }

        /// <summary>
        /// The meter vehicle type is present
        /// </summary>
        public bool MeterVehicleTypePresent { get; set; }

        /// <summary>
        /// The logon control2flags is present
        /// </summary>
        public bool LogonControl2FlagsPresent { get; set; }

        /// <summary>
        /// Server Supported Features is present
        /// </summary>
        public bool ServerSupportedFeatures { get; set; }

        /// <summary>
        /// The driver rating fields is present
        /// </summary>
        public bool DriverRatingFieldsPresent { get; set; }

        /// <summary>
        /// The Supported Voice Channel Type is present
        /// </summary>
        public bool SupportedVoiceChannelTypePresent { get; set; }

        /// <summary>
        /// The Odometer value is present
        /// </summary>
        public bool OdometerReadingPresent { get; set; }
    }
}
