// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Views
{
	public enum WindowManagerTypes
	{
		Phone = 2002,
		ApplicationOverlay = 2038,
	}
}
