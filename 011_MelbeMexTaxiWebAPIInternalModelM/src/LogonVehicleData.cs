/*
 * Vehicle part of the logon reply. The odometer reading and meter vehicle type are nullable, so
 * they stay null when absent.
 */
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class LogonVehicleData
    {
        public int VehicleID { get; set; }
        public string CarNumber { get; set; }
        public string SerialNumber { get; set; }
        public int? OdometerReading { get; set; }
        public Byte? MeterVehicleType { get; set; }
    }
}
