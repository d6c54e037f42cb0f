/*
 * Wraps a Java runtime exception that takes a message string. The base Java.Lang.RuntimeException
 * derives, through Java.Lang.Throwable, from System.Exception, so instances can be thrown and
 * caught in managed code. A CynoliaException raised in Java that reaches managed code can arrive
 * wrapped as this type through the protected constructor. Only the message constructor is exposed.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace EU.Nets.Cynolia.Client {
	/// <include file="Documentation/eu.nets.cynolia.client/CynoliaException.xml" path="/docs/argument[@name='msg']/doc/format/**[node()[local-name() != 'text']]" />
	/// <include file="Documentation/eu.nets.cynolia.client/CynoliaException.xml" path="/docs/summary/doc/format/**[node()[local-name() != 'text']]" />
	/// <java-name>
	/// eu/nets/cynolia/client/CynoliaException
	/// </java-name>
	[global::Android.Runtime.Register ("eu/nets/cynolia/client/CynoliaException", DoNotGenerateAcw=true)]
	public class CynoliaException : global::Java.Lang.RuntimeException {
		/// <summary>
		/// Shared lookup table for this exception class, used by the message constructor to find
		/// the Java constructor.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/client/CynoliaException", typeof (CynoliaException));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "This is generated code and is intended to be simple. Don't take dependency on .NET 6+-only API just to use a helper that may not even help (which is very uncommon for source-generated code in bindings).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "This is generated code and is intended to be simple. Don't take dependency on .NET 6+-only API just to use a helper that may not even help (which is very uncommon for source-generated code in bindings).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "This is generated code and is intended to be simple. Don't take dependency on .NET 6+-only API just to use a helper that may not even help (which is very uncommon for source-generated code in bindings).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java exception instance that already exists, for example
		/// when one crosses from Java into managed code.
		/// </summary>
		protected CynoliaException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe CynoliaException (string? msg) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the Java side made the object first and this peer is only being
			// activated for it.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// A null msg becomes a null Java string. The conversion happens before the try so that
			// finally deletes only a real reference.
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_msg);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", this.GetType (), __args);
				// SetHandle binds the new Java object before its constructor runs, so callbacks
				// during construction reach this instance.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// The Java exception keeps its own reference to the message if it stores one, so
				// this local reference can always be deleted.
				JNIEnv.DeleteLocalRef (native_msg);
			}
		}
	}
}
