/*
 * Wraps the Java binder class com.sybeno.pclservice.PclBinder so C# code can read the service
 * object it hands out, and lets a C# subclass answer that request when Java asks. Reading Service
 * calls Java getService through the shared _members table. In the other direction, the Register
 * attribute on the getter names GetGetServiceHandler. That method's cached delegate routes Java
 * calls into n_GetService, which reads Service on the managed peer.
 */
using Android.Runtime;
using Android.Util;
using Java.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;

namespace Com.Sybeno.Pclservice {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclBinder']"
	[global::Android.Runtime.Register ("com/sybeno/pclservice/PclBinder", DoNotGenerateAcw=true)]
	public class PclBinder : global::Android.OS.Binder {

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected, so only subclasses wrap an existing Java reference; transfer decides whether
		/// the wrapper owns that reference.
		/// </summary>
		protected PclBinder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate? cb_getService;
#pragma warning disable 0169
		/// <summary>
		/// Creates the JNI-callable delegate around n_GetService on first request and returns that
		/// same delegate on later requests.
		/// </summary>
		static Delegate GetGetServiceHandler ()
		{
			if (cb_getService == null)
				cb_getService = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetService);
			return cb_getService;
		}

		static IntPtr n_GetService (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves Java's this reference owned by the caller. Reading the virtual
			// Service runs any managed override, and the result becomes a new local handle that
			// Java receives as the return value.
			return JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Service);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Sybeno.Pclservice.PclService Service {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclBinder']/method[@name='getService' and count(parameter)=0]"
			[Register ("getService", "()Lcom/sybeno/pclservice/PclService;", "GetGetServiceHandler")]
			get {
				const string __id = "getService.()Lcom/sybeno/pclservice/PclService;";
				try {
					// Runs Java getService on this instance. GetObject then takes ownership of the
					// returned local reference and yields the managed PclService wrapper.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/PclBinder", typeof (PclBinder));
	}
}
