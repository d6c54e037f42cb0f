// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Bluetooth
{
	public enum GattStatus
	{
		Success = 0,
		Failure = 257,
	}
}
