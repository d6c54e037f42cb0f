// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Bluetooth
{
	public partial class BluetoothGattDescriptor : Java.Lang.Object
	{
		byte[]? value;

		public static IList<byte> EnableNotificationValue => new byte [] { 0x01, 0x00 };

		public virtual byte[]? GetValue () => value;

		public virtual bool SetValue (byte[]? value)
		{
			this.value = value;
			return true;
		}
	}
}
