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
    offline
}
