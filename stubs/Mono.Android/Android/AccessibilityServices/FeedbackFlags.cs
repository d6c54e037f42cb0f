// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.AccessibilityServices
{
	[Flags]
	public enum FeedbackFlags
	{
		Spoken = 1,
		Haptic = 2,
		Audible = 4,
		Visual = 8,
		Generic = 16,
		Braille = 32,
		AllMask = -1,
		All = -1,
	}
}
