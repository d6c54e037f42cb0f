// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	/// <summary>A boxed Java double; with no Java VM the value is kept in the peer.</summary>
	[Register ("java/lang/Double", DoNotGenerateAcw = true)]
	public partial class Double : Number, IComparable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Double", typeof (Double));

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		protected Double (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		readonly double value;

		public Double (double value)
		{
			this.value = value;
		}

		public double DoubleValue () => value;

		public override string ToString () => value.ToString ();
	}
}
