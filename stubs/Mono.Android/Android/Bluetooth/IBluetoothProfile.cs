// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;

namespace Android.Bluetooth
{
	public interface IBluetoothProfile : IJavaObject, IDisposable
	{
	}
}
