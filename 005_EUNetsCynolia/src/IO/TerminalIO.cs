using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.IO
{
	[global::Android.Runtime.Register ("eu/nets/cynolia/io/TerminalIO", DoNotGenerateAcw=true)]
	public class TerminalIO : global::Java.Lang.Object
	{
		/// <summary>
		/// Managed peer of the Java channel to the terminal that the DFS13 link layer reads and
		/// writes. The JNI name must match the Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/io/TerminalIO", typeof (TerminalIO));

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
		protected TerminalIO (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
