// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Media
{
	public enum Mode
	{
		Normal = 0,
		Ringtone = 1,
		InCall = 2,
		InCommunication = 3,
	}
}
