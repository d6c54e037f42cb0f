// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Widget
{
	public enum Orientation
	{
		Horizontal = 0,
		Vertical = 1,
	}
}
