// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;

namespace Android.Locations
{
	public interface ILocationListener : IJavaObject, IDisposable
	{
		void OnLocationChanged (Location location);

		void OnProviderDisabled (string provider);

		void OnProviderEnabled (string provider);

		void OnStatusChanged (string provider, [GeneratedEnum] Availability status, Android.OS.Bundle? extras);
	}
}
