/*
 * Wraps a Java region-monitoring state object built from a Callback. It exposes that callback, an
 * inside flag, and three methods named for marking or testing that flag. Each managed member calls
 * the Java method through _members using a name-and-signature key. Each virtual member also has an
 * n_ handler and a lazily created delegate, so Java can send calls on a managed subclass to the C#
 * override. Boolean and void members move no object references. Only the constructor and the
 * Callback getter pass handles across JNI. The class also carries Java's Serializable interface as
 * ISerializable and adds no members for it.
 */
using AltBeaconOrg.BoundBeacon.Service;
using Android.Runtime;
using Java.Interop;
using System;

namespace AltBeaconOrg.BoundBeacon.Service {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='RegionMonitoringState' and count(implements/interface[@jni-type='Ljava/io/Serializable;'])>0]"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/service/RegionMonitoringState", DoNotGenerateAcw = true)]
	public class RegionMonitoringState : global::Java.Lang.Object, global::Java.IO.ISerializable {
		/// <summary>
		/// Per-class peer-member table. Every Java call, the class handle and the threshold values
		/// below come from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/service/RegionMonitoringState", typeof (RegionMonitoringState));

		/// <summary>
		/// JNI handle of the Java class, read from the peer-member table.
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
		/// Wraps a Java object that already exists, taking or leaving its reference according to
		/// transfer.
		/// </summary>
		protected RegionMonitoringState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <java-name>
		/// protected &lt;init&gt;
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "(Lorg/altbeacon/beacon/service/Callback;)V", "")]
		public unsafe RegionMonitoringState (global::AltBeaconOrg.BoundBeacon.Service.Callback c) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already attached to this instance, so no second
			// object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null callback is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((Java.Lang.Object) c == null ? IntPtr.Zero : ((Java.Lang.Object) c).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lorg/altbeacon/beacon/service/Callback;)V", GetType (), __args);
				// TransferLocalRef makes this wrapper the owner of the new object's reference
				// before FinishCreateInstance runs with the same arguments.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lorg/altbeacon/beacon/service/Callback;)V", this, __args);
			} finally {
				// Keeps c reachable until the constructor calls have used its handle.
				GC.KeepAlive (c);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to getCallback, created on the first lookup.
		/// </summary>
		static Delegate cb_getCallback_GetCallback_Lorg_altbeacon_beacon_service_Callback_;
#pragma warning disable 0169
		/// <summary>
		/// Found by name from the Register attribute on the Callback getter.
		/// </summary>
		static Delegate GetGetCallbackHandler ()
		{
			if (cb_getCallback_GetCallback_Lorg_altbeacon_beacon_service_Callback_ == null)
				cb_getCallback_GetCallback_Lorg_altbeacon_beacon_service_Callback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCallback);
			return cb_getCallback_GetCallback_Lorg_altbeacon_beacon_service_Callback_;
		}

		/// <summary>
		/// Wraps the calling Java object without taking its reference, reads the managed Callback,
		/// and returns it as a new local reference.
		/// </summary>
		static IntPtr n_GetCallback (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Service.RegionMonitoringState __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.RegionMonitoringState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Callback);
		}
#pragma warning restore 0169

		/// <java-name>
		/// getCallback
		/// </java-name>
		public virtual unsafe global::AltBeaconOrg.BoundBeacon.Service.Callback Callback {
			// "()Lorg/altbeacon/beacon/service/Callback;" means the method takes no arguments and
			// returns a Callback.
			[global::Android.Runtime.Register ("getCallback", "()Lorg/altbeacon/beacon/service/Callback;", "GetGetCallbackHandler")]
			get {
				const string __id = "getCallback.()Lorg/altbeacon/beacon/service/Callback;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef gives the returned Callback wrapper ownership of Java's local
				// reference.
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Callback> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getInside. The trailing Z in the name is the JNI code for a boolean
		/// result.
		/// </summary>
		static Delegate cb_getInside_GetInside_Z;
#pragma warning disable 0169
		static Delegate GetGetInsideHandler ()
		{
			if (cb_getInside_GetInside_Z == null)
				cb_getInside_GetInside_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetInside);
			return cb_getInside_GetInside_Z;
		}

		/// <summary>
		/// Returns the managed Inside value directly, because a JNI boolean needs no handle
		/// conversion.
		/// </summary>
		static bool n_GetInside (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Service.RegionMonitoringState __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.RegionMonitoringState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Inside;
		}
#pragma warning restore 0169

		/// <java-name>
		/// getInside
		/// </java-name>
		public virtual unsafe bool Inside {
			// "()Z" means the method takes no arguments and returns a boolean.
			[global::Android.Runtime.Register ("getInside", "()Z", "GetGetInsideHandler")]
			get {
				const string __id = "getInside.()Z";
				// The wrapper keeps no copy of the flag, so every read of Inside asks the Java
				// object again.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for markInside, built the first time Java asks for it.
		/// </summary>
		static Delegate cb_markInside_MarkInside_Z;
#pragma warning disable 0169
		static Delegate GetMarkInsideHandler ()
		{
			if (cb_markInside_MarkInside_Z == null)
				cb_markInside_MarkInside_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_MarkInside);
			return cb_markInside_MarkInside_Z;
		}

		/// <summary>
		/// Calls the managed MarkInside, so a subclass override runs, and passes its boolean back
		/// to Java.
		/// </summary>
		static bool n_MarkInside (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Service.RegionMonitoringState __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.RegionMonitoringState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MarkInside ();
		}
#pragma warning restore 0169

		/// <java-name>
		/// markInside
		/// </java-name>
		[global::Android.Runtime.Register ("markInside", "()Z", "GetMarkInsideHandler")]
		public virtual unsafe bool MarkInside ()
		{
			const string __id = "markInside.()Z";
			// Java's boolean result is returned unchanged. There is no reference to release.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Delegate cache for markOutside. V marks a void result.
		/// </summary>
		static Delegate cb_markOutside_MarkOutside_V;
#pragma warning disable 0169
		static Delegate GetMarkOutsideHandler ()
		{
			if (cb_markOutside_MarkOutside_V == null)
				cb_markOutside_MarkOutside_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_MarkOutside);
			return cb_markOutside_MarkOutside_V;
		}

		/// <summary>
		/// Runs the managed MarkOutside for a Java caller. There is nothing to return.
		/// </summary>
		static void n_MarkOutside (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Service.RegionMonitoringState __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.RegionMonitoringState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MarkOutside ();
		}
#pragma warning restore 0169

		/// <java-name>
		/// markOutside
		/// </java-name>
		[global::Android.Runtime.Register ("markOutside", "()V", "GetMarkOutsideHandler")]
		public virtual unsafe void MarkOutside ()
		{
			// "()V" means the method takes no arguments and returns nothing.
			const string __id = "markOutside.()V";
			// The call is virtual, so an override of markOutside in a subclass runs.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Delegate cache for markOutsideIfExpired, created on first lookup.
		/// </summary>
		static Delegate cb_markOutsideIfExpired_MarkOutsideIfExpired_Z;
#pragma warning disable 0169
		static Delegate GetMarkOutsideIfExpiredHandler ()
		{
			if (cb_markOutsideIfExpired_MarkOutsideIfExpired_Z == null)
				cb_markOutsideIfExpired_MarkOutsideIfExpired_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_MarkOutsideIfExpired);
			return cb_markOutsideIfExpired_MarkOutsideIfExpired_Z;
		}

		/// <summary>
		/// Calls the managed MarkOutsideIfExpired and hands its boolean result to Java.
		/// </summary>
		static bool n_MarkOutsideIfExpired (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.Service.RegionMonitoringState __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.RegionMonitoringState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MarkOutsideIfExpired ();
		}
#pragma warning restore 0169

		/// <java-name>
		/// markOutsideIfExpired
		/// </java-name>
		[global::Android.Runtime.Register ("markOutsideIfExpired", "()Z", "GetMarkOutsideIfExpiredHandler")]
		public virtual unsafe bool MarkOutsideIfExpired ()
		{
			const string __id = "markOutsideIfExpired.()Z";
			// Passes through the boolean Java computes. This wrapper keeps no expiry state.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}
	}
}
