/*
 * Wraps a Java event object that carries text to print. C# can build it with or without the text
 * and read the text back through JNI. There is no setter, so from C# the text can only be given at
 * construction. The cb_getPrintText delegate lets Java call getPrintText on an object whose class
 * is a managed subclass, routing to that subclass's PrintText override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Client
{
	[global::Android.Runtime.Register ("eu/nets/cynolia/client/PrintTextEventArgs", DoNotGenerateAcw=true)]
	public partial class PrintTextEventArgs : global::Java.Util.EventObject
	{
		/// <summary>
		/// Binds this managed type to its Java class name; the constructors and the PrintText
		/// getter resolve their methods through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/client/PrintTextEventArgs", typeof (PrintTextEventArgs));

		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Holds the getPrintText callback delegate once it has been created; null until the
		/// runtime first requests it.
		/// </summary>
		static Delegate? cb_getPrintText;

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
		/// Lets the runtime wrap an existing Java object instead of creating one.
		/// </summary>
		protected PrintTextEventArgs (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Ljava/lang/Object;)V", "")]
		public unsafe PrintTextEventArgs (global::Java.Lang.Object? source)
			: base ((global::System.IntPtr) 0, JniHandleOwnership.DoNotTransfer)
		{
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

		[Register (".ctor", "(Ljava/lang/Object;Ljava/lang/String;)V", "")]
		public unsafe PrintTextEventArgs (global::Java.Lang.Object? source, string? text)
			: base ((global::System.IntPtr) 0, JniHandleOwnership.DoNotTransfer)
		{
			// A handle set during base construction means Java is creating this object, so no new
			// one is made here.
			if (Handle != IntPtr.Zero)
				return;

			// A local Java string is created for the call and deleted in finally, whether or not
			// construction throws.
			IntPtr native_text = JNIEnv.NewString (text);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Argument order must follow the signature: the source object first, then the
				// string.
				__args [0] = new JniArgumentValue (source == null ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
				__args [1] = new JniArgumentValue (native_text);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;Ljava/lang/String;)V", GetType (), __args);
				// The wrapper takes over the local reference returned by creation; Finish then
				// runs the two-argument constructor.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_text);
				// Frees the temporary string's local slot and keeps source alive until here, after
				// Java has used both.
				global::System.GC.KeepAlive (source);
			}
		}

		/// <summary>
		/// Builds the wrapped delegate for the getPrintText callback on first request and returns
		/// the same one afterwards.
		/// </summary>
		static Delegate GetGetPrintTextHandler ()
		{
			if (cb_getPrintText == null)
				cb_getPrintText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPrintText);
			return cb_getPrintText;
		}

		/// <summary>
		/// Called from Java for a managed subclass: it finds the C# peer without taking over the
		/// reference and reads its possibly overridden PrintText.
		/// </summary>
		static IntPtr n_GetPrintText (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.PrintTextEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The returned new Java string goes back to the JNI caller as the method result.
			return JNIEnv.NewString (__this.PrintText);
		}

		public virtual unsafe string? PrintText {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='PrintTextEventArgs']/method[@name='getPrintText' and count(parameter)=0]"
			[Register ("getPrintText", "()Ljava/lang/String;", "GetGetPrintTextHandler")]
			get {
				// Invokes getPrintText virtually by signature; TransferLocalRef lets GetString
				// release the returned reference after copying the text.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getPrintText.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
