/*
 * Wraps the Java exception org/ini4j/InvalidFileFormatException, which extends
 * java.io.IOException. A managed caller can construct it with a message, and Java-created
 * instances can be wrapped. Construction from C# turns the message into a Java string and builds
 * the Java object with it. The temporary string reference is released afterward.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Ini4j {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.ini4j']/class[@name='InvalidFileFormatException']"
	[global::Android.Runtime.Register ("org/ini4j/InvalidFileFormatException", DoNotGenerateAcw=true)]
	public class InvalidFileFormatException : global::Java.IO.IOException {
		/// <summary>
		/// Peer-member table keyed to the Java class name; the constructor call below resolves
		/// through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("org/ini4j/InvalidFileFormatException", typeof (InvalidFileFormatException));
		
		
		internal static new global::System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an exception object Java already created; transfer decides whether this wrapper
		/// owns the reference.
		/// </summary>
		protected InvalidFileFormatException (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j']/class[@name='InvalidFileFormatException']/constructor[@name='InvalidFileFormatException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe  InvalidFileFormatException (string? message) : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means a Java peer exists, so no second exception object is
			// made.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// Creates a Java string as a local reference; the finally block frees it even when
			// construction throws.
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				const int __args = 1;
				// A one-slot argument buffer on the stack, matching the single String parameter of
				// the "(Ljava/lang/String;)V" constructor.
				var __argsageArray = stackalloc JniArgumentValue [__args];
				__argsageArray [0] = new JniArgumentValue (native_message);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", this.GetType (), __argsageArray);
				// The handle must be in place before FinishCreateInstance runs.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __argsageArray);
			} finally {
				// The local string reference is needed only for the constructor call.
				JNIEnv.DeleteLocalRef (native_message);
			}
		}
	}
}
