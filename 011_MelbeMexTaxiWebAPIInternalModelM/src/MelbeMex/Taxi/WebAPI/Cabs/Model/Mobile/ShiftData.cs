using System;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;

namespace MelbeMex.Taxi.WebAPI.Cabs.Model.Mobile
{
    /// <summary>
    /// One driver shift as a meter reports it: its times and the meter's lifetime totals at its start and end.
    /// </summary>
    public class ShiftData
    {
        public ulong ShiftNumber { get; set; }
        public int VehicleID { get; set; }
        public int DriverNumber { get; set; }
        public DateTime ShiftStart { get; set; }
        public DateTime ShiftEnd { get; set; }
        public MeterLifetimeTotals ShiftStartInfo { get; set; }
        public MeterLifetimeTotals ShiftEndInfo { get; set; }
        public DateTime LastReceivedDateTime { get; set; }
        public byte[] RawData { get; set; }
    }
}
