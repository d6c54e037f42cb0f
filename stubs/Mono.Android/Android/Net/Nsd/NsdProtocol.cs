// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Net.Nsd
{
	public enum NsdProtocol
	{
		DnsSd = 1,
	}
}
