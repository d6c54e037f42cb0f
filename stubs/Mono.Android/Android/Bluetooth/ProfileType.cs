// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Bluetooth
{
	public enum ProfileType
	{
		Headset = 1,
		A2dp = 2,
		Gatt = 7,
	}
}
