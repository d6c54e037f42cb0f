/*
 * Asks for a PIN reset, identified only by vehicle ID.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class DriverResetPINRequest
    {
        public int VehicleID { get; set; }
    }
}
