// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Bluetooth
{
	public partial class BluetoothGattCharacteristic : Java.Lang.Object
	{
		byte[]? value;

		public BluetoothGattCharacteristic (Java.Util.UUID uuid)
		{
			Uuid = uuid;
		}

		public virtual Java.Util.UUID? Uuid { get; }

		public virtual IList<BluetoothGattDescriptor>? Descriptors { get; } = new List<BluetoothGattDescriptor> ();

		public virtual byte[]? GetValue () => value;

		public virtual bool SetValue (byte[]? value)
		{
			this.value = value;
			return true;
		}
	}
}
