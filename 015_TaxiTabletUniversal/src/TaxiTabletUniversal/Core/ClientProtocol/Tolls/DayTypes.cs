namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    /// <summary>
    /// Uses the same numbering as TollScheduleSelectDayType. Keep the two enums in step.
    /// </summary>
    public enum DayTypes : uint
    {
        DayOfWeek = 0,		        // day of week in flags, absoulte time is the start time, end of day rounds off 
        DayOfMonth = 1,	            // day of month in flags, absoulte time is the start time, end of day rounds off 
        AbsoluteDate = 2,
        ActivationDate = 3,
        AbsoluteTime = 4		    // signifies trigger must be within starttime -> end of day
    };
}
