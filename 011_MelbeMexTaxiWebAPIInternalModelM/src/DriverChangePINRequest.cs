/*
 * Changes a driver PIN for a vehicle, giving the current and the new PIN.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class DriverChangePINRequest
    {
        public int VehicleID { get; set; }
        public string CurrentPIN { get; set; }
        public string NewPIN { get; set; }
    }
}
