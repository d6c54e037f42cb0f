// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Bluetooth
{
	public partial class BluetoothDevice
	{
		/// <param name="link">Where the device's end of the link is (the host's TCP endpoint), or null for a device out of range.</param>
		public BluetoothDevice (string? address, string? name = null, System.Net.IPEndPoint? link = null)
		{
			Address = address;
			Name = name;
			Link = link;
		}

		public System.Net.IPEndPoint? Link { get; }

		public virtual string? Address { get; }

		public virtual string? Name { get; }

		public const string ActionFound = "android.bluetooth.device.action.FOUND";
		public const string ExtraDevice = "android.bluetooth.device.extra.DEVICE";
		public const string ExtraRssi = "android.bluetooth.device.extra.RSSI";

		/// <summary>Bonded when the host's adapter lists it among its paired devices.</summary>
		public virtual Bond BondState => BluetoothAdapter.DefaultAdapter?.BondedDevices?.Any (d => d.Address == Address) == true ? Bond.Bonded : Bond.None;

		public virtual BluetoothSocket? CreateRfcommSocketToServiceRecord (Java.Util.UUID? uuid) => new BluetoothSocket (this);

		public virtual BluetoothGatt? ConnectGatt (Android.Content.Context? context, bool autoConnect, BluetoothGattCallback? callback) =>
			callback == null ? null : new BluetoothGatt (this, callback);

		public virtual BluetoothGatt? ConnectGatt (Android.Content.Context? context, bool autoConnect, BluetoothGattCallback? callback, BluetoothTransports transport) =>
			ConnectGatt (context, autoConnect, callback);
	}
}
