/*
 * Wraps a Java thread class so managed code can create it, read and replace its data stream
 * fields, get and set its running flag and push state changes to it. The constructor builds the
 * Java object from a context, a key store, an SSL port, a TCP port and a trust store. The stream
 * properties read and write the Java fields directly, while SocketRunning and NotifySSL call Java
 * methods. Static n_ methods and cached delegates let Java calls reach managed overrides of
 * SocketRunning and NotifySSL. The nested SslState wraps a Java enum, reading its constants from
 * static fields and calling valueOf and values.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Sybeno.Pclservice {

	/// <summary>
	/// Derives from Java.Lang.Thread, so the object is itself a Java thread, and its thread members
	/// come from that base binding.
	/// </summary>
	[global::Android.Runtime.Register ("com/sybeno/pclservice/SslServerThread", DoNotGenerateAcw=true)]
	public class SslServerThread : global::Java.Lang.Thread {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='SslServerThread']/field[@name='m_is']"
		[Register ("m_is")]
		public global::Java.IO.DataInputStream? MIs {
			// Reads the Java field m_is directly, with no getter method. TransferLocalRef hands
			// the returned local reference to the wrapper, so no explicit delete is needed here.
			get {
				const string __id = "m_is.Ljava/io/DataInputStream;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Java.IO.DataInputStream> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "m_is.Ljava/io/DataInputStream;";
				// The value gets a temporary local handle. The Java field keeps its own reference
				// once it is set, so that handle can be deleted straight afterwards.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='SslServerThread']/field[@name='m_os']"
		[Register ("m_os")]
		public global::Java.IO.DataOutputStream? MOs {
			get {
				const string __id = "m_os.Ljava/io/DataOutputStream;";
				// Same field access as MIs, here for m_os.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Java.IO.DataOutputStream> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "m_os.Ljava/io/DataOutputStream;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// The temporary handle is deleted in finally, even if setting the field fails.
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Java class handle from this type's own member table. It hides the one inherited from
		/// Thread.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Points all field and method lookups at the Java class of this type.
			get { return _members; }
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
		/// Wraps a Java object that already exists instead of creating a new one.
		/// </summary>
		protected SslServerThread (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='SslServerThread']/constructor[@name='SslServerThread' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.sybeno.pclutilities.SslObject'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='com.sybeno.pclutilities.SslObject']]"
		[Register (".ctor", "(Landroid/content/Context;Lcom/sybeno/pclutilities/SslObject;IILcom/sybeno/pclutilities/SslObject;)V", "")]
		public unsafe SslServerThread (global::Android.Content.Context? context, global::Com.Sybeno.Pclutilities.SslObject? sslKeyStore, int sslPort, int tcpPort, global::Com.Sybeno.Pclutilities.SslObject? trustStore) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already bound to this instance, and
			// building a second one here would leave two peers.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The argument order follows the signature: context, key store, SSL port, TCP
				// port, trust store. The two ports go by value as JNI ints.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// A null key store or trust store is sent as a null handle.
				__args [1] = new JniArgumentValue ((sslKeyStore == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sslKeyStore).Handle);
				__args [2] = new JniArgumentValue (sslPort);
				__args [3] = new JniArgumentValue (tcpPort);
				__args [4] = new JniArgumentValue ((trustStore == null) ? IntPtr.Zero : ((global::Java.Lang.Object) trustStore).Handle);
				// Passing the runtime type lets a managed subclass get its own Java class.
				// SetHandle comes between start and finish, so this object already owns the new
				// reference when FinishCreateInstance runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lcom/sybeno/pclutilities/SslObject;IILcom/sybeno/pclutilities/SslObject;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lcom/sybeno/pclutilities/SslObject;IILcom/sybeno/pclutilities/SslObject;)V", this, __args);
			} finally {
				// The three object arguments stay reachable until the Java constructor has
				// returned.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (sslKeyStore);
				global::System.GC.KeepAlive (trustStore);
			}
		}

		/// <summary>
		/// Null until the first lookup through GetGetSocketRunningHandler.
		/// </summary>
		static Delegate? cb_getSocketRunning;
#pragma warning disable 0169
		static Delegate GetGetSocketRunningHandler ()
		{
			if (cb_getSocketRunning == null)
				cb_getSocketRunning = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSocketRunning);
			return cb_getSocketRunning;
		}

		/// <summary>
		/// Called from Java. It reads the managed, possibly overridden, SocketRunning and returns a
		/// new local reference to the boxed Boolean.
		/// </summary>
		static IntPtr n_GetSocketRunning (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sybeno.Pclservice.SslServerThread __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.SslServerThread> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SocketRunning);
		}
#pragma warning restore 0169

		static Delegate? cb_setSocketRunning_Ljava_lang_Boolean_;
#pragma warning disable 0169
		static Delegate GetSetSocketRunning_Ljava_lang_Boolean_Handler ()
		{
			if (cb_setSocketRunning_Ljava_lang_Boolean_ == null)
				cb_setSocketRunning_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSocketRunning_Ljava_lang_Boolean_);
			return cb_setSocketRunning_Ljava_lang_Boolean_;
		}

		/// <summary>
		/// Called from Java. It wraps the incoming Boolean handle without taking ownership and
		/// assigns it through the managed property.
		/// </summary>
		static void n_SetSocketRunning_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native__socketRunning)
		{
			global::Com.Sybeno.Pclservice.SslServerThread __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.SslServerThread> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Boolean? _socketRunning = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native__socketRunning, JniHandleOwnership.DoNotTransfer);
			__this.SocketRunning = _socketRunning;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='SslServerThread']/method[@name='getSocketRunning' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='SslServerThread']/method[@name='setSocketRunning' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
		public virtual unsafe global::Java.Lang.Boolean? SocketRunning {
			// Register links the Java getter to this accessor and names the handler that builds
			// its delegate.
			[Register ("getSocketRunning", "()Ljava/lang/Boolean;", "GetGetSocketRunningHandler")]
			get {
				const string __id = "getSocketRunning.()Ljava/lang/Boolean;";
				try {
					// The getter takes no arguments, so no argument array is passed. The Boolean
					// that comes back is wrapped and owns its local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setSocketRunning", "(Ljava/lang/Boolean;)V", "GetSetSocketRunning_Ljava_lang_Boolean_Handler")]
			set {
				const string __id = "setSocketRunning.(Ljava/lang/Boolean;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The flag is a boxed java.lang.Boolean, not a bool, so null is a legal value
					// and is sent as a null handle.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the Boolean wrapper alive while Java reads its handle.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for notifySSL, built on first request.
		/// </summary>
		static Delegate? cb_notifySSL_Lcom_sybeno_pclservice_SslServerThread_SslState_;
#pragma warning disable 0169
		static Delegate GetNotifySSL_Lcom_sybeno_pclservice_SslServerThread_SslState_Handler ()
		{
			if (cb_notifySSL_Lcom_sybeno_pclservice_SslServerThread_SslState_ == null)
				cb_notifySSL_Lcom_sybeno_pclservice_SslServerThread_SslState_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_NotifySSL_Lcom_sybeno_pclservice_SslServerThread_SslState_);
			return cb_notifySSL_Lcom_sybeno_pclservice_SslServerThread_SslState_;
		}

		static void n_NotifySSL_Lcom_sybeno_pclservice_SslServerThread_SslState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_state)
		{
			global::Com.Sybeno.Pclservice.SslServerThread __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.SslServerThread> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The enum constant arrives as a borrowed handle and is wrapped as SslState before the
			// virtual NotifySSL is called.
			global::Com.Sybeno.Pclservice.SslServerThread.SslState? state = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.SslServerThread.SslState> (native_state, JniHandleOwnership.DoNotTransfer);
			__this.NotifySSL (state);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='SslServerThread']/method[@name='notifySSL' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.SslServerThread.SslState']]"
		[Register ("notifySSL", "(Lcom/sybeno/pclservice/SslServerThread$SslState;)V", "GetNotifySSL_Lcom_sybeno_pclservice_SslServerThread_SslState_Handler")]
		public virtual unsafe void NotifySSL (global::Com.Sybeno.Pclservice.SslServerThread.SslState? state)
		{
			const string __id = "notifySSL.(Lcom/sybeno/pclservice/SslServerThread$SslState;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null state goes to Java as a null handle.
				__args [0] = new JniArgumentValue (state == null ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
				// A virtual call, so a Java override of notifySSL runs if one exists.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (state);
			}
		}

		/// <summary>
		/// Member table for SslServerThread, used by the field access, the constructor and the
		/// method calls above.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/sybeno/pclservice/SslServerThread", typeof (SslServerThread));

		/// <summary>
		/// Managed view of the Java enum. A constant is reached through the static properties,
		/// ValueOf or Values, not by creating it.
		/// </summary>
		[global::Android.Runtime.Register ("com/sybeno/pclservice/SslServerThread$SslState", DoNotGenerateAcw=true)]
		public sealed class SslState : global::Java.Lang.Enum {

			[global::Android.Runtime.Register ("CERT_TO_LOAD")]
			public static global::Com.Sybeno.Pclservice.SslServerThread.SslState? CertToLoad {
				get {
					const string __id = "CERT_TO_LOAD.Lcom/sybeno/pclservice/SslServerThread$SslState;";
					// Each read fetches the static field again and wraps the local reference it
					// returns.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.SslServerThread.SslState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("CONNECTED")]
			public static global::Com.Sybeno.Pclservice.SslServerThread.SslState? Connected {
				get {
					const string __id = "CONNECTED.Lcom/sybeno/pclservice/SslServerThread$SslState;";
					// Same static-field read, for CONNECTED.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.SslServerThread.SslState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("HANDSHAKE_INVALID")]
			public static global::Com.Sybeno.Pclservice.SslServerThread.SslState? HandshakeInvalid {
				get {
					const string __id = "HANDSHAKE_INVALID.Lcom/sybeno/pclservice/SslServerThread$SslState;";
					// Same static-field read, for HANDSHAKE_INVALID.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.SslServerThread.SslState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("INVALID_LOAD")]
			public static global::Com.Sybeno.Pclservice.SslServerThread.SslState? InvalidLoad {
				get {
					const string __id = "INVALID_LOAD.Lcom/sybeno/pclservice/SslServerThread$SslState;";
					// Same static-field read, for INVALID_LOAD.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.SslServerThread.SslState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TO_CONNECT")]
			public static global::Com.Sybeno.Pclservice.SslServerThread.SslState? ToConnect {
				get {
					const string __id = "TO_CONNECT.Lcom/sybeno/pclservice/SslServerThread$SslState;";
					// Same static-field read, for TO_CONNECT.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.SslServerThread.SslState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Uses the enum's own table, so static-field lookups go to the nested Java class.
				get { return _members; }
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
			/// Internal, so only this assembly can wrap an existing Java reference as SslState.
			/// </summary>
			internal SslState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='SslServerThread.SslState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/sybeno/pclservice/SslServerThread$SslState;", "")]
			public static unsafe global::Com.Sybeno.Pclservice.SslServerThread.SslState? ValueOf (string? name)
			{
				// The name must match a constant exactly. For example, ValueOf("CONNECTED") gives
				// the same constant as Connected, while a name that matches none makes Java's
				// valueOf throw.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __retVal = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/sybeno/pclservice/SslServerThread$SslState;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.SslServerThread.SslState> (__retVal.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The name's local reference is freed whether or not valueOf throws.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='SslServerThread.SslState']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/sybeno/pclservice/SslServerThread$SslState;", "")]
			public static unsafe global::Com.Sybeno.Pclservice.SslServerThread.SslState?[]? Values ()
			{
				const string __id = "values.()[Lcom/sybeno/pclservice/SslServerThread$SslState;";
				// values() takes no arguments. It returns a Java array holding the constants in
				// their declaration order.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// The Java array is copied into a managed array of SslState wrappers, and
				// TransferLocalRef frees the array's local reference.
				return (global::Com.Sybeno.Pclservice.SslServerThread.SslState?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Sybeno.Pclservice.SslServerThread.SslState));
			}

			/// <summary>
			/// Table bound to the nested enum class, separate from the outer thread's table.
			/// </summary>
			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/sybeno/pclservice/SslServerThread$SslState", typeof (global::Com.Sybeno.Pclservice.SslServerThread.SslState));

		}

	}
}
