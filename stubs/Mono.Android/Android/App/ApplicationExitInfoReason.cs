// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	public enum ApplicationExitInfoReason
	{
		Unknown = 0,
		ExitSelf = 1,
		Signaled = 2,
		LowMemory = 3,
		Crash = 4,
		CrashNative = 5,
		Anr = 6,
		InitializationFailure = 7,
		PermissionChange = 8,
		ExcessiveResourceUsage = 9,
		UserRequested = 10,
		UserStopped = 11,
		DependencyDied = 12,
		Other = 13,
	}
}
