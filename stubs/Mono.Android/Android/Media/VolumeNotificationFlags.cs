// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Media
{
	[Flags]
	public enum VolumeNotificationFlags
	{
		None = 0,
		ShowUi = 1,
		PlaySound = 4,
	}
}
