namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    /// <summary>
    /// Keep these numbers equal to DayTypes.
    /// </summary>
    public enum TollScheduleSelectDayType : int
    {
        TSSDT_DayOfWeek = 0,		        // day of week in flags, absoulte time is the start time, end of day rounds off 
        TSSDT_DayOfMonth = 1,	            // day of month in flags, absoulte time is the start time, end of day rounds off 
        TSSDT_AbsoluteDate = 2,
        TSSDT_ActivationDate = 3,
        TSSDT_AbsoluteTime = 4,		        // signifies trigger must be within starttime -> end of day
    };
}
