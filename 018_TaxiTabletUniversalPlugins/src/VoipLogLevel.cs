namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Log levels ordered from no logging to the most detailed.
/// </summary>
public enum VoipLogLevel
{
    NONE,
    ERROR,
    WARNING,
    INFO,
    DEBUG
}
