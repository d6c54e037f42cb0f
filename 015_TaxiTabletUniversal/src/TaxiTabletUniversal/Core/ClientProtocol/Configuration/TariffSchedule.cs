/*
 * Plain data holders for tariff schedules. A fleet has a default tariff type and a list of tariff
 * schedules, and each schedule has per-day Schedules and date-specific ScheduleOverrides that both
 * carry a ScheduleInfo. No parsing or logic is shown here.
 */
using System;
using System.Collections.Generic;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class ScheduleInfo
    {
        /// <summary>
        /// Nothing in this file assigns these private setters, so a new ScheduleInfo holds zeros.
        /// </summary>
        public int StartTime { get; private set; }
        public int EndTime { get; private set; }
        public int SoftmeterTariffId { get; private set; }
        
        public ScheduleInfo()
        {
        }
    }

    public class Schedule
    {
        public int DayOfWeek { get; set; }
        /// <summary>
        /// Each Schedule and ScheduleOverride starts with its own ScheduleInfo, so the property is
        /// never null unless it is replaced.
        /// </summary>
        public ScheduleInfo TariffScheduleInfo { get; set; } = new ScheduleInfo();
    }
    public class ScheduleOverride
    {
        public DateTime OverrideDate { get; set; }
        public ScheduleInfo OverrideScheduleInfo { get; set; } = new ScheduleInfo();

    }


    public class TariffSchedule
    {
        public int TariffTypeID { get; set; }
        public int TripType { get; set; } //LOCAL or OUTTOWN

        public List<Schedule> Schedules { get; private set; } = new List<Schedule>();
        public List<ScheduleOverride> ScheduleOverrides { get; private set; } = new List<ScheduleOverride>();
    }


    public class FleetTariffSchedule
    {
        public int DefaultTariffType { get; set; }
        public List<TariffSchedule> TariffSchedules { get; set; } = new List<TariffSchedule>();

    }
}
