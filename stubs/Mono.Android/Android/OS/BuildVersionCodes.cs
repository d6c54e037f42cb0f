// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.OS
{
	public enum BuildVersionCodes
	{
		JellyBeanMr2 = 18,
		Kitkat = 19,
		Lollipop = 21,
		M = 23,
		N = 24,
		NMr1 = 25,
		O = 26,
		P = 28,
		Q = 29,
		R = 30,
		S = 31,
		Tiramisu = 33,
	}
}
