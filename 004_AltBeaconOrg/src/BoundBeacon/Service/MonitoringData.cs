/*
 * Exposes a Java monitoring-state object, holding an inside/outside flag and a Region, to .NET
 * code through JNI. Managed calls such as IsInside, Region and ToBundle go through the shared
 * static _members table, which invokes the matching Java method by its JNI signature. Calls from
 * Java into overridden members enter through the static n_ methods, which the Get*Handler methods
 * hand to the runtime as delegates. FromBundle and ToBundle convert between this object and an
 * Android Bundle.
 */
using System;
using Android.Runtime;

namespace AltBeaconOrg.BoundBeacon.Service {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringData']"
	[global::Android.Runtime.RegisterAttribute ("org/altbeacon/beacon/service/MonitoringData", DoNotGenerateAcw = true)]
	public class MonitoringData : global::Java.Lang.Object {
		/// <summary>
		/// Delegates for the Java-to-managed callbacks, each created on the first request to its
		/// Get*Handler and reused after that.
		/// </summary>
		static Delegate? cb_isInside_IsInside_Z;
		static Delegate? cb_getRegion_GetRegion_Lorg_altbeacon_beacon_Region_;
		static Delegate? cb_toBundle_ToBundle_Landroid_os_Bundle_;
		/// <summary>
		/// The JNI class reference for the Java type, taken from _members.
		/// </summary>
		internal static new nint class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get => _members;
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle, with ownership set by transfer, and creates no new
		/// Java instance.
		/// </summary>
		protected MonitoringData (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
		[global::Android.Runtime.RegisterAttribute (".ctor", "(ZLorg/altbeacon/beacon/Region;)V", "")]
		public unsafe MonitoringData (bool inside, global::AltBeaconOrg.BoundBeacon.Region region) : base (IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached, the Java object exists, so the constructor returns
			// without creating a second one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (inside);
				// A null region is passed as IntPtr.Zero, which Java receives as null.
				__args [1] = new global::Java.Interop.JniArgumentValue ((region == null) ? IntPtr.Zero : ((global::Java.Lang.Object) region).Handle);
				// StartCreateInstance allocates the Java object for this runtime type. SetHandle
				// then binds the returned local reference to this peer, taking ownership of it.
				// FinishCreateInstance runs the Java constructor with the same arguments. The
				// handle is bound before that last step, so the peer is already linked when the
				// constructor completes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(ZLorg/altbeacon/beacon/Region;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ZLorg/altbeacon/beacon/Region;)V", this, __args);
			} finally {
				// Keeps the region wrapper alive until the JNI call has finished using its handle.
				global::System.GC.KeepAlive (region);
			}
		}

		static Delegate GetIsInsideHandler ()
		{
			if (cb_isInside_IsInside_Z == null)
				cb_isInside_IsInside_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PP_Z) n_IsInside);
			return cb_isInside_IsInside_Z;
		}

		/// <summary>
		/// Entry point for Java calls to isInside: it finds the managed peer for native__this and
		/// forwards to the possibly overridden property.
		/// </summary>
		static bool n_IsInside (nint jnienv, nint native__this)
		{
			// DoNotTransfer, because the incoming reference still belongs to the JNI caller.
			global::AltBeaconOrg.BoundBeacon.Service.MonitoringData __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.MonitoringData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.IsInside;
		}

		public virtual unsafe bool IsInside {
			[global::Android.Runtime.Register ("isInside", "()Z", "GetIsInsideHandler")]
			get {
				const string __id = "isInside.()Z";
				// Dispatches virtually, so a Java override of isInside is honoured.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		static Delegate GetGetRegionHandler ()
		{
			if (cb_getRegion_GetRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_getRegion_GetRegion_Lorg_altbeacon_beacon_Region_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PP_L) n_GetRegion);
			return cb_getRegion_GetRegion_Lorg_altbeacon_beacon_Region_;
		}

		static IntPtr n_GetRegion (nint jnienv, nint native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Service.MonitoringData __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.MonitoringData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle returns a new local reference that is handed back to Java.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Region);
		}

		public virtual unsafe global::AltBeaconOrg.BoundBeacon.Region Region {
			[global::Android.Runtime.Register ("getRegion", "()Lorg/altbeacon/beacon/Region;", "GetGetRegionHandler")]
			get {
				const string __id = "getRegion.()Lorg/altbeacon/beacon/Region;";
				// TransferLocalRef lets the returned wrapper take ownership of the local
				// reference. The null-forgiving operator treats the result as never null.
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Region> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringData']/method[@name='fromBundle' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[global::Android.Runtime.Register ("fromBundle", "(Landroid/os/Bundle;)Lorg/altbeacon/beacon/service/MonitoringData;", "")]
		public static unsafe global::AltBeaconOrg.BoundBeacon.Service.MonitoringData? FromBundle (global::Android.OS.Bundle? bundle)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((bundle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bundle).Handle);
				// Static call: it needs no instance and resolves the method through the class in
				// _members.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromBundle.(Landroid/os/Bundle;)Lorg/altbeacon/beacon/service/MonitoringData;", __args);
				// The result is nullable, so a null reference returned from Java gives null here.
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.MonitoringData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the bundle wrapper alive until the static call has finished using its
				// handle.
				global::System.GC.KeepAlive (bundle);
			}
		}

		static Delegate GetToBundleHandler ()
		{
			if (cb_toBundle_ToBundle_Landroid_os_Bundle_ == null)
				cb_toBundle_ToBundle_Landroid_os_Bundle_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PP_L) n_ToBundle);
			return cb_toBundle_ToBundle_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Entry point for Java calls to toBundle: it forwards to the managed ToBundle, so a
		/// managed override supplies the Bundle returned to Java.
		/// </summary>
		static IntPtr n_ToBundle (nint jnienv, nint native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Service.MonitoringData __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.MonitoringData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.ToBundle ());
		}

		[global::Android.Runtime.Register ("toBundle", "()Landroid/os/Bundle;", "GetToBundleHandler")]
		public virtual unsafe global::Android.OS.Bundle? ToBundle ()
		{
			const string __id = "toBundle.()Landroid/os/Bundle;";
			// Takes ownership of the returned local reference. A null Java result gives a null
			// Bundle.
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Binds the JNI class name to this managed type. Every method call, class_ref and
		/// ThresholdClass in this class resolve through this single shared instance.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/service/MonitoringData", typeof (MonitoringData));
	}
}
