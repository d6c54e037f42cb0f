// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;

namespace Android.Bluetooth
{
	/// <summary>The events of a GATT client; each is a no-op until overridden.</summary>
	public abstract partial class BluetoothGattCallback : Java.Lang.Object
	{
		public virtual void OnConnectionStateChange (BluetoothGatt? gatt, [GeneratedEnum] GattStatus status, [GeneratedEnum] ProfileState newState)
		{
		}

		public virtual void OnServicesDiscovered (BluetoothGatt? gatt, [GeneratedEnum] GattStatus status)
		{
		}

		public virtual void OnDescriptorRead (BluetoothGatt? gatt, BluetoothGattDescriptor? descriptor, [GeneratedEnum] GattStatus status)
		{
		}

		public virtual void OnDescriptorWrite (BluetoothGatt? gatt, BluetoothGattDescriptor? descriptor, [GeneratedEnum] GattStatus status)
		{
		}

		public virtual void OnCharacteristicChanged (BluetoothGatt? gatt, BluetoothGattCharacteristic? characteristic)
		{
		}

		public virtual void OnCharacteristicRead (BluetoothGatt? gatt, BluetoothGattCharacteristic? characteristic, [GeneratedEnum] GattStatus status)
		{
		}

		public virtual void OnCharacteristicWrite (BluetoothGatt? gatt, BluetoothGattCharacteristic? characteristic, [GeneratedEnum] GattStatus status)
		{
		}

		public virtual void OnMtuChanged (BluetoothGatt? gatt, int mtu, [GeneratedEnum] GattStatus status)
		{
		}

		public virtual void OnPhyRead (BluetoothGatt? gatt, [GeneratedEnum] LE.ScanSettingsPhy txPhy, [GeneratedEnum] LE.ScanSettingsPhy rxPhy, [GeneratedEnum] GattStatus status)
		{
		}

		public virtual void OnPhyUpdate (BluetoothGatt? gatt, [GeneratedEnum] LE.ScanSettingsPhy txPhy, [GeneratedEnum] LE.ScanSettingsPhy rxPhy, [GeneratedEnum] GattStatus status)
		{
		}

		public virtual void OnReadRemoteRssi (BluetoothGatt? gatt, int rssi, [GeneratedEnum] GattStatus status)
		{
		}

		public virtual void OnReliableWriteCompleted (BluetoothGatt? gatt, [GeneratedEnum] GattStatus status)
		{
		}
	}
}
