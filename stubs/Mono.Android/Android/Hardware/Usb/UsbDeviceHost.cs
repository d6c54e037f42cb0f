// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Hardware.Usb
{
	public partial class UsbDevice
	{
		public virtual int VendorId { get; init; }

		public virtual int ProductId { get; init; }

		public IList<UsbInterface> Interfaces { get; } = new List<UsbInterface> ();

		public virtual UsbInterface? GetInterface (int index) => index >= 0 && index < Interfaces.Count ? Interfaces [index] : null;
	}
}
