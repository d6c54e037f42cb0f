// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Locations
{
	/// <summary>
	/// The location providers, all enabled. A location the host reports goes to the listeners of its
	/// provider.
	/// </summary>
	public partial class LocationManager : Java.Lang.Object
	{
		public const string GpsProvider = "gps";
		public const string NetworkProvider = "network";
		public const string PassiveProvider = "passive";
		public const string ProvidersChangedAction = "android.location.PROVIDERS_CHANGED";

		readonly List<(string Provider, ILocationListener Listener)> listeners = new ();

		public virtual bool IsLocationEnabled => true;

		public virtual IList<string> GetProviders (bool enabledOnly) => new List<string> { GpsProvider, NetworkProvider, PassiveProvider };

		public virtual bool IsProviderEnabled (string provider) => GetProviders (false).Contains (provider);

		public virtual void RequestLocationUpdates (string provider, long minTimeMs, float minDistanceM, ILocationListener listener)
		{
			lock (listeners)
				listeners.Add ((provider, listener));
		}

		public virtual void RemoveUpdates (ILocationListener listener)
		{
			lock (listeners)
				listeners.RemoveAll (l => l.Listener == listener);
		}

		public void ReportLocation (Location location)
		{
			List<ILocationListener> toTell;
			lock (listeners)
				toTell = listeners.Where (l => l.Provider == location.Provider).Select (l => l.Listener).ToList ();
			foreach (var listener in toTell)
				listener.OnLocationChanged (location);
		}
	}
}
