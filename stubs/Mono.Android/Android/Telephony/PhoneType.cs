// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Telephony
{
	public enum PhoneType
	{
		None = 0,
		Gsm = 1,
		Cdma = 2,
		Sip = 3,
	}
}
