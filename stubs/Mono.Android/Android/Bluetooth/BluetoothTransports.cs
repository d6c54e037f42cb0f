// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Bluetooth
{
	public enum BluetoothTransports
	{
		Auto = 0,
		Bredr = 1,
		Le = 2,
	}
}
