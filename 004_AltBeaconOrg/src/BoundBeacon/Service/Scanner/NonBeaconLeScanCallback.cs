using Android.Bluetooth;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;

namespace AltBeaconOrg.BoundBeacon.Service.Scanner;

/// <summary>
/// Interface to the old (pre Android API 23) LE scanning API that provides callbacks for BLE devices
/// that are not considered to be a Beacon.
///
/// This callback will only receive results where any of the two conditions is met:
/// - The length, or part of the payload, does not match uniquely to any configured BeaconParser.
/// For example, the length of the devices' payload may be of irregular size.
/// - The part of the payload that is unique to BeaconParsers cannot be parsed into a numeric value.
/// All three aformentioned conditions must be met in order to reach this callback. Currently, no device match
/// is found, the result must match any configured BeaconParser's layout in termsof length and masked bytes while
/// at the same time it must result in a parsed numeric value.
///
/// Please note that the performance impact of using this callback may be significant over using
/// [BluetoothAdapter.LeScanCallback](bluetooth/BluetoothAdapter/LeScanCallback) because BLE devices that are not
/// considered beacons will end up firing on both callbacks, and as a result, CPU cycles will not only be spent on
/// calculating the information for them, but they also have to travse through more components to perform an action.
/// One way to minimize this impact is by using [ScanFilters](https://developer.android.com/reference/android/bluetooth/le/ScanFilter)
/// to narrow down what BLE devices reach this callback. The same [ScanFilter](https://developer.android.com/reference/android/bluetooth/le/ScanFilter)s
/// used by AltBeacon are available [here](https://github.com/AltBeacon/android-beacon-library/blob/01e7aefb17b242a87484d7f13efa77c0a5d94c8b/lib/src/main/java/org/altbeacon/beacon/service/scanner/ScanFilterUtils.java#L36)
/// </summary>
/// <remarks>
/// <para>Interface to the old (pre Android API 23) LE scanning API that provides callbacks for BLE devices
/// that are not considered to be a Beacon.</para>
///
/// <para>This callback will only receive results where any of the two conditions is met:
/// <list type="bullet"><item> The length, or part of the payload, does not match uniquely to any configured BeaconParser.
/// For example, the length of the devices' payload may be of irregular size.</item><item> The part of the payload that is unique to BeaconParsers cannot be parsed into a numeric value.</item></list></para>
///
/// <para>All three aformentioned conditions must be met in order to reach this callback. Currently, no device match
/// is found, the result must match any configured BeaconParser's layout in termsof length and masked bytes while
/// at the same time it must result in a parsed numeric value.</para>
///
/// <para>Please note that the performance impact of using this callback may be significant over using
/// <see cref="T:Android.Bluetooth.BluetoothAdapter.LeScanCallback" /> because BLE devices that are not
/// considered beacons will end up firing on both callbacks, and as a result, CPU cycles will not only be spent on
/// calculating the information for them, but they also have to travse through more components to perform an action.
/// One way to minimize this impact is by using <see href="https://developer.android.com/reference/android/bluetooth/le/ScanFilter">ScanFilters</see>
/// to narrow down what BLE devices reach this callback. The same <see href="https://developer.android.com/reference/android/bluetooth/le/ScanFilter">ScanFilter</see>s
/// used by AltBeacon are available [here](https://github.com/AltBeacon/android-beacon-library/blob/01e7aefb17b242a87484d7f13efa77c0a5d94c8b/lib/src/main/java/org/altbeacon/beacon/service/scanner/ScanFilterUtils.java#L36)</para>
/// </remarks>
// __NO_NAME_MATCH__
// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/interface[@name='NonBeaconLeScanCallback']"
[Register ("org/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback", DoNotGenerateAcw=true)]
internal interface INonBeaconLeScanCallback : IJavaObject, IJavaPeerable {

	/// <summary>
	/// This will deliver callbacks for BLE devices that are not considered as Beacons.
	/// This will not call back onNonBeaconLeScan before the initial scan interval expires (default is 30 seconds).
	/// </summary>
	/// <param name="bluetoothDevice">
	/// The BluetoothDevice not considered as Beacon.
	/// </param>
	/// <param name="rssi">
	/// The RSSI for when the BluetoothDevice was seen.
	/// </param>
	/// <param name="scanRecord">
	/// The content of advertisement record offered by the remote device before it was considered as not Beacon.
	/// </param>
	/// <since version="5.0.0" />

	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/interface[@name='NonBeaconLeScanCallback']/method[@name='onNonBeaconLeScan' and count(parameter)=3 and parameter[1][@type='android.bluetooth.BluetoothDevice'] and parameter[2][@type='int'] and parameter[3][@type='byte[]']]"
	[Register ("onNonBeaconLeScan", "(Landroid/bluetooth/BluetoothDevice;I[B)V", "GetOnNonBeaconLeScan_Landroid_bluetooth_BluetoothDevice_IarrayBHandler:AltBeaconOrg.BoundBeacon.Service.Scanner.INonBeaconLeScanCallbackInvoker, AltBeacon.Droid")]
	void OnNonBeaconLeScan (global::Android.Bluetooth.BluetoothDevice? bluetoothDevice, int rssi, byte[]? scanRecord);
}

/// <summary>
/// Interface to the old (pre Android API 23) LE scanning API that provides callbacks for BLE devices
/// that are not considered to be a Beacon.
///
/// This callback will only receive results where any of the two conditions is met:
/// - The length, or part of the payload, does not match uniquely to any configured BeaconParser.
/// For example, the length of the devices' payload may be of irregular size.
/// - The part of the payload that is unique to BeaconParsers cannot be parsed into a numeric value.
/// All three aformentioned conditions must be met in order to reach this callback. Currently, no device match
/// is found, the result must match any configured BeaconParser's layout in termsof length and masked bytes while
/// at the same time it must result in a parsed numeric value.
///
/// Please note that the performance impact of using this callback may be significant over using
/// [BluetoothAdapter.LeScanCallback](bluetooth/BluetoothAdapter/LeScanCallback) because BLE devices that are not
/// considered beacons will end up firing on both callbacks, and as a result, CPU cycles will not only be spent on
/// calculating the information for them, but they also have to travse through more components to perform an action.
/// One way to minimize this impact is by using [ScanFilters](https://developer.android.com/reference/android/bluetooth/le/ScanFilter)
/// to narrow down what BLE devices reach this callback. The same [ScanFilter](https://developer.android.com/reference/android/bluetooth/le/ScanFilter)s
/// used by AltBeacon are available [here](https://github.com/AltBeacon/android-beacon-library/blob/01e7aefb17b242a87484d7f13efa77c0a5d94c8b/lib/src/main/java/org/altbeacon/beacon/service/scanner/ScanFilterUtils.java#L36)
/// </summary>
/// <remarks>
/// <para>Interface to the old (pre Android API 23) LE scanning API that provides callbacks for BLE devices
/// that are not considered to be a Beacon.</para>
///
/// <para>This callback will only receive results where any of the two conditions is met:
/// <list type="bullet"><item> The length, or part of the payload, does not match uniquely to any configured BeaconParser.
/// For example, the length of the devices' payload may be of irregular size.</item><item> The part of the payload that is unique to BeaconParsers cannot be parsed into a numeric value.</item></list></para>
///
/// <para>All three aformentioned conditions must be met in order to reach this callback. Currently, no device match
/// is found, the result must match any configured BeaconParser's layout in termsof length and masked bytes while
/// at the same time it must result in a parsed numeric value.</para>
///
/// <para>Please note that the performance impact of using this callback may be significant over using
/// <see cref="T:Android.Bluetooth.BluetoothAdapter.LeScanCallback" /> because BLE devices that are not
/// considered beacons will end up firing on both callbacks, and as a result, CPU cycles will not only be spent on
/// calculating the information for them, but they also have to travse through more components to perform an action.
/// One way to minimize this impact is by using <see href="https://developer.android.com/reference/android/bluetooth/le/ScanFilter">ScanFilters</see>
/// to narrow down what BLE devices reach this callback. The same <see href="https://developer.android.com/reference/android/bluetooth/le/ScanFilter">ScanFilter</see>s
/// used by AltBeacon are available [here](https://github.com/AltBeacon/android-beacon-library/blob/01e7aefb17b242a87484d7f13efa77c0a5d94c8b/lib/src/main/java/org/altbeacon/beacon/service/scanner/ScanFilterUtils.java#L36)</para>
/// </remarks>
// __NO_NAME_MATCH__
// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/interface[@name='NonBeaconLeScanCallback']"
[Register ("org/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback", DoNotGenerateAcw=true)]
internal class INonBeaconLeScanCallbackInvoker : global::Java.Lang.Object, INonBeaconLeScanCallback {

	/// <summary>
	/// Static handle to the Java interface class, taken from the shared peer members rather than
	/// looked up again on each call.
	/// </summary>
	static IntPtr java_class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Every peer member lookup for this invoker goes through one static table keyed to the Java
	/// interface name, so all instances share it.
	/// </summary>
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
	/// Wraps a Java object that already exists; the transfer flag decides whether this wrapper
	/// takes over the given JNI reference or only borrows it.
	/// </summary>
	public INonBeaconLeScanCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

	/// <summary>
	/// The marshalling delegate is built lazily and cached, so the runtime pays for creating it
	/// once no matter how often Java calls in.
	/// </summary>
	static Delegate? cb_onNonBeaconLeScan_OnNonBeaconLeScan_Landroid_bluetooth_BluetoothDevice_IarrayB_V;
			static Delegate GetOnNonBeaconLeScan_Landroid_bluetooth_BluetoothDevice_IarrayBHandler ()
			{
				// Two threads can race here and both build a delegate; the one stored last wins,
				// and either works the same.
				if (cb_onNonBeaconLeScan_OnNonBeaconLeScan_Landroid_bluetooth_BluetoothDevice_IarrayB_V == null)
					cb_onNonBeaconLeScan_OnNonBeaconLeScan_Landroid_bluetooth_BluetoothDevice_IarrayB_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_OnNonBeaconLeScan_Landroid_bluetooth_BluetoothDevice_IarrayB);
				return cb_onNonBeaconLeScan_OnNonBeaconLeScan_Landroid_bluetooth_BluetoothDevice_IarrayB_V;
			}

			/// <summary>
			/// Entry point when Java calls onNonBeaconLeScan on a managed implementation; it turns
			/// the raw JNI handles into managed objects before dispatching.
			/// </summary>
			static void n_OnNonBeaconLeScan_Landroid_bluetooth_BluetoothDevice_IarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
			{
				// The receiver is borrowed (DoNotTransfer), because Java still owns the reference
				// for the length of the call.
				var __this = global::Java.Lang.Object.GetObject<AltBeaconOrg.BoundBeacon.Service.Scanner.INonBeaconLeScanCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The scan record comes in as a copy of the Java byte array, not a view onto it,
				// so changes made by the managed handler do not reach Java on their own.
				var p2 = (byte[]?) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (byte));
				__this.OnNonBeaconLeScan (p0, p1, p2);
				// Writes the managed bytes back into the Java array so that changes made by the
				// handler are seen by the Java caller; a null array has nothing to copy.
				if (p2 != null)
					JNIEnv.CopyArray (p2, native_p2);
			}

	/// <summary>
	/// Managed-to-Java call: the scan record is copied into a new Java array, and the device is
	/// passed by its existing handle.
	/// </summary>
	public unsafe void OnNonBeaconLeScan (global::Android.Bluetooth.BluetoothDevice? bluetoothDevice, int rssi, byte[]? scanRecord)
	{
		// A new local reference is created here; it has to be deleted in the finally block, or
		// long scan sessions would run out of the JNI local reference table.
		IntPtr native_scanRecord = JNIEnv.NewArray (scanRecord);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// A null device is passed to Java as a null reference instead of failing on the cast.
			__args [0] = new JniArgumentValue (bluetoothDevice == null ? IntPtr.Zero : ((global::Java.Lang.Object) bluetoothDevice).Handle);
			__args [1] = new JniArgumentValue (rssi);
			__args [2] = new JniArgumentValue (native_scanRecord);
			// The abstract dispatch is resolved against the Java interface method, so whatever
			// Java class implements it receives the call.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("onNonBeaconLeScan.(Landroid/bluetooth/BluetoothDevice;I[B)V", this, __args);
		} finally {
			// Changes Java made to the array are copied back into the caller's buffer before the
			// local reference is released; that order matters, because the handle is invalid once
			// deleted.
			if (scanRecord != null) {
				JNIEnv.CopyArray (native_scanRecord, scanRecord);
				JNIEnv.DeleteLocalRef (native_scanRecord);
			}
			// KeepAlive holds the managed wrappers alive until the Java call returns, so the GC
			// cannot collect them and free their handles while Java is still using them.
			global::System.GC.KeepAlive (bluetoothDevice);
			global::System.GC.KeepAlive (scanRecord);
		}
	}

	static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback", typeof (INonBeaconLeScanCallbackInvoker));
}
