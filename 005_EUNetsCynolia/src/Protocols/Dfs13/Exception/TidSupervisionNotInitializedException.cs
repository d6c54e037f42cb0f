/*
 * Exposes a Java exception class to managed code so it can be created, thrown and caught as a
 * Java.Lang.Exception. A static peer-member table bound to the Java class name supplies the class
 * reference and the constructor calls. Each public constructor returns early if a Java object is
 * already attached. Otherwise it builds one in two steps, passing either a message string or a
 * cause throwable.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Protocols.Dfs13.Exception
{
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13.exception']/class[@name='TidSupervisionNotInitializedException']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/exception/TidSupervisionNotInitializedException", DoNotGenerateAcw=true)]
	public class TidSupervisionNotInitializedException : global::Java.Lang.Exception
	{
		/// <summary>
		/// Keyed by the class's JNI name, which must match the Java class exactly for the class and
		/// constructor lookups below to resolve.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/exception/TidSupervisionNotInitializedException", typeof (TidSupervisionNotInitializedException));

		/// <summary>
		/// Returns the JNI handle of the Java class, the same value ThresholdClass reports.
		/// </summary>
		internal static new IntPtr class_ref {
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
		protected override IntPtr ThresholdClass {
			// Together with ThresholdType, tells the base wrapper which Java class and managed
			// type this binding stands for.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference, with ownership handled as the transfer argument says.
		/// </summary>
		protected TidSupervisionNotInitializedException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13.exception']/class[@name='TidSupervisionNotInitializedException']/constructor[@name='TidSupervisionNotInitializedException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe TidSupervisionNotInitializedException (string? message)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means the Java object exists, so stopping here avoids creating
			// a second one.
			if (Handle != IntPtr.Zero)
				return;

			// The Java string is a local reference, freed in the finally block whether creation
			// succeeds or throws.
			var native_message = JNIEnv.NewString (message);
			try 				{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_message);
				// The handle must be attached between StartCreateInstance and FinishCreateInstance
				// so the finishing call acts on this wrapper; TransferLocalRef hands the returned
				// local reference to the wrapper.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			}
			finally {
			JNIEnv.DeleteLocalRef (native_message);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13.exception']/class[@name='TidSupervisionNotInitializedException']/constructor[@name='TidSupervisionNotInitializedException' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Throwable;)V", "")]
		public unsafe TidSupervisionNotInitializedException (global::Java.Lang.Throwable? cause)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null cause passes a null Java reference, giving an exception with no cause.
				__args [0] = new JniArgumentValue ((cause == null) ? IntPtr.Zero : cause.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Throwable;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Throwable;)V", this, __args);
			} finally {
				// Keeps the cause wrapper, and so its handle, alive until the Java constructor has
				// returned.
				global::System.GC.KeepAlive (cause);
			}
		}

	}
}
