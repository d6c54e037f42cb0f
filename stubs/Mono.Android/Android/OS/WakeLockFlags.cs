// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.OS
{
	[Flags]
	public enum WakeLockFlags
	{
		Partial = 1,
	}
}
