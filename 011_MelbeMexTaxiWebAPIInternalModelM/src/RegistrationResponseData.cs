/*
 * Registration reply giving the system ID, device token, API base URL, display texts, image URLs
 * and the format rules for driver credentials.
 */
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class RegistrationResponseData
    {
        public String SystemID { get; set; }
        public String DeviceToken { get; set; }
        public String WebAPIBaseURL { get; set; }
        public String SystemDescription { get; set; }
        public String TermsAndConditionsText { get; set; }
        public String DisclaimerText { get; set; }
        public String SplashImageURL { get; set; }
        public String BrandingImageURL { get; set; }
        /// <summary>
        /// These two flags say whether the driver number and PIN are numeric only. Both default to
        /// false.
        /// </summary>
        public Boolean IsNumericDriverNumber { get; set; }
        public Boolean IsNumericDriverPIN { get; set; }
    }
}
