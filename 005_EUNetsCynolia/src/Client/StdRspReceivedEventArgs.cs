using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Client
{
	[global::Android.Runtime.Register ("eu/nets/cynolia/client/StdRspReceivedEventArgs", DoNotGenerateAcw=true)]
	public partial class StdRspReceivedEventArgs : global::Java.Util.EventObject
	{
		/// <summary>
		/// Managed peer of the Java event for a standard response received from the terminal, handed to
		/// ICynoliaCtrlEventListener. The JNI name must match the Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/client/StdRspReceivedEventArgs", typeof (StdRspReceivedEventArgs));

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
		protected StdRspReceivedEventArgs (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Ljava/lang/Object;)V", "")]
		public unsafe StdRspReceivedEventArgs (global::Java.Lang.Object? source)
			: base ((global::System.IntPtr) 0, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when this peer wraps an existing Java object, so no new
			// instance is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (source == null ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (source);
			}
		}

	}
}
