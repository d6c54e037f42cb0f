namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class LogonControlFlags
    {
        /// <summary>
        /// Shift logon penalty active
        /// </summary>
        public bool ShiftLogonPenalty { get; set; }

        /// <summary>
        /// Driver pin expire requires change
        /// </summary>
        public bool DriverPinExpire { get; set; }

        /// <summary>
        /// Enable detailed tracking (of driver’s movements)
        /// </summary>
        public bool EnableDetailedTracking { get; set; }

        /// <summary>
        /// Has mobile supervisor car status
        /// </summary>
        public bool HasMobileSupervisorCarStatus { get; set; }

        /// <summary>
        /// Is a technician's vehicle
        /// </summary>
        public bool IsTechnician { get; set; }

        /// <summary>
        /// Has mobile supervisor area status
        /// </summary>
        public bool HasMobileSupervisorAreaStatus { get; set; }

        /// <summary>
        /// Has mobile supervisor message car
        /// </summary>
        public bool HasMobileSupervisorMessageCar { get; set; }

        /// <summary>
        /// Has mobile supervisor suspend car
        /// </summary>
        public bool HasMobileSupervisorSuspendCar { get; set; }

        /// <summary>
        /// Enable detailed logging GSM data stream (Location Timings)
        /// </summary>
        public bool EnableDetailedLoggingGSMDataStream { get; set; }

        /// <summary>
        /// Has an external availability option
        /// </summary>
        public bool HasExternalAvailabilityOption { get; set; }

        /// <summary>
        /// Driver has the ability to call customer from MDT
        /// </summary>
        public bool DriverHasDirectCustomerCallAbility { get; set; }

        /// <summary>
        /// Allow fake GPS
        /// </summary>
        public bool AllowFakeGPS { get; set; }

        /// <summary>
        /// Vehicle had maintenance flags
        /// </summary>
        public bool VehicleMaintenanceFlagsPresent { get; set; }

        /// <summary>
        /// Driver has the ability to set a local destination
        /// </summary>
        public bool DriverHasLocalDestinationAbility { get; set; }

        /// <summary>
        /// Logon with a session token
        /// </summary>
        public bool SessionTokenPresent { get; set; }
    }
}
