/*
 * Registration reply with the verification response and whether the driver has a phone number or
 * email present.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class RegisterDeviceResponseData
    {
        public RegistrationResponse VerificationResponse { get; set; }
        public bool IsPhonePresent { get; set; }
        public bool IsEmailPresent { get; set; }
    }
}
