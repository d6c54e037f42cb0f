using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces
{
    /// <summary>
    /// A time window for toll pricing. DayType decides whether DaysOfTheWeek, MonthDay or Date is
    /// used.
    /// </summary>
    public interface ITollSchedule
    {
        /// <summary>
        /// Overall number of bytes for this message (don't change value)
        /// </summary>
        ushort Size { get; set; }
        /// <summary>
        /// The name of the ITollSchedule
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// The unique ID of the ITollSchedule
        /// </summary>
        ushort ID { get; set; }
        /// <summary>
        /// The order priority of the ITollSchedule
        /// </summary>
        byte Order { get; set; }
        /// <summary>
        /// The TollScheduleSelectDayType of the ITollSchedule
        /// </summary>
        DayTypes DayType { get; set; }
        /// <summary>
        /// The starttime of the TollScheduleSelectDayType
        /// </summary>
        TimeSpan StartTime { get; set; }
        /// <summary>
        /// The endtime of the TollScheduleSelectDayType
        /// </summary>
        TimeSpan EndTime { get; set; }
        /// <summary>
        /// The end time of the day
        /// </summary>
        TimeSpan EndTimeOfDay { get; set; }
        /// <summary>
        /// If the days of the week shift changes
        /// </summary>
        int DaysOfTheWeek { get; }
        /// <summary>
        /// The month day of the calendar type
        /// </summary>
        DayOfMonth MonthDay { get; }
        /// <summary>
        /// The date
        /// </summary>
        DateTime Date { get; }

        /// <summary>
        /// Is the ITollSchedule time valid for a new job or work back
        /// </summary>
        bool IsTimeWithinTollSchedule(DateTime firstTriggerTime, DateTime currentTriggerTime, bool timeGuard = false);
    }
}
