// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Hardware.Usb
{
	/// <summary>
	/// The USB devices attached to the host (none at first); the host grants each permission asked.
	/// </summary>
	public partial class UsbManager : Java.Lang.Object
	{
		public const string ExtraDevice = "device";
		public const string ExtraPermissionGranted = "permission";

		public virtual IDictionary<string, UsbDevice> DeviceList { get; } = new Dictionary<string, UsbDevice> ();

		public virtual void RequestPermission (UsbDevice? device, Android.App.PendingIntent? pi)
		{
			pi?.Intent.PutExtra (ExtraDevice, device).PutExtra (ExtraPermissionGranted, true);
			pi?.Send ();
		}

		public virtual UsbDeviceConnection? OpenDevice (UsbDevice? device) => device == null ? null : new UsbDeviceConnection ();
	}
}
