// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;
using Java.Interop;

namespace Android.Bluetooth.LE
{
	[Register ("android/bluetooth/le/ScanFilter", DoNotGenerateAcw = true)]
	public partial class ScanFilter : Java.Lang.Object
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("android/bluetooth/le/ScanFilter", typeof (ScanFilter));

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		protected ScanFilter (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public ScanFilter ()
		{
		}
	}
}
