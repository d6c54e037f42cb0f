// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using System.Net;
using System.Net.Sockets;

namespace Android.Hardware.Usb
{
	/// <summary>
	/// The USB devices attached to the host: at first those its setting ANDROID_USB_DEVICES lists, as
	/// "vendorId,productId,link" entries separated by ';', the ids decimal or hexadecimal with "0x", the link the
	/// TCP endpoint of the device's end (e.g. "0x0b00,0x0060,127.0.0.1:7002"). The host grants each permission asked.
	/// </summary>
	public partial class UsbManager : Java.Lang.Object
	{
		public const string ExtraDevice = "device";
		public const string ExtraPermissionGranted = "permission";

		public virtual IDictionary<string, UsbDevice> DeviceList { get; } = (Environment.GetEnvironmentVariable ("ANDROID_USB_DEVICES") ?? "")
			.Split (';', StringSplitOptions.RemoveEmptyEntries).Select (d => d.Split (','))
			.Select ((d, i) => ($"/dev/bus/usb/001/{i + 1:D3}", new UsbDevice (Id (d [0]), Id (d [1]), IPEndPoint.Parse (d [2]))))
			.ToDictionary ();

		static int Id (string id) => id.StartsWith ("0x", StringComparison.OrdinalIgnoreCase) ? Convert.ToInt32 (id [2..], 16) : int.Parse (id);

		/// <summary>The driver grants it: a moment later (the dialog's answer) the app's intent is sent with the device and the grant.</summary>
		public virtual void RequestPermission (UsbDevice? device, Android.App.PendingIntent? pi)
		{
			pi?.Intent.PutExtra (ExtraDevice, device).PutExtra (ExtraPermissionGranted, true);
			Task.Delay (100).ContinueWith (_ => pi?.Send ());
		}

		/// <summary>Connects to the device's end; null when it cannot be reached (as Android answers a device it cannot open).</summary>
		public virtual UsbDeviceConnection? OpenDevice (UsbDevice? device)
		{
			if (device?.Link == null)
				return null;
			var link = new Socket (SocketType.Stream, ProtocolType.Tcp);
			try {
				link.Connect (device.Link);
				return new UsbDeviceConnection (link);
			} catch (SocketException) {
				link.Dispose ();
				return null;
			}
		}
	}
}
