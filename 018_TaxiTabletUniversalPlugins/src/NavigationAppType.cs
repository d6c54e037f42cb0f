namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Exposes the 3-rd party navigation app to use.
/// </summary>
public enum NavigationAppType
{
    /// <summary>
    /// Google Navigation.
    /// </summary>
    Google,

    /// <summary>
    /// NDrive (Europe).
    /// </summary>
    NDrive,

    /// <summary>
    /// NDrive (United Kingdom).
    /// </summary>
    NDriveUK,

    /// <summary>
    /// Waze.
    /// </summary>
    Waze
}
