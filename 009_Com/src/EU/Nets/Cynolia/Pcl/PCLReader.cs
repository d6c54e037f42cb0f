/*
 * Binds the Java reader class that lists the Bluetooth readers paired with the device and selects
 * one as current. An instance is created from an application context. PairedReaders and
 * ExistActivatedPCLDevice query that Java object, and SetCurrentReader passes a device string and
 * returns the Java method's boolean. The static DeviceAddress property calls a static Java method
 * without needing an instance. The n_ callbacks and their cached delegates route the same instance
 * calls from Java into managed overrides.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Pcl {

	/// <summary>
	/// Binds the Java class eu/nets/cynolia/pcl/PCLReader for listing and choosing paired readers.
	/// </summary>
	[global::Android.Runtime.Register ("eu/nets/cynolia/pcl/PCLReader", DoNotGenerateAcw=true)]
	public class PCLReader : global::Java.Lang.Object {


		/// <summary>
		/// Cached delegate behind getPairedReaders, created on the first request for the handler
		/// and reused afterwards.
		/// </summary>
		static Delegate? cb_getPairedReaders;
#pragma warning disable 0169
		static Delegate GetGetPairedReadersHandler ()
		{
			if (cb_getPairedReaders == null)
				cb_getPairedReaders = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPairedReaders);
			return cb_getPairedReaders;
		}

		/// <summary>
		/// Converts the managed list returned by the override into a local Java list handle that
		/// Java receives as the method result.
		/// </summary>
		static IntPtr n_GetPairedReaders (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Pcl.PCLReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaList<global::EU.Nets.Cynolia.Pcl.PCLDevice>.ToLocalJniHandle (__this.PairedReaders);
		}
#pragma warning restore 0169

		static Delegate? cb_existActivatedPCLDevice;
#pragma warning disable 0169
		static Delegate GetExistActivatedPCLDeviceHandler ()
		{
			if (cb_existActivatedPCLDevice == null)
				cb_existActivatedPCLDevice = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_ExistActivatedPCLDevice);
			return cb_existActivatedPCLDevice;
		}

		static bool n_ExistActivatedPCLDevice (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Pcl.PCLReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ExistActivatedPCLDevice ();
		}
#pragma warning restore 0169

		static Delegate? cb_setCurrentReader_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCurrentReader_Ljava_lang_String_Handler ()
		{
			if (cb_setCurrentReader_Ljava_lang_String_ == null)
				cb_setCurrentReader_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SetCurrentReader_Ljava_lang_String_);
			return cb_setCurrentReader_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the incoming Java string into a managed string without taking its reference, then
		/// returns the override's boolean result to Java.
		/// </summary>
		static bool n_SetCurrentReader_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_device)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Pcl.PCLReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var device = JNIEnv.GetString (native_device, JniHandleOwnership.DoNotTransfer);
			return __this.SetCurrentReader (device);
		}
#pragma warning restore 0169

		/// <summary>
		/// Static, so it invokes the Java method on the class rather than on an object; the
		/// returned local reference is turned into a managed string and released through
		/// TransferLocalRef.
		/// </summary>
		public unsafe static string? DeviceAddress {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.pcl']/class[@name='PCLReader']/method[@name='getDeviceAddress' and count(parameter)=0]"
			[Register ("getDeviceAddress", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getDeviceAddress.()Ljava/lang/String;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Class handle owned by _members; ThresholdClass below returns the same handle.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected PCLReader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.pcl']/class[@name='PCLReader']/constructor[@name='PCLReader' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe PCLReader (global::Android.Content.Context? applicationContext)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Stops if a handle is already attached, so this constructor never creates a second
			// Java object for a peer that already has one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is passed as IntPtr.Zero; otherwise the context's existing handle
				// is used, and KeepAlive in the finally block keeps the context wrapper reachable
				// until creation is done.
				__args [0] = new JniArgumentValue (applicationContext == null ? IntPtr.Zero : ((global::Java.Lang.Object) applicationContext).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				GC.KeepAlive (applicationContext);
			}
		}

#pragma warning disable 0169
		public virtual unsafe global::System.Collections.Generic.IList<global::EU.Nets.Cynolia.Pcl.PCLDevice>? PairedReaders {
			[Register ("getPairedReaders", "()Ljava/util/List;", "GetGetPairedReadersHandler")]
			get {
				const string __id = "getPairedReaders.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// FromJniHandle wraps the returned java.util.List as a JavaList of devices and
				// takes ownership of the local reference.
				return global::Android.Runtime.JavaList<global::EU.Nets.Cynolia.Pcl.PCLDevice>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		[Register ("existActivatedPCLDevice", "()Z", "GetExistActivatedPCLDeviceHandler")]
		public virtual unsafe bool ExistActivatedPCLDevice ()
		{
			// The Java method takes no arguments, so null is passed where an argument buffer would
			// go.
			const string __id = "existActivatedPCLDevice.()Z";
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		[Register ("setCurrentReader", "(Ljava/lang/String;)Z", "GetSetCurrentReader_Ljava_lang_String_Handler")]
		public virtual unsafe bool SetCurrentReader (string? device)
		{
			const string __id = "setCurrentReader.(Ljava/lang/String;)Z";
			// The Java string is created before the try so that the finally block always deletes
			// its local reference, even if the Java call throws.
			IntPtr native_device = JNIEnv.NewString (device);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_device);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_device);
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// Resolves and caches the JNI members of eu/nets/cynolia/pcl/PCLReader.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/pcl/PCLReader", typeof (PCLReader));

	}
}
