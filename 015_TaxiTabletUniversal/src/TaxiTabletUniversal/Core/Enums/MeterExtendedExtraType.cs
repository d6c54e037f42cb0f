/*
 * Kinds of extended meter extra, based on either distance or time.
 */
namespace TaxiTabletUniversal.Core.Enums
{
    public enum MeterExtendedExtraType
    {
        Distance,
        Time
    }
}
