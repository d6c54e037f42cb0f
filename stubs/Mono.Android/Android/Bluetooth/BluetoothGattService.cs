// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Bluetooth
{
	public partial class BluetoothGattService : Java.Lang.Object
	{
		public BluetoothGattService (Java.Util.UUID uuid)
		{
			Uuid = uuid;
		}

		public virtual Java.Util.UUID? Uuid { get; }

		public virtual IList<BluetoothGattCharacteristic>? Characteristics { get; } = new List<BluetoothGattCharacteristic> ();
	}
}
