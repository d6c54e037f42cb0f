namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Exposes the kind of program settings.
/// </summary>
public enum SettingsType
{
    /// <summary>
    /// Generic is the default for ShowSystemSettings.
    /// </summary>
    Generic,
    Bluetooth,
    AppSettings,
    Privacy,

    // The names the app's core uses for the same pages.
    Root = Generic,
    ManageApps = AppSettings
}
