/*
 * Analytics severity levels; Information is an alias with the same value as Info.
 */
namespace TaxiTabletUniversal.Core.Analytics.Enums;

public enum AppAnalyticsType
{
    Info,
    Error,
    Warning,
    Information = Info
}
