// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Bluetooth
{
	/// <summary>
	/// A GATT client to a device. The host's radio reaches no device, so the link never comes up:
	/// the callback hears nothing, and requests that need the link are refused.
	/// </summary>
	public partial class BluetoothGatt : Java.Lang.Object
	{
		public BluetoothGatt (BluetoothDevice device, BluetoothGattCallback callback)
		{
			Device = device;
			Callback = callback;
		}

		public virtual BluetoothDevice? Device { get; }

		public BluetoothGattCallback Callback { get; }

		public virtual IList<BluetoothGattService>? Services { get; } = new List<BluetoothGattService> ();

		public virtual bool DiscoverServices () => false;

		public virtual bool ReadRemoteRssi () => false;

		public virtual bool SetCharacteristicNotification (BluetoothGattCharacteristic? characteristic, bool enable) => characteristic != null;

		public virtual bool WriteDescriptor (BluetoothGattDescriptor? descriptor) => false;

		public virtual bool WriteCharacteristic (BluetoothGattCharacteristic? characteristic) => false;

		public virtual void Disconnect ()
		{
		}

		public virtual void Close ()
		{
		}
	}
}
