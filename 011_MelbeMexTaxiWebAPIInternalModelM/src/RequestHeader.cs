/*
 * Header on every mobile request: device and login tokens, the device's UTC time, GPS validity and
 * status, the current booking and the driver number.
 */
using MelbeMex.Taxi.WebAPI.Core.Model;
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class RequestHeader
    {
        public String DeviceToken { get; set; }
        /// <summary>
        /// The login session token is carried separately from the device token, which comes back in
        /// RegistrationResponseData.
        /// </summary>
        public String LoginSessionToken { get; set; }
        public DateTime DeviceTimeUTC { get; set; }
        public bool IsGPSValid { get; set; }
        public GEOStatus GEOStatus { get; set; }
        public String CurrentBookingID { get; set; }
        public String DriverNumber { get; set; }
    }
}
