// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	[Flags]
	public enum StopForegroundFlags
	{
		Remove = 1,
		Detach = 2,
	}
}
