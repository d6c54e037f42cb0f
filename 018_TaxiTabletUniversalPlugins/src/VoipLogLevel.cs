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
    DEBUG,

    // The further levels the Android VoIP engine logs at, and the names its service uses.
    Local,
    Network,
    Normal = INFO,
    Warning = WARNING,
    Debug = DEBUG
}
