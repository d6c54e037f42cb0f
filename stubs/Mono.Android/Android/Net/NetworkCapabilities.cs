// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Net
{
	public partial class NetworkCapabilities : Java.Lang.Object
	{
		readonly TransportType transport;

		internal NetworkCapabilities (TransportType transport)
		{
			this.transport = transport;
		}

		public virtual bool HasTransport (TransportType transportType) => transport == transportType;
	}
}
