// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Bluetooth
{
	/// <summary>
	/// The host's Bluetooth adapter: on, and paired with the devices the host adds to BondedDevices
	/// (none at first).
	/// </summary>
	public partial class BluetoothAdapter
	{
		static readonly BluetoothAdapter defaultAdapter = new ();

		public static BluetoothAdapter? DefaultAdapter => defaultAdapter;

		public virtual bool IsEnabled => true;

		public virtual ICollection<BluetoothDevice>? BondedDevices { get; } = new List<BluetoothDevice> ();

		public virtual BluetoothDevice? GetRemoteDevice (string? address) =>
			BondedDevices?.FirstOrDefault (d => string.Equals (d.Address, address, StringComparison.OrdinalIgnoreCase)) ?? new BluetoothDevice (address);
	}
}
