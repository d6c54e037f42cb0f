/*
 * Wraps a Java event object, derived from java.util.EventObject, that carries an int error code
 * and an error string besides the event source. Managed code reads and writes both values through
 * virtual properties that call the Java getters and setters. Each of the four accessors also has a
 * cached delegate and an n_ method. When a managed subclass overrides ErrorCode or ErrorString,
 * Java calls to getErrorCode, setErrorCode, getErrorString or setErrorString are routed to the
 * override. One constructor creates the Java object from the source alone, the other from the
 * source plus both error values.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace EU.Nets.Cynolia.Client {
	/// <include file="Documentation/eu.nets.cynolia.client/CynoliaErrorEventArgs.xml" path="/docs/argument[@name='source']/doc/format/**[node()[local-name() != 'text']]" />
	/// <include file="Documentation/eu.nets.cynolia.client/CynoliaErrorEventArgs.xml" path="/docs/summary/doc/format/**[node()[local-name() != 'text']]" />
	/// <java-name>
	/// eu/nets/cynolia/client/CynoliaErrorEventArgs
	/// </java-name>
	[global::Android.Runtime.Register ("eu/nets/cynolia/client/CynoliaErrorEventArgs", DoNotGenerateAcw=true)]
	public class CynoliaErrorEventArgs : global::Java.Util.EventObject {
		/// <summary>
		/// Shared lookup table for this class's constructors and methods, keyed by name and JNI
		/// signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/client/CynoliaErrorEventArgs", typeof (CynoliaErrorEventArgs));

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
		/// The runtime uses this to wrap an existing Java event object, such as one passed to a
		/// listener from Java.
		/// </summary>
		protected CynoliaErrorEventArgs (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Object;)V", "")]
		public unsafe CynoliaErrorEventArgs (global::Java.Lang.Object? source) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java-side construction is activating this peer,
			// so no second Java object is made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null source becomes a null Java reference. Java.Lang.Object wrappers are
				// passed by their handle, with no new reference created.
				__args [0] = new JniArgumentValue ((source == null) ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;)V", this, __args);
			} finally {
				// Keeps the source wrapper alive until the Java constructor returns, because only
				// its raw handle is in __args.
				global::System.GC.KeepAlive (source);
			}
		}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Object;ILjava/lang/String;)V", "")]
		public unsafe CynoliaErrorEventArgs (global::Java.Lang.Object? source, int errorCode, string? errorString) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The string is converted before the try so that finally deletes only a reference that
			// exists. If the Java object keeps the string, it holds its own reference.
			IntPtr native_errorString = JNIEnv.NewString (errorString);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((source == null) ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
				// Arguments follow the signature order (Object, int, String). For example, passing
				// (sender, 5, "timeout") fills slots 0, 1 and 2 with sender's handle, 5 and the
				// new Java string.
				__args [1] = new JniArgumentValue (errorCode);
				__args [2] = new JniArgumentValue (native_errorString);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;ILjava/lang/String;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;ILjava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_errorString);
				global::System.GC.KeepAlive (source);
			}
		}

		static Delegate? cb_getErrorCode;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the getErrorCode connector. The delegate is kept in a static field so it
		/// stays alive while Java can call it.
		/// </summary>
		static Delegate GetGetErrorCodeHandler ()
		{
			if (cb_getErrorCode == null)
				cb_getErrorCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetErrorCode);
			return cb_getErrorCode;
		}

		static int n_GetErrorCode (IntPtr jnienv, IntPtr native__this)
		{
			// The int goes back to Java by value, so no reference handling is needed, unlike the
			// string callbacks.
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaErrorEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ErrorCode;
		}
#pragma warning restore 0169

		static Delegate? cb_setErrorCode_I;
#pragma warning disable 0169
		static Delegate GetSetErrorCode_IHandler ()
		{
			if (cb_setErrorCode_I == null)
				cb_setErrorCode_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetErrorCode_I);
			return cb_setErrorCode_I;
		}

		static void n_SetErrorCode_I (IntPtr jnienv, IntPtr native__this, int errorCode)
		{
			// Routes a Java setErrorCode call on an overriding instance to the managed ErrorCode
			// setter.
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaErrorEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ErrorCode = errorCode;
		}
#pragma warning restore 0169

		static Delegate? cb_getErrorString;
#pragma warning disable 0169
		static Delegate GetGetErrorStringHandler ()
		{
			if (cb_getErrorString == null)
				cb_getErrorString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetErrorString);
			return cb_getErrorString;
		}

		static IntPtr n_GetErrorString (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaErrorEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a local reference that becomes the method's return value to Java.
			// JNI frees the local references of a native call when it returns, so none is deleted
			// here.
			return JNIEnv.NewString (__this.ErrorString);
		}
#pragma warning restore 0169

		static Delegate? cb_setErrorString_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetErrorString_Ljava_lang_String_Handler ()
		{
			if (cb_setErrorString_Ljava_lang_String_ == null)
				cb_setErrorString_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetErrorString_Ljava_lang_String_);
			return cb_setErrorString_Ljava_lang_String_;
		}

		static void n_SetErrorString_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_errorString)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaErrorEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer: the argument reference belongs to the Java caller and must not be
			// deleted here. GetString only copies the characters.
			var errorString = JNIEnv.GetString (native_errorString, JniHandleOwnership.DoNotTransfer)!;
			__this.ErrorString = errorString;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaErrorEventArgs']/method[@name='getErrorCode' and count(parameter)=0]"
		public virtual unsafe int ErrorCode {
			[global::Android.Runtime.Register ("getErrorCode", "()I", "GetGetErrorCodeHandler")]
			get {
				const string __id = "getErrorCode.()I";
				try {
					// Calls the Java getter rather than reading a field, so a Java subclass
					// override of getErrorCode takes effect.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "This is generated code and is intended to be simple. Don't take dependency on .NET 6+-only API just to use a helper that may not even help (which is very uncommon for source-generated code in bindings).")]
			[global::Android.Runtime.Register ("setErrorCode", "(I)V", "GetSetErrorCode_IHandler")]
			set {
				// setErrorCode receives the value as its single int argument.
				const string __id = "setErrorCode.(I)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaErrorEventArgs']/method[@name='getErrorString' and count(parameter)=0]"
		public virtual unsafe string ErrorString {
			[global::Android.Runtime.Register ("getErrorString", "()Ljava/lang/String;", "GetGetErrorStringHandler")]
			get {
				const string __id = "getErrorString.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString copies the characters and releases the getter's local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "This is generated code and is intended to be simple. Don't take dependency on .NET 6+-only API just to use a helper that may not even help (which is very uncommon for source-generated code in bindings).")]
			[global::Android.Runtime.Register ("setErrorString", "(Ljava/lang/String;)V", "GetSetErrorString_Ljava_lang_String_Handler")]
			set {
				const string __id = "setErrorString.(Ljava/lang/String;)V";
				// Converted before the try so that the finally block always deletes it. A null
				// value reaches Java as null.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

	}
}
