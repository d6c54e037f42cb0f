// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Views
{
	[Flags]
	public enum WindowManagerFlags
	{
		NotFocusable = 8,
		NotTouchModal = 32,
		KeepScreenOn = 128,
	}
}
