// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Hardware.Usb
{
	public partial class UsbDevice
	{
		/// <summary>
		/// A device attached to the host, whose end is the TCP endpoint <paramref name="link"/>: its interface 1
		/// carries the data, endpoint 0 in and endpoint 1 out (interface 0 holds none).
		/// </summary>
		public UsbDevice (int vendorId, int productId, System.Net.IPEndPoint? link)
		{
			VendorId = vendorId;
			ProductId = productId;
			Link = link;
			Interfaces.Add (new UsbInterface ());
			var data = new UsbInterface ();
			data.Endpoints.Add (new UsbEndpoint { IsIn = true });
			data.Endpoints.Add (new UsbEndpoint ());
			Interfaces.Add (data);
		}

		public System.Net.IPEndPoint? Link { get; }

		public virtual int VendorId { get; init; }

		public virtual int ProductId { get; init; }

		public IList<UsbInterface> Interfaces { get; } = new List<UsbInterface> ();

		public virtual UsbInterface? GetInterface (int index) => index >= 0 && index < Interfaces.Count ? Interfaces [index] : null;
	}
}
