// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using System.Net.Sockets;

namespace Android.Bluetooth
{
	/// <summary>
	/// An RFCOMM socket to a device: its link is a TCP connection to the device's end on the host.
	/// A device with no link is out of range, so connecting fails as Android's does, with an
	/// IOException; so does reading once the device has closed the link.
	/// </summary>
	public partial class BluetoothSocket : Java.Lang.Object
	{
		public BluetoothSocket (BluetoothDevice device)
		{
			RemoteDevice = device;
		}

		public virtual BluetoothDevice? RemoteDevice { get; }

		public virtual bool IsConnected { get; private set; }

		LinkStream? link;

		public virtual async Task ConnectAsync ()
		{
			var socket = new Socket (SocketType.Stream, ProtocolType.Tcp);
			try {
				await socket.ConnectAsync (RemoteDevice?.Link ?? throw new SocketException ((int) SocketError.HostUnreachable));
			} catch (SocketException e) {
				socket.Dispose ();
				throw new Java.IO.IOException ($"read failed, socket might closed or timeout: {RemoteDevice?.Address}: {e.Message}");
			}
			link = new LinkStream (socket);
			IsConnected = true;
		}

		/// <summary>The socket's streams: with no link they are at their end at once.</summary>
		public virtual System.IO.Stream? InputStream => link ?? System.IO.Stream.Null;

		public virtual System.IO.Stream? OutputStream => link ?? System.IO.Stream.Null;

		public virtual void Close ()
		{
			link?.Dispose ();
			IsConnected = false;
		}

		sealed class LinkStream (Socket socket) : NetworkStream (socket, true)
		{
			public override int Read (byte [] buffer, int offset, int count) =>
				base.Read (buffer, offset, count) is > 0 and var read ? read : throw new Java.IO.IOException ("bt socket closed, read return: -1");
		}
	}
}
