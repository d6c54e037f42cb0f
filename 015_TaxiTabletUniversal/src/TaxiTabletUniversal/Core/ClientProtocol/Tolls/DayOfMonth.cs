/*
 * Month and day pair without a year, as held by the MonthDay property of a toll schedule.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    public struct DayOfMonth
    {
        public int Month;
        public int Day;
    }
}
