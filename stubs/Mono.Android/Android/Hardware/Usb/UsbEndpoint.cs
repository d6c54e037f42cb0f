// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Hardware.Usb
{
	public partial class UsbEndpoint : Java.Lang.Object
	{
		public virtual int MaxPacketSize { get; init; } = 64;

		public virtual int Interval { get; init; }

		/// <summary>Whether data comes in from the device (else it goes out to it).</summary>
		internal bool IsIn { get; init; }
	}
}
