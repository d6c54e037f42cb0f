// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;
using Java.Interop;

namespace Android.Hardware.Usb
{
	[Register ("android/hardware/usb/UsbDevice", DoNotGenerateAcw = true)]
	public partial class UsbDevice : Java.Lang.Object
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("android/hardware/usb/UsbDevice", typeof (UsbDevice));

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		protected UsbDevice (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public UsbDevice ()
		{
		}
	}
}
