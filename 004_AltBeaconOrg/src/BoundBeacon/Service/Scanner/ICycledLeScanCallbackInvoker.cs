/*
 * Wraps a Java object that implements the scan callback interface so managed code can call it, and
 * supplies the entry points Java uses to reach a managed implementation of the same interface.
 * OnCycleEnd and OnLeScan look up their Java methods in the shared static _members table and call
 * them with abstract dispatch, so the Java object's own implementation runs. In the other
 * direction, cached handler delegates wrap static n_ methods that resolve the managed
 * implementation from the raw handle and forward the call. The scan record byte array is copied
 * across and copied back in both directions.
 */
using Android.Bluetooth;
using Android.OS;
using Java.Interop;
using System;
namespace AltBeaconOrg.BoundBeacon.Service.Scanner;

[global::Android.Runtime.Register ("org/altbeacon/beacon/service/scanner/CycledLeScanCallback", DoNotGenerateAcw=true)]
internal class ICycledLeScanCallbackInvoker : global::Java.Lang.Object, global::AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallback {

	/// <summary>
	/// JNI class handle of the Java callback interface.
	/// </summary>
	static IntPtr java_class_ref => _members_org_altbeacon_beacon_service_scanner_CycledLeScanCallback.JniPeerType.PeerReference.Handle;

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members_org_altbeacon_beacon_service_scanner_CycledLeScanCallback;

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass => _members_org_altbeacon_beacon_service_scanner_CycledLeScanCallback.JniPeerType.PeerReference.Handle;

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType => _members_org_altbeacon_beacon_service_scanner_CycledLeScanCallback.ManagedPeerType;

	/// <summary>
	/// Binds the Java interface name to this invoker type. The table is shared by all instances.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members_org_altbeacon_beacon_service_scanner_CycledLeScanCallback = new global::Android.Runtime.XAPeerMembers ("org/altbeacon/beacon/service/scanner/CycledLeScanCallback", typeof (ICycledLeScanCallbackInvoker));

	/// <summary>
	/// Wraps an existing Java object that implements the interface.
	/// </summary>
	public ICycledLeScanCallbackInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
	{
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/interface[@name='CycledLeScanCallback']"

	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/interface[@name='CycledLeScanCallback']/method[@name='onCycleEnd' and count(parameter)=0]"
	// modifier: 'public abstract'
	static Delegate? cb_onCycleEnd_OnCycleEnd_V;

	static Delegate GetOnCycleEndHandler ()
	{
		// Creates the onCycleEnd delegate on first request and reuses it afterwards.
		if (cb_onCycleEnd_OnCycleEnd_V is null)
			cb_onCycleEnd_OnCycleEnd_V = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnCycleEnd));
		return cb_onCycleEnd_OnCycleEnd_V;
	}

	static void n_OnCycleEnd (nint jnienv, nint native__this)
	{
		// The peer is resolved as the interface, so any managed implementation of it receives the
		// call.
		var __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallback> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		__this.OnCycleEnd ();
	}

	public unsafe void OnCycleEnd ()
	{
		const string __id = "onCycleEnd.()V";
		try {
			// Abstract dispatch runs whichever onCycleEnd the Java object's class provides.
			_members_org_altbeacon_beacon_service_scanner_CycledLeScanCallback.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		} finally {
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/interface[@name='CycledLeScanCallback']/method[@name='onLeScan' and count(parameter)=4 and parameter[1][@type='android.bluetooth.BluetoothDevice'] and parameter[2][@type='int'] and parameter[3][@type='byte[]'] and parameter[4][@type='long']]"
	// modifier: 'public abstract'
	static Delegate? cb_onLeScan_OnLeScan_Landroid_bluetooth_BluetoothDevice_IarrayBJ_V;

	static Delegate GetOnLeScan_Landroid_bluetooth_BluetoothDevice_IarrayBJHandler ()
	{
		if (cb_onLeScan_OnLeScan_Landroid_bluetooth_BluetoothDevice_IarrayBJ_V is null)
			cb_onLeScan_OnLeScan_Landroid_bluetooth_BluetoothDevice_IarrayBJ_V = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLILJ_V (n_OnLeScan_Landroid_bluetooth_BluetoothDevice_IarrayBJ));
		return cb_onLeScan_OnLeScan_Landroid_bluetooth_BluetoothDevice_IarrayBJ_V;
	}

	/// <summary>
	/// Converts the device handle to a managed BluetoothDevice and copies the byte array into a
	/// managed array. The int and long arrive already converted.
	/// </summary>
	static void n_OnLeScan_Landroid_bluetooth_BluetoothDevice_IarrayBJ (nint jnienv, nint native__this, nint native_p0, int p1, nint native_p2, long p3)
	{
		var __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallback> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		var p0 = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothDevice> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		byte[] p2 = (byte[]) global::Android.Runtime.JNIEnv.GetArray (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (byte));
		__this.OnLeScan (p0, p1, p2, p3);
		// Copies the managed array back so changes made by the managed implementation reach the
		// Java caller.
		if (p2 is not null)
			global::Android.Runtime.JNIEnv.CopyArray (p2, native_p2);
	}

	public unsafe void OnLeScan (global::Android.Bluetooth.BluetoothDevice? p0, int p1, byte[]? p2, long p3)
	{
		const string __id = "onLeScan.(Landroid/bluetooth/BluetoothDevice;I[BJ)V";
		// Creates a Java copy of p2 as a local reference, released in the finally block.
		IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewArray (p2);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			// A null device is passed as IntPtr.Zero, so Java receives null.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (native_p2);
			__args [3] = new JniArgumentValue (p3);
			_members_org_altbeacon_beacon_service_scanner_CycledLeScanCallback.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		} finally {
			// Copies any Java-side changes back into p2, then frees the local reference. Both
			// steps are skipped when p2 was null.
			if (p2 is not null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_p2, p2);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
			}
			// Keeps the device wrapper and array reachable until the JNI call and the copy-back
			// have finished.
			global::System.GC.KeepAlive (p0);
			global::System.GC.KeepAlive (p2);
		}
	}
}
