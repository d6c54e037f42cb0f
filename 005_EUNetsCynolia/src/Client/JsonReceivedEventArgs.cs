/*
 * Wraps a Java event object that carries a JSON string, so C# can create it and read or write its
 * JSON text through JNI. Java can also reach a C# override of that text. Every call goes through
 * the shared _members lookup for the Java class, and constructors, property and native callbacks
 * all resolve Java methods by their JNI signature strings. The constructors create the Java object
 * first and then bind its handle to this instance. The cb_ fields hold callback delegates that are
 * built lazily, when the runtime first asks for them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Client
{
	[global::Android.Runtime.Register ("eu/nets/cynolia/client/JsonReceivedEventArgs", DoNotGenerateAcw=true)]
	public partial class JsonReceivedEventArgs : global::Java.Util.EventObject
	{
		/// <summary>
		/// Binds the Java class name to this managed type; every JNI lookup below, whether for
		/// instance or class members, goes through this one static instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/client/JsonReceivedEventArgs", typeof (JsonReceivedEventArgs));

		/// <summary>
		/// Hides the base class_ref so code at this level gets the handle of this Java class, not
		/// the parent EventObject class.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Cached delegates for the Java-to-C# callbacks; each stays null until its Get...Handler
		/// method first runs and is reused after that.
		/// </summary>
		static Delegate? cb_getJsonData;
		static Delegate? cb_setJsonData_Ljava_lang_String_;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base Java.Lang.Object which Java class and
		/// managed type this level binds, which it uses when dispatching calls made through
		/// subclasses.
		/// </summary>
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
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this wrapper takes over the passed reference.
		/// </summary>
		protected JsonReceivedEventArgs (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Ljava/lang/Object;)V", "")]
		public unsafe JsonReceivedEventArgs (global::Java.Lang.Object? source)
			: base ((global::System.IntPtr) 0, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when Java itself is creating the object and the base
			// construction attached it, so a second Java instance must not be made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null source is sent as a JNI null reference; the Java constructor decides what
				// to do with it.
				__args [0] = new JniArgumentValue (source == null ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;)V", GetType (), __args);
				// TransferLocalRef hands the local reference from object creation to this wrapper,
				// which keeps its own reference from here on.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;)V", this, __args);
			} finally {
				// Keeps source reachable until the Java call has used its handle, so the collector
				// cannot finalize it mid-call.
				global::System.GC.KeepAlive (source);
			}
		}

		[Register (".ctor", "(Ljava/lang/Object;Ljava/lang/String;)V", "")]
		public unsafe JsonReceivedEventArgs (global::Java.Lang.Object? source, string? jsonData)
			: base ((global::System.IntPtr) 0, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Makes a local Java string for the call; the finally block deletes it because JNI
			// local reference slots are limited.
			IntPtr native_jsonData = JNIEnv.NewString (jsonData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (source == null ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
				__args [1] = new JniArgumentValue (native_jsonData);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_jsonData);
				global::System.GC.KeepAlive (source);
			}
		}

		/// <summary>
		/// The runtime asks for this when registering getJsonData for a Java subclass; the wrapped
		/// delegate is built once and the cached one is returned after that.
		/// </summary>
		static Delegate GetGetJsonDataHandler ()
		{
			if (cb_getJsonData == null)
				cb_getJsonData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetJsonData);
			return cb_getJsonData;
		}

		/// <summary>
		/// Runs when Java calls getJsonData on an object backed by a managed subclass: it finds the
		/// C# peer without taking over the reference and returns its JsonData as a new Java string.
		/// </summary>
		static IntPtr n_GetJsonData (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.JsonReceivedEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.JsonData);
		}

		static Delegate GetSetJsonData_Ljava_lang_String_Handler ()
		{
			if (cb_setJsonData_Ljava_lang_String_ == null)
				cb_setJsonData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetJsonData_Ljava_lang_String_);
			return cb_setJsonData_Ljava_lang_String_;
		}

		static void n_SetJsonData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_jsonData)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.JsonReceivedEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer because the argument reference belongs to the JNI caller, not to this
			// method.
			var jsonData = JNIEnv.GetString (native_jsonData, JniHandleOwnership.DoNotTransfer);
			__this.JsonData = jsonData;
		}

		public virtual unsafe string? JsonData {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='JsonReceivedEventArgs']/method[@name='getJsonData' and count(parameter)=0]"
			[Register ("getJsonData", "()Ljava/lang/String;", "GetGetJsonDataHandler")]
			get {
				// Calls getJsonData by signature; TransferLocalRef lets GetString delete the
				// returned local reference after copying the text.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getJsonData.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='JsonReceivedEventArgs']/method[@name='setJsonData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setJsonData", "(Ljava/lang/String;)V", "GetSetJsonData_Ljava_lang_String_Handler")]
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setJsonData.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

	}
}
