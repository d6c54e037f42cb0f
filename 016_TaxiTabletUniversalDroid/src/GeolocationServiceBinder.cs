using Android.OS;

namespace TaxiTabletUniversal.Droid;

/// <summary>What a client binding to the location service gets: the running service.</summary>
public class GeolocationServiceBinder : Binder
{
    public GeolocationServiceBinder(GeolocationService service)
    {
        Service = service;
    }

    public GeolocationService Service { get; }
}
