// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content.PM
{
	[Flags]
	public enum ForegroundService
	{
		TypeNone = 0,
		TypeLocation = 8,
	}
}
