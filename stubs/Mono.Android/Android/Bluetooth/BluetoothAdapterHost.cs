// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Bluetooth
{
	/// <summary>
	/// The host's Bluetooth adapter: on, and paired with the devices the host adds to BondedDevices:
	/// at first those its setting ANDROID_BLUETOOTH_DEVICES lists, as "name,address,link" entries
	/// separated by ';', where the link is the TCP endpoint of the device's end (e.g.
	/// "Meter,00:11:22:33:44:55,127.0.0.1:7001").
	/// </summary>
	public partial class BluetoothAdapter
	{
		static readonly BluetoothAdapter defaultAdapter = new ();

		public static BluetoothAdapter? DefaultAdapter => defaultAdapter;

		public const string ActionStateChanged = "android.bluetooth.adapter.action.STATE_CHANGED";

		public virtual bool IsEnabled => State == State.On;

		public virtual State State { get; private set; } = State.On;

		public virtual bool IsDiscovering { get; private set; }

		public virtual bool Enable ()
		{
			State = State.On;
			return true;
		}

		public virtual bool Disable ()
		{
			State = State.Off;
			IsDiscovering = false;
			return true;
		}

		public virtual bool StartDiscovery () => IsDiscovering = IsEnabled;

		public virtual bool CancelDiscovery ()
		{
			IsDiscovering = false;
			return true;
		}

		public virtual ICollection<BluetoothDevice>? BondedDevices { get; } = (Environment.GetEnvironmentVariable ("ANDROID_BLUETOOTH_DEVICES") ?? "")
			.Split (';', StringSplitOptions.RemoveEmptyEntries).Select (d => d.Split (',')).Select (d => new BluetoothDevice (d [1], d [0], System.Net.IPEndPoint.Parse (d [2]))).ToList ();

		public virtual BluetoothDevice? GetRemoteDevice (string? address) =>
			BondedDevices?.FirstOrDefault (d => string.Equals (d.Address, address, StringComparison.OrdinalIgnoreCase)) ?? new BluetoothDevice (address);
	}
}
