// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using System.Net.Sockets;

namespace Android.Hardware.Usb
{
	/// <summary>An open device: its bulk transfers are carried over its TCP link (none: they fail).</summary>
	public partial class UsbDeviceConnection
	{
		readonly Socket? link;

		internal UsbDeviceConnection (Socket link)
		{
			this.link = link;
		}

		/// <summary>
		/// Out, the bytes are sent; in, what the device sent is read, waiting up to the timeout (0: no limit).
		/// The count transferred, or -1 when nothing came or the link failed, as Android answers.
		/// </summary>
		public virtual int BulkTransfer (UsbEndpoint? endpoint, byte[]? buffer, int length, int timeout)
		{
			if (link == null || endpoint == null || buffer == null)
				return -1;
			try {
				if (!endpoint.IsIn)
					return link.Send (buffer, 0, length, SocketFlags.None);
				if (!link.Poll (timeout > 0 ? timeout * 1000 : -1, SelectMode.SelectRead))
					return -1;
				var count = link.Receive (buffer, 0, length, SocketFlags.None);
				return count > 0 ? count : -1;
			} catch (Exception e) when (e is SocketException or ObjectDisposedException) {
				return -1;
			}
		}

		public virtual bool ClaimInterface (UsbInterface? intf, bool force) => intf != null;

		public virtual void Close ()
		{
			link?.Dispose ();
		}
	}
}
