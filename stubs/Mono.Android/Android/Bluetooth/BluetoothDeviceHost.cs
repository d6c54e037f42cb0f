// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Bluetooth
{
	public partial class BluetoothDevice
	{
		public BluetoothDevice (string? address, string? name = null)
		{
			Address = address;
			Name = name;
		}

		public virtual string? Address { get; }

		public virtual string? Name { get; }
	}
}
