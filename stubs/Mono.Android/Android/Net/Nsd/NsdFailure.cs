// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Net.Nsd
{
	public enum NsdFailure
	{
		InternalError = 0,
		AlreadyActive = 3,
		MaxLimit = 4,
	}
}
