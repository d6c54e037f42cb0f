// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Net
{
	public partial class InetAddress : Java.Lang.Object
	{
		public InetAddress (string hostAddress)
		{
			HostAddress = hostAddress;
		}

		public string? HostAddress { get; }
	}
}
