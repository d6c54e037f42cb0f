// Stand-in for the Cynolia SDK's Java side (eu.nets.cynolia.pcl.PCLReader, not served here): only the members this project calls.

using Android.Bluetooth;
using Java.Interop;

namespace DeviceApps.Cynolia
{
	/// <summary>
	/// The readers the SDK can link to: the host's paired Bluetooth devices. The one made current is
	/// the one CynoliaCtrl opens.
	/// </summary>
	[JavaClass ("eu/nets/cynolia/pcl/PCLReader")]
	sealed class PCLReader
	{
		internal static BluetoothDevice? Current { get; private set; }

		public PCLReader (Android.Content.Context? applicationContext)
		{
		}

		static IEnumerable<BluetoothDevice> Paired => BluetoothAdapter.DefaultAdapter?.BondedDevices ?? [];

		public List<PCLDevice> getPairedReaders () => Paired.Select (device => new PCLDevice (device)).ToList ();

		/// <summary>Makes the paired reader of this address current; false (and none current) for another address.</summary>
		public bool setCurrentReader (string? device)
		{
			Current = Paired.FirstOrDefault (d => device != null && string.Equals (d.Address, device, StringComparison.OrdinalIgnoreCase));
			return Current != null;
		}
	}
}
