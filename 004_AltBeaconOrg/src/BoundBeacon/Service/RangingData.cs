/*
 * Wraps a Java ranging-data object so managed code can build one from a collection of beacons and
 * a region, read both back, and convert it to and from an Android Bundle. Each managed member
 * calls the Java method through the shared _members table, using a name-and-signature key such as
 * "getBeacons.()Ljava/util/Collection;". The static n_ methods handle calls in the other
 * direction. When Java calls a virtual method on an object whose peer is a managed subclass, the
 * cached delegate finds the managed instance and runs its property or method, so C# overrides take
 * effect. Values returned to Java are turned into new local JNI references.
 */
using AltBeaconOrg.BoundBeacon.Service;
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;
using AltBeaconOrg.BoundBeacon;
using Android.OS;

namespace AltBeaconOrg.BoundBeacon.Service {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='RangingData']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/service/RangingData", DoNotGenerateAcw = true)]
	public class RangingData : global::Java.Lang.Object {
		/// <summary>
		/// There is one peer-member table per class, built from the Java class name and this
		/// managed type. All instance calls, static calls and the class handle below go through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/service/RangingData", typeof (RangingData));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the same table that ThresholdClass uses.
		/// </summary>
		internal static IntPtr class_ref {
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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer says whether this wrapper takes over
		/// the reference (TransferLocalRef) or leaves it with the caller (DoNotTransfer).
		/// </summary>
		protected RangingData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "(Ljava/util/Collection;Lorg/altbeacon/beacon/Region;)V", "")]
		public unsafe RangingData (global::System.Collections.Generic.ICollection<global::AltBeaconOrg.BoundBeacon.Beacon> beacons, global::AltBeaconOrg.BoundBeacon.Region region) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached to this instance, so the
			// constructor returns without creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			// Converts the managed collection into a local JNI reference that this constructor
			// owns and deletes in the finally block.
			IntPtr native_beacons = global::Android.Runtime.JavaCollection<AltBeaconOrg.BoundBeacon.Beacon>.ToLocalJniHandle (beacons);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_beacons);
				// A null region goes to Java as a null reference (IntPtr.Zero) instead of failing
				// here.
				__args [1] = new JniArgumentValue ((Java.Lang.Object) region == null ? IntPtr.Zero : ((Java.Lang.Object) region).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/Collection;Lorg/altbeacon/beacon/Region;)V", GetType (), __args);
				// TransferLocalRef hands the reference returned by StartCreateInstance to this
				// wrapper as its handle, so it is not deleted separately. FinishCreateInstance
				// then runs with the same argument block.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/Collection;Lorg/altbeacon/beacon/Region;)V", this, __args);
			} finally {
				// Only the converted collection reference is freed here. The region's handle
				// belongs to its own wrapper.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_beacons);
				// Keeps both arguments reachable until the JNI calls return, so their peers cannot
				// be collected while their handles are still in use.
				GC.KeepAlive (beacons);
				GC.KeepAlive (region);
			}
		}

		/// <summary>
		/// Delegate for Java-to-managed calls to getBeacons. It is created on first request and
		/// reused after that.
		/// </summary>
		static Delegate cb_getBeacons_GetBeacons_Ljava_util_Collection_;
#pragma warning disable 0169
		/// <summary>
		/// Found by name through the Register attribute on the Beacons getter. The null check means
		/// the delegate is built only once.
		/// </summary>
		static Delegate GetGetBeaconsHandler ()
		{
			if (cb_getBeacons_GetBeacons_Ljava_util_Collection_ == null)
				cb_getBeacons_GetBeacons_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBeacons);
			return cb_getBeacons_GetBeacons_Ljava_util_Collection_;
		}

		/// <summary>
		/// DoNotTransfer leaves native__this with the Java caller. The managed Beacons result is
		/// sent back as a new local Java collection reference.
		/// </summary>
		static IntPtr n_GetBeacons (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Service.RangingData __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.RangingData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaCollection<global::AltBeaconOrg.BoundBeacon.Beacon>.ToLocalJniHandle (__this.Beacons);
		}
#pragma warning restore 0169

		/// <java-name>
		/// getBeacons
		/// </java-name>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::AltBeaconOrg.BoundBeacon.Beacon> Beacons {
			// The signature "()Ljava/util/Collection;" means the method takes no arguments and
			// returns a Collection. The third argument names the handler factory above.
			[global::Android.Runtime.Register ("getBeacons", "()Ljava/util/Collection;", "GetGetBeaconsHandler")]
			get {
				const string __id = "getBeacons.()Ljava/util/Collection;";
				// The call is virtual, so an override of getBeacons in a subclass is the one that
				// runs.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef makes the returned wrapper collection the owner of the local
				// reference Java handed back.
				return global::Android.Runtime.JavaCollection<global::AltBeaconOrg.BoundBeacon.Beacon>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same lazily created handler cache as for getBeacons, here for getRegion.
		/// </summary>
		static Delegate cb_getRegion_GetRegion_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		static Delegate GetGetRegionHandler ()
		{
			if (cb_getRegion_GetRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_getRegion_GetRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRegion);
			return cb_getRegion_GetRegion_Lorg_altbeacon_beacon_Region_;
		}

		static IntPtr n_GetRegion (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Service.RangingData __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.RangingData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed Region into a local reference that Java receives as the return
			// value.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Region);
		}
#pragma warning restore 0169

		/// <java-name>
		/// getRegion
		/// </java-name>
		public virtual unsafe global::AltBeaconOrg.BoundBeacon.Region Region {
			[global::Android.Runtime.Register ("getRegion", "()Lorg/altbeacon/beacon/Region;", "GetGetRegionHandler")]
			get {
				const string __id = "getRegion.()Lorg/altbeacon/beacon/Region;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned Java Region. TransferLocalRef passes ownership of the
				// reference to that wrapper.
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Region> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='RangingData']/method[@name='fromBundle' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[global::Android.Runtime.Register ("fromBundle", "(Landroid/os/Bundle;)Lorg/altbeacon/beacon/service/RangingData;", "")]
		public static unsafe global::AltBeaconOrg.BoundBeacon.Service.RangingData FromBundle (global::Android.OS.Bundle bundle)
		{
			// fromBundle is static on the Java side, so no instance and no callback handler are
			// involved. Only the bundle is marshalled.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null bundle is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((Java.Lang.Object) bundle == null ? IntPtr.Zero : ((Java.Lang.Object) bundle).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromBundle.(Landroid/os/Bundle;)Lorg/altbeacon/beacon/service/RangingData;", __args);
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.RangingData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps bundle alive until the static call has finished with its handle.
				GC.KeepAlive (bundle);
			}
		}

		/// <summary>
		/// Handler cache for toBundle, filled on first request like the others.
		/// </summary>
		static Delegate cb_toBundle_ToBundle_Landroid_os_Bundle_;
#pragma warning disable 0169
		static Delegate GetToBundleHandler ()
		{
			if (cb_toBundle_ToBundle_Landroid_os_Bundle_ == null)
				cb_toBundle_ToBundle_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToBundle);
			return cb_toBundle_ToBundle_Landroid_os_Bundle_;
		}

		static IntPtr n_ToBundle (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Service.RangingData __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.RangingData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the managed ToBundle, so a subclass override is used, and returns its Bundle
			// to Java as a new local reference.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.ToBundle ());
		}
#pragma warning restore 0169

		/// <java-name>
		/// toBundle
		/// </java-name>
		[global::Android.Runtime.Register ("toBundle", "()Landroid/os/Bundle;", "GetToBundleHandler")]
		public virtual unsafe global::Android.OS.Bundle ToBundle ()
		{
			const string __id = "toBundle.()Landroid/os/Bundle;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Wraps the Bundle that Java returned and takes ownership of its local reference.
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
