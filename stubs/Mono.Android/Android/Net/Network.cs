// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Net
{
	public partial class Network : Java.Lang.Object
	{
		internal Network (TransportType transport)
		{
			Transport = transport;
		}

		internal TransportType Transport { get; }
	}
}
