namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Exposes the 3-rd party navigation type to use.
/// </summary>
public enum NavigationType
{
    /// <summary>
    /// Selects the kind of Google Maps URL built for navigation.
    /// </summary>
    Geo,

    Nav,

    // The names the app's core uses: a point to drive to, or a destination with waypoints.
    GPSLocation = Geo,
    Destination = Nav
}
