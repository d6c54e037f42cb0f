// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Media
{
	[Flags]
	public enum RingtoneType
	{
		Ringtone = 1,
		Notification = 2,
		Alarm = 4,
		All = 7,
	}
}
