/*
 * Reset reply carrying a masked phone number and a masked email.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class DriverResetPINResponse
    {
        public string MaskedPhoneNumber { get; set; }
        public string MaskedEmail { get; set; }
    }
}
