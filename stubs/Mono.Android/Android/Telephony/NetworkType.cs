// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Telephony
{
	public enum NetworkType
	{
		Unknown = 0,
		Gprs = 1,
		Edge = 2,
		Umts = 3,
		Hspa = 10,
		Lte = 13,
		Nr = 20,
	}
}
