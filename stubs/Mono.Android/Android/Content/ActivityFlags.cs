// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	[Flags]
	public enum ActivityFlags
	{
		GrantReadUriPermission = 1,
		GrantWriteUriPermission = 2,
		NewTask = 268435456,
		ClearTop = 67108864,
		SingleTop = 536870912,
		ReorderToFront = 131072,
		ClearTask = 32768,
	}
}
