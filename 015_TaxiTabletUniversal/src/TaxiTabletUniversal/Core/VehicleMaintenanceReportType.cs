/*
 * Maintenance report kinds with explicit codes 0 to 5, so member order does not change the stored
 * values.
 */
namespace TaxiTabletUniversal.Core
{
	public enum VehicleMaintenanceReportType
    {
        Undefined                       = 0x00, 
        InShiftDefectReport             = 0x01, 
        DefectReportImage               = 0x02, 
        OdometerReport                  = 0x03, 
        MDCLogFile                      = 0x04, 
        LogonDefectReport               = 0x05, 
    }
}
