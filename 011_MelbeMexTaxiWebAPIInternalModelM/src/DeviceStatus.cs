/*
 * Snapshot of a device's state as independent booleans: logon, GPS, job offer, job, meter, hold
 * and query.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class DeviceStatus
    {
        public bool LoggedOn { get; set; }
        public bool GPSAvailable { get; set; }
        public bool JobOfferOnBoard { get; set; }
        public bool JobOnBoard { get; set; }
        public bool MeterOn { get; set; }
        public bool OnHold { get; set; }
        public bool OnQuery { get; set; }
    }
}
