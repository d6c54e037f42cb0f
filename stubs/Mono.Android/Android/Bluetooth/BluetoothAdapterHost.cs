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

		public virtual ICollection<BluetoothDevice>? BondedDevices { get; } = new List<BluetoothDevice> ();

		public virtual BluetoothDevice? GetRemoteDevice (string? address) =>
			BondedDevices?.FirstOrDefault (d => string.Equals (d.Address, address, StringComparison.OrdinalIgnoreCase)) ?? new BluetoothDevice (address);
	}
}
