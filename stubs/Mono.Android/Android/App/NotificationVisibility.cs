// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	public enum NotificationVisibility
	{
		Secret = -1,
		Private = 0,
		Public = 1,
	}
}
