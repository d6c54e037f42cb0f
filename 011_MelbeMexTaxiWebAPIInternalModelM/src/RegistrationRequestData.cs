/*
 * Details a device sends to register: identity, phone, type, OS, screen size, app version, tag,
 * access code and a UTC timestamp.
 */
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class RegistrationRequestData
    {
        public String DeviceID { get; set; }
        public String PhoneNumber { get; set; }
        public String DeviceType { get; set; }
        public String DeviceOS { get; set; }
        public Int32 ScreenResolutionX { get; set; }
        public Int32 ScreenResolutionY { get; set; }
        public String AppVersion { get; set; }

        public String TagName { get; set; }
        public String AccessCode { get; set; }
        /// <summary>
        /// The name says UTC, but a DateTime value does not enforce its kind.
        /// </summary>
        public DateTime DateTimeUTC { get; set; }
    }
}
