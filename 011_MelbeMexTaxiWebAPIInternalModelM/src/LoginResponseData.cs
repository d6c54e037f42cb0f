/*
 * The server's logon reply: session token, driver, vehicle and fleet data, flag sets that describe
 * which fields and features apply, and driver and session settings.
 */
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class LoginResponseData
    {
        public String MobileSessionToken { get; set; }
        public LogonDriverData Driver { get; set; }
        public LogonVehicleData Vehicle { get; set; }
        public SupportedChannelTypes SupportedChannelTypes { get; set; }
        public LogonFieldFlags FieldFlags { get; set; }
        public LogonServerSupportedFeatures SupportedFeatures { get; set; }

        /// <summary>
        /// Conditions is a raw ulong, and its bit meanings are not defined here.
        /// </summary>
        public ulong Conditions { get; set; }
        public LogonFleetData Fleet { get; set; }
        /// <summary>
        /// These values are nullable, so a field the server leaves out stays null instead of 0.
        /// LogonFieldFlags has matching Present flags for valid time, penalty time and driver
        /// points.
        /// </summary>
        public int? ValidTime { get; set; }
        public int? PenaltyTimeRemaining { get; set; }
        public int? DriverPoints { get; set; }
        public string DriverSettings { get; set; }
        public LogonControlFlags LogonControlFlags { get; set; }
        public DriverStatistics DriverStatistics { get; set; }
        public VehicleMaintenanceFlags VehicleMaintenanceFlags { get; set; }
        public LogonEndOfShiftReportType? EndOfShiftReportType { get; set; }
        public string SystemID { get; set; }
        public SessionSettings Settings { get; set; }
        public string RegistrationNumber { get; set; }
        public string ExtendedConditions { get; set; }
    }
}
