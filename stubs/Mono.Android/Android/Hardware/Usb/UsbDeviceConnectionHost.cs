// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Hardware.Usb
{
	/// <summary>The host has no USB device behind a connection: transfers fail.</summary>
	public partial class UsbDeviceConnection
	{
		public virtual int BulkTransfer (UsbEndpoint? endpoint, byte[]? buffer, int length, int timeout) => -1;

		public virtual bool ClaimInterface (UsbInterface? intf, bool force) => intf != null;

		public virtual void Close ()
		{
		}
	}
}
