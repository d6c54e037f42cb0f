using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Protocols.Dfs13
{
	[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/DeviceAttributesData", DoNotGenerateAcw=true)]
	public class DeviceAttributesData : global::Java.Lang.Object
	{
		/// <summary>
		/// Managed peer of the Java attributes of the terminal device that DFS13_ControllerSM is
		/// built with. The JNI name must match the Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/DeviceAttributesData", typeof (DeviceAttributesData));

		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java reference it receives.
		/// </summary>
		protected DeviceAttributesData (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
