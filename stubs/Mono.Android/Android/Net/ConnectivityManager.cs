// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Net
{
	/// <summary>The host is connected, over Wi-Fi.</summary>
	public partial class ConnectivityManager : Java.Lang.Object
	{
		public virtual NetworkInfo? ActiveNetworkInfo => new NetworkInfo (ConnectivityType.Wifi, true);

		public virtual Network? ActiveNetwork => new Network (TransportType.Wifi);

		public virtual NetworkCapabilities? GetNetworkCapabilities (Network? network) => network == null ? null : new NetworkCapabilities (network.Transport);
	}
}
