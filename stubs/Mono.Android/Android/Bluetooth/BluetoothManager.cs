// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Bluetooth
{
	/// <summary>The host's Bluetooth service: its one adapter.</summary>
	public partial class BluetoothManager : Java.Lang.Object
	{
		public virtual BluetoothAdapter? Adapter => BluetoothAdapter.DefaultAdapter;

		/// <summary>The host keeps no profile connection state: it answers disconnected (only logged).</summary>
		public virtual ProfileState GetConnectionState (BluetoothDevice? device, ProfileType profile) => ProfileState.Disconnected;
	}
}
