// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register ("java/lang/Thread", DoNotGenerateAcw = true)]
	public partial class Thread : Object, IRunnable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Thread", typeof (Thread));

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		protected Thread (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public virtual void Run ()
		{
		}
	}
}
