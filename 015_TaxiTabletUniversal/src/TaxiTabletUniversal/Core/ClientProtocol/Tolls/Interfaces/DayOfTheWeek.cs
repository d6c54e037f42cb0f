/*
 * One bit per weekday, starting with Sunday as the lowest bit. To convert from System.DayOfWeek,
 * use 1 << (int)day; for example, Wednesday (3) gives 0x08.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces
{
    public enum DayOfTheWeek : uint
    {
        Sunday = 0x00000001,
        Monday = 0x00000002,
        Tuesday = 0x00000004,
        Wednesday = 0x00000008,
        Thursday = 0x00000010,
        Friday = 0x00000020,
        Saturday = 0x00000040
    };
}
