// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using System.Net.Sockets;

namespace Android.Bluetooth
{
	/// <summary>
	/// A GATT client to a device: its link is a TCP connection to the device's end on the host, which
	/// the client opens as it is created; a device with no link is out of range, so the connection
	/// state is reported as failed, as Android's is. On the link each side sends frames: a UUID
	/// (16 bytes, most significant first), the value's length (2 bytes, big-endian) and the value.
	/// A discovery reads the device's service, the first frame its end sends: the service's UUID,
	/// whose value is its characteristics' UUIDs. A characteristic written goes out as its frame;
	/// a frame from the device is a notification of the characteristic it names, once the client
	/// has enabled notifications on it.
	/// </summary>
	public partial class BluetoothGatt : Java.Lang.Object
	{
		readonly Socket socket = new (SocketType.Stream, ProtocolType.Tcp);
		readonly List<BluetoothGattCharacteristic> notifying = new ();
		NetworkStream? link;
		bool closed;
		int down;

		public BluetoothGatt (BluetoothDevice device, BluetoothGattCallback callback)
		{
			Device = device;
			Callback = callback;
			_ = Task.Run (ConnectAsync);
		}

		public virtual BluetoothDevice? Device { get; }

		public BluetoothGattCallback Callback { get; }

		public virtual IList<BluetoothGattService>? Services { get; } = new List<BluetoothGattService> ();

		async Task ConnectAsync ()
		{
			try {
				await socket.ConnectAsync (Device?.Link ?? throw new SocketException ((int) SocketError.HostUnreachable));
			} catch (Exception e) when (e is SocketException or ObjectDisposedException) {
				LinkDown (GattStatus.Failure);
				return;
			}
			link = new NetworkStream (socket, true);
			if (!closed)
				Callback.OnConnectionStateChange (this, GattStatus.Success, ProfileState.Connected);
		}

		/// <summary>Reports the link down once, unless the client is closed.</summary>
		void LinkDown (GattStatus status)
		{
			if (!closed && Interlocked.Exchange (ref down, 1) == 0)
				Callback.OnConnectionStateChange (this, status, ProfileState.Disconnected);
		}

		public virtual bool DiscoverServices ()
		{
			if (link is not { } stream)
				return false;
			_ = Task.Run (async () => {
				try {
					var (uuid, characteristics) = await ReadFrameAsync (stream);
					var service = new BluetoothGattService (uuid);
					for (var i = 0; i + 16 <= characteristics.Length; i += 16)
						service.Characteristics!.Add (new BluetoothGattCharacteristic (Uuid (characteristics.AsSpan (i, 16))));
					Services!.Add (service);
					Callback.OnServicesDiscovered (this, GattStatus.Success);
					while (true) {
						var (named, value) = await ReadFrameAsync (stream);
						BluetoothGattCharacteristic? characteristic;
						lock (notifying)
							characteristic = notifying.FirstOrDefault (c => c.Uuid?.ToString () == named.ToString ());
						if (characteristic != null && characteristic.SetValue (value))
							Callback.OnCharacteristicChanged (this, characteristic);
					}
				} catch (Exception e) when (e is IOException or ObjectDisposedException) {
					LinkDown (GattStatus.Success);
				}
			});
			return true;
		}

		static async Task<(Java.Util.UUID, byte [])> ReadFrameAsync (Stream stream)
		{
			var head = new byte [18];
			await stream.ReadExactlyAsync (head);
			var value = new byte [head [16] << 8 | head [17]];
			await stream.ReadExactlyAsync (value);
			return (Uuid (head.AsSpan (0, 16)), value);
		}

		static Java.Util.UUID Uuid (ReadOnlySpan<byte> bytes) => Java.Util.UUID.FromString (new Guid (bytes, true).ToString ());

		public virtual bool ReadRemoteRssi () => false;

		public virtual bool SetCharacteristicNotification (BluetoothGattCharacteristic? characteristic, bool enable)
		{
			if (characteristic == null)
				return false;
			lock (notifying) {
				notifying.Remove (characteristic);
				if (enable)
					notifying.Add (characteristic);
			}
			return true;
		}

		public virtual bool WriteDescriptor (BluetoothGattDescriptor? descriptor) => false;

		public virtual bool WriteCharacteristic (BluetoothGattCharacteristic? characteristic)
		{
			if (link is not { } stream || characteristic?.Uuid is not { } uuid)
				return false;
			var value = characteristic.GetValue () ?? [];
			try {
				lock (socket)
					stream.Write ([.. Guid.Parse (uuid.ToString ()).ToByteArray (true), (byte) (value.Length >> 8), (byte) value.Length, .. value]);
			} catch (Exception e) when (e is IOException or ObjectDisposedException) {
				return false;
			}
			_ = Task.Run (() => Callback.OnCharacteristicWrite (this, characteristic, GattStatus.Success));
			return true;
		}

		public virtual void Disconnect ()
		{
			socket.Dispose ();
			_ = Task.Run (() => LinkDown (GattStatus.Success));
		}

		public virtual void Close ()
		{
			closed = true;
			socket.Dispose ();
		}
	}
}
