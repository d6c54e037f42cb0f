/*
 * Connects a Java Android service class to managed code through JNI, in both directions.
 * TmsWriteParam and UnregisterCallback turn managed arguments into JNI handles, call the Java
 * method by name and signature through the shared _members table, and then release the temporary
 * references. The static n_ methods go the other way: they turn the raw handles from Java back
 * into managed objects and call the virtual managed method. Each Get…Handler method, named as the
 * third Register argument, builds that n_ delegate once and caches it. LocalBinder stands for the
 * Java inner class and looks up its members through its own table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Sybeno.Pclservice {

	[global::Android.Runtime.Register ("com/sybeno/pclservice/PclService", DoNotGenerateAcw=true)]
	public partial class PclService : global::Android.App.Service, global::Com.Sybeno.Pclservice.IPclService {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='tmsWriteParam' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='byte[]']]"
		[global::Android.Runtime.Register ("tmsWriteParam", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[B)Z", "GetTmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayBHandler")]
		public virtual unsafe bool TmsWriteParam (string? ip_addr, string? port, string? identifier, string? ssl_profile, byte[]? result)
		{
			// Each string argument becomes a new JNI local reference, and each one is deleted in
			// the finally block below.
			IntPtr native_ip_addr = JNIEnv.NewString (ip_addr);
			IntPtr native_port = JNIEnv.NewString (port);
			IntPtr native_identifier = JNIEnv.NewString (identifier);
			IntPtr native_ssl_profile = JNIEnv.NewString (ssl_profile);
			// The managed bytes are copied into a new Java byte[]. Java may fill that copy, so the
			// finally block copies it back into the caller's array.
			IntPtr native_result = JNIEnv.NewArray (result);
			try {
				// The five slots must keep the order of the JNI signature: four strings, then the
				// byte array.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_ip_addr);
				__args [1] = new JniArgumentValue (native_port);
				__args [2] = new JniArgumentValue (native_identifier);
				__args [3] = new JniArgumentValue (native_ssl_profile);
				__args [4] = new JniArgumentValue (native_result);
				// The key is "name.signature". A virtual call means an override in a Java subclass
				// runs instead of the base method.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("tmsWriteParam.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[B)Z", this, __args);
			} finally {
				// The deletes sit in finally so that a throwing call still frees its local
				// references. Otherwise repeated calls could fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_ip_addr);
				JNIEnv.DeleteLocalRef (native_port);
				JNIEnv.DeleteLocalRef (native_identifier);
				JNIEnv.DeleteLocalRef (native_ssl_profile);
				// The copy-back must come before DeleteLocalRef, or the bytes written on the Java
				// side are lost to the caller.
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				// Keeps the managed array reachable until the copy-back has finished.
				global::System.GC.KeepAlive (result);
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// The first call creates the delegate and stores it, and later calls return the same
		/// instance.
		/// </summary>
		static Delegate GetTmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayBHandler ()
		{
			if (cb_tmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayB == null)
				cb_tmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLLL_Z) n_TmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayB);
			return cb_tmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayB;
		}

		/// <summary>
		/// Java enters here. Every handle is borrowed (DoNotTransfer), so nothing is freed in this
		/// method.
		/// </summary>
		static bool n_TmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_ip_addr, IntPtr native_port, IntPtr native_identifier, IntPtr native_ssl_profile, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? ip_addr = JNIEnv.GetString (native_ip_addr, JniHandleOwnership.DoNotTransfer);
			string? port = JNIEnv.GetString (native_port, JniHandleOwnership.DoNotTransfer);
			string? identifier = JNIEnv.GetString (native_identifier, JniHandleOwnership.DoNotTransfer);
			string? ssl_profile = JNIEnv.GetString (native_ssl_profile, JniHandleOwnership.DoNotTransfer);
			// The Java byte[] arrives as a new managed array. Writes made by the managed method
			// land in that copy and are pushed back to Java after the call.
			byte[]? result = (byte[]?) JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.TmsWriteParam (ip_addr, port, identifier, ssl_profile, result);
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='unregisterCallback' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.IPclServiceCallback']]"
		[global::Android.Runtime.Register ("unregisterCallback", "(Lcom/sybeno/pclservice/IPclServiceCallback;)V", "GetUnregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_Handler")]
		public virtual unsafe void UnregisterCallback (global::Com.Sybeno.Pclservice.IPclServiceCallback? cb)
		{
			const string __id = "unregisterCallback.(Lcom/sybeno/pclservice/IPclServiceCallback;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null callback is sent as a null handle. Otherwise the callback is cast to
				// Java.Lang.Object to reach its JNI handle.
				__args [0] = new JniArgumentValue (cb == null ? IntPtr.Zero : ((global::Java.Lang.Object) cb).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the callback's managed peer alive until the Java call has returned.
				global::System.GC.KeepAlive (cb);
			}
		}

		#pragma warning disable 0169
		static Delegate GetUnregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_Handler ()
		{
			if (cb_unregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_ == null)
				cb_unregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UnregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_);
			return cb_unregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_;
		}

		static void n_UnregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cb)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java callback is wrapped, or its existing managed peer is looked up. A null
			// handle gives a null callback.
			global::Com.Sybeno.Pclservice.IPclServiceCallback? cb = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclServiceCallback> (native_cb, JniHandleOwnership.DoNotTransfer);
			__this.UnregisterCallback (cb);
		}
#pragma warning restore 0169

		/// <summary>
		/// Shared by every method call in PclService. Methods are looked up by the Java class name
		/// and the "name.signature" key.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/sybeno/pclservice/PclService", typeof (PclService));


		/// <summary>
		/// The Obsolete attribute makes the compiler warn at every managed use of LocalBinder.
		/// </summary>
		[global::System.Obsolete ("This class is obsoleted in this android platform")]
		[global::Android.Runtime.Register ("com/sybeno/pclservice/PclService$LocalBinder", DoNotGenerateAcw=true)]
		public class LocalBinder : global::Com.Sybeno.Pclservice.PclBinder {
			/// <summary>
			/// Hides the base class_ref so that it returns the handle of the inner class, not that
			/// of PclBinder.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Overriding the member table sends every lookup made for LocalBinder to the inner
				// Java class.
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
			/// Wraps a Java object that already exists. The transfer value tells whether the
			/// wrapper takes ownership of the reference.
			/// </summary>
			protected LocalBinder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// A separate table from the outer one, bound to the nested Java class name.
			/// </summary>
			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/sybeno/pclservice/PclService$LocalBinder", typeof (global::Com.Sybeno.Pclservice.PclService.LocalBinder));

		}

	}
}
