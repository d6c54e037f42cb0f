// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	public enum StartCommandResult
	{
		NotSticky = 2,
		Sticky = 1,
		RedeliverIntent = 3,
	}
}
