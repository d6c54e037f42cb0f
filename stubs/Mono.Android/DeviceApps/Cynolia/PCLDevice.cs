// Stand-in for the Cynolia SDK's Java side (eu.nets.cynolia.pcl.PCLDevice, not served here): only the members this project calls.

using Android.Bluetooth;

namespace DeviceApps.Cynolia
{
	/// <summary>A paired reader: its Bluetooth device.</summary>
	sealed class PCLDevice (BluetoothDevice device)
	{
		public BluetoothDevice getDevice () => device;
	}
}
