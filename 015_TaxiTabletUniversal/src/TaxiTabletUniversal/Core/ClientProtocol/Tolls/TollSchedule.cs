/*
 * Toll schedule read from a big-endian, length-prefixed record and used to decide whether a
 * trigger time falls inside it. The constructor unpacks a 32-bit word: its low three bits choose
 * the DayType, and the remaining bits hold weekday flags, a month and day, or a packed date. Start
 * and end times are packed as hour and minute bytes. CheckAndApplyDefaultStartAndEndTime then
 * fills in defaults per DayType. IsTimeWithinTollSchedule matches a trigger against the day rule
 * first and then the time window.
 */
using System;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    public class TollSchedule : ByteConverter, ITollSchedule
    {
        public ushort Size { get; set; }
        public string Name { get; set; }

        public ushort ID { get; set; }

        public byte Order { get; set; }

        public DayTypes DayType { get; set; }
        public Int32 DaysOfTheWeek { get; private set; }

        public DayOfMonth MonthDay { get; private set; }
        public DateTime Date { get; private set; }

        public TimeSpan StartTime { get; set; } = TimeSpan.Zero;

        public TimeSpan EndTime { get; set; } = TimeSpan.Zero;
        public TimeSpan EndTimeOfDay { get; set; } = TimeSpan.Zero;

        public TollSchedule(byte[] data, ref int byteIndex)
        {
            // Unpacks a date: bits 0-5 hold the years after 2000, bits 8-11 the month and bits
            // 12-16 the day. If DateTime rejects the combination, for example month 0, the catch
            // returns the current local time instead.
            DateTime parseDate(int value)
            {
                var year = value & 0x00_3F;
                value = value >> 8;
                var month = value & 0x00_0F;
                value = value >> 4;
                var day = value & 0x00_1F;
                try
                {
                    return new DateTime(2000 + year, month, day);
                }
                catch(Exception)
                {
                    return DateTime.Now;
                }
            }

            ReadBigEndian(data, ref byteIndex, out ushort loadingSize);
            var endIndex = byteIndex;

            ReadBigEndian(data, ref byteIndex, out string loadingName);
            ReadBigEndian(data, ref byteIndex, out ushort loadingId);
            ReadBigEndian(data, ref byteIndex, out byte loadingOrder);

            ReadBigEndian(data, ref byteIndex, out int loadingDataTypes);
            ReadBigEndian(data, ref byteIndex, out short startTime); ;
            ReadBigEndian(data, ref byteIndex, out short endTime); ;

            Size = loadingSize;
            Name = loadingName;
            ID = loadingId;
            Order = loadingOrder;
            DayType = (DayTypes)(loadingDataTypes & 0b_111);
            // For DayOfMonth the shifted value holds the month in its low 4 bits and the day in
            // the next 5 bits. For example, 243 (binary 1111 0011) gives month 3, day 15.
            // AbsoluteTime uses no day data.
            var data1 = loadingDataTypes >> 3;
            switch (DayType)
            {
                case DayTypes.DayOfWeek:
                    DaysOfTheWeek = data1;
                    break;
                case DayTypes.DayOfMonth:
                    MonthDay = new DayOfMonth
                    { 
                        Month = (data1 & 0b_1111), 
                        Day = ((data1 >> 4) & 0b_11111)
                    };
                    break;
                case DayTypes.AbsoluteDate:
                case DayTypes.ActivationDate:
                    Date = parseDate(data1);
                    break;
                case DayTypes.AbsoluteTime:
                    break;
            }

            // Each time holds hours in the high byte and minutes in the low byte, so 0x111E gives
            // 17:30. Hours above 23 roll into days, so 0x2100 gives one day and nine hours.
            StartTime = new TimeSpan(startTime >> 8, startTime & 0xff, 0);
            EndTime = new TimeSpan(endTime >> 8, endTime & 0xff, 0);
            // EndTimeOfDay strips whole days, so an end of one day and nine hours becomes 09:00. A
            // nonzero day count marks a window that runs past midnight.
            EndTimeOfDay = EndTime.Days > 0 ? EndTime.Subtract(new TimeSpan(EndTime.Days, 0, 0, 0)) : EndTime;

            // Runs after both times are set, because the defaults depend on whether those times
            // are zero.
            CheckAndApplyDefaultStartAndEndTime();

            byteIndex = endIndex + Size;
        }

        /// <summary>
        /// Bit test of the weekday flag against the DaysOfTheWeek mask read from the packed day
        /// data.
        /// </summary>
        protected bool IsDayOfTheWeekValid(DayOfTheWeek dayOfTheWeek) =>
            (DaysOfTheWeek & (int)dayOfTheWeek) == (int)dayOfTheWeek;

        protected bool IsTimeWithinTimeRange(DateTime firstTriggerTime)
        {
            var triggerStart = firstTriggerTime.TimeOfDay;
            // A window that crosses midnight accepts times at or after the start, or at or before
            // the end's time of day. For example, start 20:00 and end one day 06:00 accept 23:00
            // and 05:00 but not 12:00.
            if (EndTime.Days > 0)
            {
                //eg start = 17:00 end time = 1, 9:00 != start &EndTime.TimeOfDay 9 :00, start and endtime are equal during HitLogged, which is wrong
                //eg start = 17:00 end time = 1, 18:35 == start && >17:00, correct since end time sholuld require to reach  +1day
                return triggerStart >= StartTime || triggerStart <= EndTimeOfDay;
            }

            return triggerStart >= StartTime && triggerStart <= EndTime;
        }

        protected virtual bool IsDurationWithinTimeRange(DateTime firstTriggerTime, DateTime currentTriggerTime)
        {
            var duration = currentTriggerTime.Subtract(firstTriggerTime);
            // A zero end means no upper limit. With StartTime 00:15, triggers at 10:30 and 10:50
            // are 20 minutes apart and pass.
            if (EndTime == TimeSpan.Zero)
                return duration >= StartTime;

            return duration >= StartTime && duration <= EndTime;
        }

        /// <summary>
        /// Day and time checks use firstTriggerTime. currentTriggerTime is used only for
        /// AbsoluteTime with timeGuard set, where the time between the two triggers is tested
        /// instead of the time of day. A DayType the switch does not handle leaves both flags
        /// false, so the result is false.
        /// </summary>
        public bool IsTimeWithinTollSchedule(DateTime firstTriggerTime, DateTime currentTriggerTime, bool timeGuard = false)
        {
            var isDayOfTheWeek = false;
            var isWithinTimeRange = false;

            switch (DayType)
            {
                case DayTypes.DayOfWeek:
                    switch (firstTriggerTime.DayOfWeek)
                    {
                        // Each case matches only when its guard finds that weekday's bit set. A
                        // weekday whose bit is clear falls through to default.
                        case System.DayOfWeek.Saturday when IsDayOfTheWeekValid(Interfaces.DayOfTheWeek.Saturday):
                        case System.DayOfWeek.Sunday when IsDayOfTheWeekValid(Interfaces.DayOfTheWeek.Sunday):
                        case System.DayOfWeek.Monday when IsDayOfTheWeekValid(Interfaces.DayOfTheWeek.Monday):
                        case System.DayOfWeek.Tuesday when IsDayOfTheWeekValid(Interfaces.DayOfTheWeek.Tuesday):
                        case System.DayOfWeek.Wednesday when IsDayOfTheWeekValid(Interfaces.DayOfTheWeek.Wednesday):
                        case System.DayOfWeek.Thursday when IsDayOfTheWeekValid(Interfaces.DayOfTheWeek.Thursday):
                        case System.DayOfWeek.Friday when IsDayOfTheWeekValid(Interfaces.DayOfTheWeek.Friday):
                            isDayOfTheWeek = true;
                            break;
                        default:
                            isDayOfTheWeek = false;
                            break;
                    }

                    isWithinTimeRange = isDayOfTheWeek && IsTimeWithinTimeRange(firstTriggerTime);
                    break;
                case DayTypes.DayOfMonth:
                    // Month and day are compared without the year, so the schedule applies on that
                    // date every year.
                    isDayOfTheWeek = MonthDay.Month == firstTriggerTime.Month && MonthDay.Day == firstTriggerTime.Day;
                    isWithinTimeRange = isDayOfTheWeek && IsTimeWithinTimeRange(firstTriggerTime);
                    break;
                case DayTypes.AbsoluteDate:
                    // The full calendar date, year included, must match.
                    isDayOfTheWeek = Date.Date == firstTriggerTime.Date;
                    isWithinTimeRange = isDayOfTheWeek && IsTimeWithinTimeRange(firstTriggerTime);
                    break;
                case DayTypes.ActivationDate:
                    // ActivationDate applies from its date onwards with no end time. A zero
                    // StartTime accepts any time of day; otherwise the trigger must be at or after
                    // StartTime.
                    isDayOfTheWeek = Date.Date <= firstTriggerTime.Date;

                    isWithinTimeRange =
                        isDayOfTheWeek && (StartTime == TimeSpan.Zero
                                           || StartTime <= firstTriggerTime.TimeOfDay);

                    break;
                case DayTypes.AbsoluteTime:
                    isDayOfTheWeek = true;
                    isWithinTimeRange = timeGuard ? IsDurationWithinTimeRange(firstTriggerTime, currentTriggerTime )
                                                  : IsTimeWithinTimeRange(firstTriggerTime);
                    break;
            }

            return isDayOfTheWeek && isWithinTimeRange;
        }

        /// <summary>
        /// A StartTime beyond one day is only reported, never clamped. Any exception is caught and
        /// reported, so the constructor still finishes.
        /// </summary>
        protected void CheckAndApplyDefaultStartAndEndTime()
        {
            try
            {
                switch (DayType)
                {
                    // Load Default Start and End times if it is not set.
                    case DayTypes.DayOfWeek:
                    case DayTypes.DayOfMonth:
                    case DayTypes.AbsoluteDate:
                        if (StartTime != TimeSpan.Zero)
                        {
                            if (StartTime.TotalMinutes > TimeSpan.FromDays(1).TotalMinutes)
                                ReportAnalyticsEvent($"TollSchedule ID: {ID}, invalid StartTime {StartTime}");
                        }
                        // Currently server does not send EndTime. For AbsoluteDate mode,
                        // if the server it is not set, instead of sending 00:00 to Orbit tablet,
                        // manually set it to 23:59. This prevents prices not to be added, ticket 160710.
                        if (EndTime == TimeSpan.Zero)
                        {
                            EndTime = new TimeSpan(23, 59, 0);
                            // EndTimeOfDay is kept equal to EndTime, since both describe the same
                            // same-day window.
                            EndTimeOfDay = EndTime;
                        }
                        break;
                    case DayTypes.ActivationDate:
                        if (StartTime != TimeSpan.Zero)
                        {
                            if (StartTime.TotalMinutes > TimeSpan.FromDays(1).TotalMinutes)
                                ReportAnalyticsEvent($"TollSchedule ID: {ID}, invalid StartTime {StartTime}");
                        }
                        // ActivationDate means "from X date onwards" so end date
                        // needs to always be set to 00:00.
                        EndTime = TimeSpan.Zero;
                        EndTimeOfDay = TimeSpan.Zero;
                        break;
                    case DayTypes.AbsoluteTime:
                        // End time for Absolute time means after X time has passed since the first trigger
                        // e.g.: trigger 1 was registered at 10:30, end time needs to be set to 00:15 so *any*
                        // triggers, for that toll road and toll trigger, after 10:45 to be considered additional price.
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // This shouldn't happen unless a weird setting is set.
                ReportAnalyticsEvent("TollSchedule: " + ex.Message);
            }
        }

        /// <summary>
        /// Sends the message to the app analytics as a TollPriceFile error. It is virtual, so a
        /// subclass can redirect it.
        /// </summary>
        protected virtual void ReportAnalyticsEvent(string message)
        {
            AppState.AppAnalytics.ReportError(Analytics.Enums.AppAnalyticsEvent.TollPriceFile, message);
        }
    }
}
