/*
 * Wraps a Java object that implements the BeaconDataNotifier interface so managed code can call
 * its single method, beaconDataUpdate, and also holds the callback that lets Java call a managed
 * implementation of that method. An outward call packs the beacon, data and exception handles into
 * a three-slot argument array and invokes the Java method through the static member table. An
 * inward call arrives at the static n_ method, which wraps the three handles and forwards them to
 * the managed BeaconDataUpdate in the same order. Any argument may be null; an outward call then
 * passes it as IntPtr.Zero.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconDataNotifier']"
	[Register ("org/altbeacon/beacon/BeaconDataNotifier", DoNotGenerateAcw=true)]
	internal partial class IBeaconDataNotifierInvoker : global::Java.Lang.Object, global::AltBeaconOrg.BoundBeacon.IBeaconDataNotifier {

		/// <summary>
		/// Raw JNI class handle for org/altbeacon/beacon/BeaconDataNotifier, taken from the shared
		/// member table.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members_org_altbeacon_beacon_BeaconDataNotifier.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Delegate for the inward beaconDataUpdate callback; the handler below creates it on first
		/// request and reuses it afterwards.
		/// </summary>
		static Delegate? cb_beaconDataUpdate_BeaconDataUpdate_Lorg_altbeacon_beacon_Beacon_Lorg_altbeacon_beacon_BeaconData_Lorg_altbeacon_beacon_client_DataProviderException__V;
#pragma warning disable 0169
		/// <summary>
		/// The _JniMarshal_PPLLL_V shape takes env, this and three object handles and returns void,
		/// matching the three-argument descriptor.
		/// </summary>
		static Delegate GetBeaconDataUpdate_Lorg_altbeacon_beacon_Beacon_Lorg_altbeacon_beacon_BeaconData_Lorg_altbeacon_beacon_client_DataProviderException_Handler ()
		{
			if (cb_beaconDataUpdate_BeaconDataUpdate_Lorg_altbeacon_beacon_Beacon_Lorg_altbeacon_beacon_BeaconData_Lorg_altbeacon_beacon_client_DataProviderException__V == null)
				cb_beaconDataUpdate_BeaconDataUpdate_Lorg_altbeacon_beacon_Beacon_Lorg_altbeacon_beacon_BeaconData_Lorg_altbeacon_beacon_client_DataProviderException__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_BeaconDataUpdate_Lorg_altbeacon_beacon_Beacon_Lorg_altbeacon_beacon_BeaconData_Lorg_altbeacon_beacon_client_DataProviderException_);
			return cb_beaconDataUpdate_BeaconDataUpdate_Lorg_altbeacon_beacon_Beacon_Lorg_altbeacon_beacon_BeaconData_Lorg_altbeacon_beacon_client_DataProviderException__V;
		}

		/// <summary>
		/// Inward call from Java: every reference here belongs to the JNI call frame, so each is
		/// wrapped with DoNotTransfer and none is taken over.
		/// </summary>
		static void n_BeaconDataUpdate_Lorg_altbeacon_beacon_Beacon_Lorg_altbeacon_beacon_BeaconData_Lorg_altbeacon_beacon_client_DataProviderException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::AltBeaconOrg.BoundBeacon.IBeaconDataNotifier __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IBeaconDataNotifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::AltBeaconOrg.BoundBeacon.Beacon p0 = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::AltBeaconOrg.BoundBeacon.IBeaconData? p1 = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IBeaconData> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::AltBeaconOrg.BoundBeacon.Client.DataProviderException? p2 = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Client.DataProviderException> (native_p2, JniHandleOwnership.DoNotTransfer)!;
			__this.BeaconDataUpdate (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Gives the base class this interface's member table, so outward calls resolve against
		/// BeaconDataNotifier.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2111:Method with parameters or return value with `DynamicallyAccessedMembersAttribute` is accessed via reflection. Trimmer can't guarantee availability of the requirements of the method.", Justification = "MCW classes are preserved by the runtime.")]
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members_org_altbeacon_beacon_BeaconDataNotifier;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_org_altbeacon_beacon_BeaconDataNotifier.JniPeerType.PeerReference.Handle; }
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_org_altbeacon_beacon_BeaconDataNotifier.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java notifier handle; transfer decides whether this wrapper owns the
		/// reference.
		/// </summary>
		public IBeaconDataNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconDataNotifier']/method[@name='beaconDataUpdate' and count(parameter)=3 and parameter[1][@type='org.altbeacon.beacon.Beacon'] and parameter[2][@type='org.altbeacon.beacon.BeaconData'] and parameter[3][@type='org.altbeacon.beacon.client.DataProviderException']]"
		public unsafe void BeaconDataUpdate (global::AltBeaconOrg.BoundBeacon.Beacon? p0, global::AltBeaconOrg.BoundBeacon.IBeaconData? p1, global::AltBeaconOrg.BoundBeacon.Client.DataProviderException? p2)
		{
			// The descriptor lists Beacon, BeaconData and DataProviderException and returns void;
			// the slot order below must follow it.
			const string __id = "beaconDataUpdate.(Lorg/altbeacon/beacon/Beacon;Lorg/altbeacon/beacon/BeaconData;Lorg/altbeacon/beacon/client/DataProviderException;)V";
			try {
				var __a = stackalloc JniArgumentValue [3];
				__a [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__a [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// The exception argument is cast to Java.Lang.Throwable to reach its handle, and
				// null becomes IntPtr.Zero like the other two arguments.
				__a [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) p2).Handle);
				_members_org_altbeacon_beacon_BeaconDataNotifier.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __a);
			} finally {
				// All three wrappers stay reachable until Java returns, so none of their handles
				// can be freed during the call.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Shared member table for BeaconDataNotifier, created once at type initialization. It
		/// caches the method id that InvokeAbstractVoidMethod resolves from the id string.
		/// </summary>
		static readonly JniPeerMembers _members_org_altbeacon_beacon_BeaconDataNotifier =new XAPeerMembers ("org/altbeacon/beacon/BeaconDataNotifier", typeof (IBeaconDataNotifierInvoker));
	}
}
