// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Bluetooth
{
	/// <summary>
	/// An RFCOMM socket to a device. The host's radio reaches no device, so connecting fails as
	/// Android's does, with an IOException.
	/// </summary>
	public partial class BluetoothSocket : Java.Lang.Object
	{
		public BluetoothSocket (BluetoothDevice device)
		{
			RemoteDevice = device;
		}

		public virtual BluetoothDevice? RemoteDevice { get; }

		public virtual bool IsConnected { get; private set; }

		public virtual Task ConnectAsync () =>
			Task.FromException (new Java.IO.IOException ($"read failed, socket might closed or timeout: no device {RemoteDevice?.Address} in range"));

		/// <summary>The socket's streams: with no link they are at their end at once.</summary>
		public virtual System.IO.Stream? InputStream => System.IO.Stream.Null;

		public virtual System.IO.Stream? OutputStream => System.IO.Stream.Null;

		public virtual void Close () => IsConnected = false;
	}
}
