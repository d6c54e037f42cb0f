/*
 * Wraps a Java Message subclass that carries no data. Its only behaviour is a parameterless
 * constructor that creates the Java object.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.ThreadIO.Message {
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='CloseMessage']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/message/CloseMessage", DoNotGenerateAcw=true)]
	public partial class CloseMessage : global::EU.Nets.Cynolia.ThreadIO.Message.Message {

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
		/// Wraps an existing Java CloseMessage when one reaches managed code.
		/// </summary>
		protected CloseMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='CloseMessage']/constructor[@name='CloseMessage' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CloseMessage () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Leaves an already bound peer alone instead of creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// No arguments, so the argument array is null. GetType() gives a managed subclass its
			// own Java class, and SetHandle runs before FinishCreateInstance.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Member table keyed by the Java class name in the message package.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/threadIO/message/CloseMessage", typeof (CloseMessage));
	}
}
