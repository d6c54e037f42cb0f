/*
 * Device registration for a driver number and city, stating the verification method and a
 * verification code.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class RegisterDeviceRequestData
    {
        public string DriverNumber { get; set; }
        public int CityID { get; set; }

        public VerificationMethod VerificationMethod { get; set; }
        public string VerificationCode { get; set; }
    }
}
