/*
 * Wraps a Java message built from one string of log text. Its only behaviour is creating the Java
 * object through the String constructor, after which it is used as any other Message.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.ThreadIO {
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='LogCommand']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/LogCommand", DoNotGenerateAcw=true)]
	public partial class LogCommand : global::EU.Nets.Cynolia.ThreadIO.Message.Message {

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
		/// Wraps an existing Java LogCommand when one reaches managed code.
		/// </summary>
		protected LogCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='LogCommand']/constructor[@name='LogCommand' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe LogCommand (string logText) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when the runtime is already binding this peer to an existing Java
			// object, so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// The managed text becomes a new Java string local reference for the call. The finally
			// block deletes it even if the Java constructor throws.
			IntPtr native_logText = JNIEnv.NewString (logText);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_logText);
				// GetType() lets a managed subclass get its own Java class. The handle is set
				// before FinishCreateInstance runs the Java constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_logText);
			}
		}

		/// <summary>
		/// Member table keyed by the Java class name, shared by class_ref and the constructor.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/threadIO/LogCommand", typeof (LogCommand));
	}
}
