namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    /// <summary>
    /// Shift start and end vehicle checks the driver is asked for.
    /// </summary>
    public class VehicleMaintenanceFlags
    {
        public bool ShiftStartOdometerReadingsRequired { get; set; }
        public bool ShiftStartDisplaySoftmeterTotals { get; set; }
        public bool ShiftEndOdometerReadingsRequired { get; set; }
        public bool ShiftEndDisplaySoftmeterTotals { get; set; }
        public bool DefectReportEnabled { get; set; }
    }
}
