// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;
using Java.Interop;

namespace Java.IO
{
	[Register ("java/io/DataInputStream", DoNotGenerateAcw = true)]
	public partial class DataInputStream : InputStream
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/io/DataInputStream", typeof (DataInputStream));

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		protected DataInputStream (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public DataInputStream ()
		{
		}
	}
}
