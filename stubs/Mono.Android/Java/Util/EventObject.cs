// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;
using Java.Interop;

namespace Java.Util
{
	/// <summary>A Java event; with no Java VM the source is kept in the peer.</summary>
	[Register ("java/util/EventObject", DoNotGenerateAcw = true)]
	public partial class EventObject : Java.Lang.Object, Java.IO.ISerializable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/util/EventObject", typeof (EventObject));

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		protected EventObject (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		readonly Java.Lang.Object? source;

		public EventObject (Java.Lang.Object? source)
		{
			this.source = source;
		}

		public virtual Java.Lang.Object? Source => source;
	}
}
