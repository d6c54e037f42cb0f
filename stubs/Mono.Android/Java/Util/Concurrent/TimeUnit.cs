// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;
using Java.Interop;

namespace Java.Util.Concurrent
{
	[Register ("java/util/concurrent/TimeUnit", DoNotGenerateAcw = true)]
	public partial class TimeUnit : Java.Lang.Enum
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/util/concurrent/TimeUnit", typeof (TimeUnit));

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		protected TimeUnit (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register ("MILLISECONDS")]
		public static TimeUnit? Milliseconds => Java.Lang.Object.GetObject<TimeUnit> (_members.StaticFields.GetObjectValue ("MILLISECONDS.Ljava/util/concurrent/TimeUnit;").Handle, JniHandleOwnership.TransferLocalRef);
	}
}
