/*
 * Asks to resend a verification code by a given method, for a driver number and an optional city.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class ResendVerificationCodeRequestData
    {
        public VerificationMethod VerificationMethod { get; set; }
        public string DriverNumber { get; set; }
        /// <summary>
        /// CityID is nullable here, unlike in RegisterDeviceRequestData, so it can be left out.
        /// </summary>
        public int? CityID { get; set; }
    }
}
