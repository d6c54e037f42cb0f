/*
 * Wraps a Java error message built from an ErrorReason object. The nested ErrorReason holds three
 * int constants, for timeout, socket and message length. Its only constructor is internal and
 * wraps an existing Java reference, so every ErrorReason stands for a Java object that already
 * exists. None of the int constants can be passed to the ErrorMessage constructor directly. The
 * constructor forwards the reason to Java, sending null as a null reference.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.ThreadIO.Message {
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='ErrorMessage']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/message/ErrorMessage", DoNotGenerateAcw=true)]
	public partial class ErrorMessage : global::EU.Nets.Cynolia.ThreadIO.Message.Message {
		// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='ErrorMessage']/class[@name='ErrorReason']"
		[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/message/ErrorMessage$ErrorReason", DoNotGenerateAcw=true)]
		public sealed partial class ErrorReason : global::Java.Lang.Object {

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='ErrorMessage']/class[@name='ErrorReason']/field[@name='MESSAGE_LENGTH']"
			[Register ("MESSAGE_LENGTH")]
			public const int MessageLength = (int) 2;

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='ErrorMessage']/class[@name='ErrorReason']/field[@name='SOCKET']"
			[Register ("SOCKET")]
			public const int Socket = (int) 1;

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='ErrorMessage']/class[@name='ErrorReason']/field[@name='TIMEOUT']"
			[Register ("TIMEOUT")]
			public const int Timeout = (int) 0;

			/// <summary>
			/// The constants above are C# consts, so their values 0, 1 and 2 are compiled into
			/// calling code and never read from Java at run time. A changed Java value only reaches
			/// callers after they are rebuilt.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[EditorBrowsable (EditorBrowsableState.Never)]
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Gives the base machinery ErrorReason's own member table.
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
			/// The only way to get an ErrorReason: wrapping a Java reference. Being internal, it is
			/// closed to code outside this assembly.
			/// </summary>
			internal ErrorReason (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Member table for the nested Java class, named with the $ separator that JNI uses for
			/// inner classes.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/threadIO/message/ErrorMessage$ErrorReason", typeof (ErrorReason));
		}


		/// <summary>
		/// Class handle for ErrorMessage, distinct from ErrorReason's.
		/// </summary>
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
		/// Wraps an existing Java ErrorMessage handed to managed code.
		/// </summary>
		protected ErrorMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='ErrorMessage']/constructor[@name='ErrorMessage' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.threadIO.message.ErrorMessage.ErrorReason']]"
		[Register (".ctor", "(Leu/nets/cynolia/threadIO/message/ErrorMessage$ErrorReason;)V", "")]
		public unsafe ErrorMessage (global::EU.Nets.Cynolia.ThreadIO.Message.ErrorMessage.ErrorReason reason) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when the runtime is binding this peer to an existing Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null reason becomes a null Java reference, so handling null is left to the
				// Java constructor.
				__args [0] = new JniArgumentValue (reason == null ? IntPtr.Zero : ((global::Java.Lang.Object) reason).Handle);
				// The signature names the nested ErrorReason class. GetType() lets a managed
				// subclass be created as its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Leu/nets/cynolia/threadIO/message/ErrorMessage$ErrorReason;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor only after SetHandle, so Java callbacks during
				// construction can find this peer.
				_members.InstanceMethods.FinishCreateInstance ("(Leu/nets/cynolia/threadIO/message/ErrorMessage$ErrorReason;)V", this, __args);
			} finally {
				// Keeps the reason and its Java reference alive until the JNI calls using its
				// handle have finished.
				global::System.GC.KeepAlive (reason);
			}
		}

		/// <summary>
		/// Member table for ErrorMessage, used by class_ref and the constructor.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/threadIO/message/ErrorMessage", typeof (ErrorMessage));
	}
}
