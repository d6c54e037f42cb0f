// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Net.Nsd
{
	public sealed partial class NsdServiceInfo : Java.Lang.Object
	{
		public string? ServiceName { get; set; }

		public string? ServiceType { get; set; }

		public Java.Net.InetAddress? Host { get; set; }

		public int Port { get; set; }
	}
}
