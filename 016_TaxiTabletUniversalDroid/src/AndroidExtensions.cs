/*
 * Converts the shared latitude and longitude type into the Android maps type.
 */
using Android.Gms.Maps.Model;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Droid;

public static class AndroidExtensions
{
    public static LatLng ToLatLng(this LatLon latLon)
    {
        return new LatLng(latLon.Lat, latLon.Lon);
    }
}
