/*
 * Wraps a Java RuntimeException subclass so it can be created from managed code and recognised
 * when it arrives from Java, and only a parameterless constructor is bound. Inside
 * EU.Nets.Cynolia.ThreadIO the short name refers to this type, not System.NotImplementedException,
 * because types in the enclosing namespace take precedence over those brought in by using System.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.ThreadIO {
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='NotImplementedException']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/NotImplementedException", DoNotGenerateAcw=true)]
	public partial class NotImplementedException : global::Java.Lang.RuntimeException {

		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java exception object when one crosses into managed code.
		/// </summary>
		protected NotImplementedException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='NotImplementedException']/constructor[@name='NotImplementedException' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe NotImplementedException () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when this peer is already bound to a Java object.
			if (Handle != IntPtr.Zero)
				return;

			// With no arguments, null stands in for the argument array. GetType() makes a managed
			// subclass use its own Java class.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/threadIO/NotImplementedException", typeof (NotImplementedException));
	}
}
