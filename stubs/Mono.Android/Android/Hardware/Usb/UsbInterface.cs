// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Hardware.Usb
{
	public partial class UsbInterface : Java.Lang.Object
	{
		public IList<UsbEndpoint> Endpoints { get; } = new List<UsbEndpoint> ();

		public virtual UsbEndpoint? GetEndpoint (int index) => index >= 0 && index < Endpoints.Count ? Endpoints [index] : null;
	}
}
