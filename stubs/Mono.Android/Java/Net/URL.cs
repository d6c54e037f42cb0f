// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;
using Java.Interop;

namespace Java.Net
{
	[Register ("java/net/URL", DoNotGenerateAcw = true)]
	public partial class URL : Java.Lang.Object
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/net/URL", typeof (URL));

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		protected URL (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public URL ()
		{
		}
	}
}
