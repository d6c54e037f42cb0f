// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;

namespace Android.Bluetooth
{
	public interface IBluetoothProfileServiceListener : IJavaObject, IDisposable
	{
		void OnServiceConnected ([GeneratedEnum] ProfileType profile, IBluetoothProfile? proxy);

		void OnServiceDisconnected ([GeneratedEnum] ProfileType profile);
	}
}
