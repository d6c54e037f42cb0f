// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Bluetooth.LE
{
	public enum ScanSettingsPhy
	{
		Le1m = 1,
		Le2m = 2,
		LeCoded = 3,
		AllSupported = 255,
	}
}
