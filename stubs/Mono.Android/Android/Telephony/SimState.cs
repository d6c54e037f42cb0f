// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Telephony
{
	public enum SimState
	{
		Unknown = 0,
		Absent = 1,
		Ready = 5,
	}
}
