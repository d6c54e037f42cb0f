// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.OS
{
	public enum BatteryProperty
	{
		ChargeCounter = 1,
		CurrentNow = 2,
		CurrentAverage = 3,
		Capacity = 4,
		EnergyCounter = 5,
	}
}
