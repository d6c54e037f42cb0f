namespace TaxiTabletUniversal.Core.ViewModels;

/// <summary>
/// Lowercase member names. Renaming them changes any text produced by ToString.
/// </summary>
public enum IconState
{
    invisible,
    unconfigured,
    configured_connected,
    configured_disconnected,
    offline,
    // The names the connectivity bar sets (BaseContainerViewModel), on the states above.
    Null = invisible,
    Disabled = unconfigured,
    Connected = configured_connected,
    Warning = configured_disconnected,
    Secondary = offline,
}
