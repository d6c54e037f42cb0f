// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	public enum AppOpsManagerMode
	{
		Allowed = 0,
		Ignored = 1,
		Errored = 2,
		Default = 3,
	}
}
