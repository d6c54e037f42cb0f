// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Net
{
	/// <summary>The host is connected, over Wi-Fi.</summary>
	public partial class ConnectivityManager : Java.Lang.Object
	{
		public virtual NetworkInfo? ActiveNetworkInfo => new NetworkInfo (ConnectivityType.Wifi, true);
	}
}
