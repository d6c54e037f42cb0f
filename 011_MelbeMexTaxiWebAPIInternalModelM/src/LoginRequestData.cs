/*
 * Everything a device sends to log on: app and device identity, driver and car credentials,
 * capabilities, culture, channel types, session key material, registration, city and shift.
 */
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class LoginRequestData
    {
        public String AppVersion { get; set; }
        public String TagName { get; set; }
        public String DeviceModel { get; set; }
        public String OSType { get; set; }
        public String DeviceOSBuildVersion { get; set; }
        public String DeviceOSBuildNumber { get; set; }
        public String DeviceType { get; set; }
        public String DriverNumber { get; set; }
        public String DriverPIN { get; set; }
        public String CarNumber { get; set; }
        public String SerialNumber { get; set; }
        public DeviceCapabilities Capabilities { get; set; }
        public String CultureInfo { get; set; }
        public SupportedChannelTypes SupportedChannelTypes { get; set; }
        /// <summary>
        /// The session key and IV arrive as strings named as Base64, and this type does not decode
        /// them.
        /// </summary>
        public String SessionDataKeyBase64 { get; set; }
        public String SessionDataIVBase64 { get; set; }
        public String RegistrationNumber { get; set; }

        /// <summary>
        /// CityID is a non-nullable Int32, so leaving it unset sends 0.
        /// </summary>
        public Int32 CityID { get; set; }
        public Boolean IsBYOD { get; set; }
        public String DriverShiftGUID { get; set; }
    }
}
