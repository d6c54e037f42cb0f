/*
 * Exposes a Java Bluetooth LE scanner class to C# by forwarding each member across JNI to the Java
 * object this instance wraps, so the scan cycling itself runs on the Java side. The protected
 * properties read and write the Java instance fields directly on every access, so no scanner state
 * is cached in managed memory. Each virtual or abstract method has a static connector pair (a
 * lazily cached delegate plus an n_ callback), which lets Java calls on an instance reach C#
 * overrides, including the four abstract scan hooks a managed subclass must supply. Instances come
 * either from the protected constructor, which builds the Java object, or from the static
 * CreateScanner factory, which lets Java pick the instance.
 */
using AltBeaconOrg.BoundBeacon.Service.Scanner;
using System;
using Android.Runtime;
using Java.Interop;
using System.Runtime.CompilerServices;
using Android.Bluetooth;



namespace AltBeaconOrg.BoundBeacon.Service.Scanner {
	/// <summary>
	///   <para>A scanner that cycles between doing nothing, scanning for short periods of time, and continuous scanning.
	/// Main design decisions are to:
	/// * (1) Minimize the use of thread.sleep() runnables so we don't get a backlog
	/// *     should they start executing late -- they take up a thread in the threadpool.
	/// *     Instead, we rely on the Android Handler class to execute things on delay.
	/// * (2) Avoid starting delayed runnables unless there are clients of this class that
	/// *     need them.  This enables the app to be idle with no recurrent timers, saving
	/// *     power on the mobile device.</para>
	/// </summary>
	[global::Android.Runtime.Register ("org/altbeacon/beacon/service/scanner/CycledLeScanner", DoNotGenerateAcw=true)]
	public abstract class CycledLeScanner : global::Java.Lang.Object {

		/// <summary>
		///   <para>Endless scanning is halted by Android N operating system if running too long.  Restart scanning every 30 minutes.</para>
		/// </summary>
		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/field[@name='ANDROID_N_MAX_SCAN_DURATION_MILLIS']"
		[Register ("ANDROID_N_MAX_SCAN_DURATION_MILLIS")]
		public const long AndroidNMaxScanDurationMillis = 1800000L;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/field[@name='mBackgroundFlag']"
		[Register ("mBackgroundFlag")]
		protected bool MBackgroundFlag {
			// Reads the Java boolean field (the ".Z" suffix is its JNI type) through JNI on every
			// get, so the value always reflects what Java code last stored.
			get { return _members.InstanceFields.GetBooleanValue ("mBackgroundFlag.Z", (IJavaPeerable) this); }
			// Writes straight into the Java field; Java code reading mBackgroundFlag sees the
			// change immediately because there is no managed copy.
			set { _members.InstanceFields.SetValue ("mBackgroundFlag.Z", (IJavaPeerable) this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/field[@name='mBetweenScanPeriod']"
		[Register ("mBetweenScanPeriod")]
		protected long MBetweenScanPeriod {
			// Reads the Java long field (JNI type "J"); like the other field properties, each
			// access crosses JNI again.
			get { return _members.InstanceFields.GetInt64Value ("mBetweenScanPeriod.J", (IJavaPeerable) this); }
			// Stores the value in the Java field unchanged; no range check is done on the managed
			// side.
			set { _members.InstanceFields.SetValue ("mBetweenScanPeriod.J", (IJavaPeerable) this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/field[@name='mBluetoothCrashResolver']"
		[Register ("mBluetoothCrashResolver")]
		protected global::AltBeaconOrg.Bluetooth.BluetoothCrashResolver MBluetoothCrashResolver {
			// GetObjectValue returns a JNI local reference; GetObject with TransferLocalRef wraps
			// it and takes ownership of that reference, and a null Java field yields a null
			// result.
			get { return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.Bluetooth.BluetoothCrashResolver> (_members.InstanceFields.GetObjectValue ("mBluetoothCrashResolver.Lorg/altbeacon/bluetooth/BluetoothCrashResolver;", (IJavaPeerable) this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// Creates a temporary local reference for the value (IntPtr.Zero for null),
				// because SetValue needs a raw JNI reference rather than a managed object.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// After this call the Java field holds the object itself, so the temporary
					// reference is no longer needed.
					_members.InstanceFields.SetValue ("mBluetoothCrashResolver.Lorg/altbeacon/bluetooth/BluetoothCrashResolver;", (IJavaPeerable) this, new JniObjectReference (native_value));
				} finally {
					// Deleting the local reference in finally keeps it from leaking even if
					// SetValue throws; the Java field still keeps the object reachable.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/field[@name='mContext']"
		[Register ("mContext")]
		protected global::Android.Content.Context MContext {
			// Same read pattern as the crash resolver field: the local reference returned for
			// mContext is owned and released by the wrapper.
			get { return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (_members.InstanceFields.GetObjectValue ("mContext.Landroid/content/Context;", (IJavaPeerable) this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// Temporary local reference for the new Context, released in the finally block
				// below.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// Writes the Java field typed as android.content.Context; the type in the
					// field signature string must match the Java declaration or the lookup fails.
					_members.InstanceFields.SetValue ("mContext.Landroid/content/Context;", (IJavaPeerable) this, new JniObjectReference (native_value));
				} finally {
					// Releases the temporary reference; the stored field keeps the Context alive
					// on the Java side.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/field[@name='mCycledLeScanCallback']"
		[Register ("mCycledLeScanCallback")]
		protected global::AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallback MCycledLeScanCallback {
			// Reads the callback field, which is declared in Java with the CycledLeScanCallback
			// interface type; the result is wrapped as the managed interface.
			get { return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallback> (_members.InstanceFields.GetObjectValue ("mCycledLeScanCallback.Lorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;", (IJavaPeerable) this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// Converts the managed callback to a temporary local JNI reference.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// Stores the callback in the Java field, where the Java scanner code can read
					// it.
					_members.InstanceFields.SetValue ("mCycledLeScanCallback.Lorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;", (IJavaPeerable) this, new JniObjectReference (native_value));
				} finally {
					// Always frees the temporary reference, on success or failure.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/field[@name='mHandler']"
		[Register ("mHandler")]
		protected global::Android.OS.Handler MHandler {
			// Reads the mHandler field as an android.os.Handler wrapper that owns the returned
			// local reference.
			get { return global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (_members.InstanceFields.GetObjectValue ("mHandler.Landroid/os/Handler;", (IJavaPeerable) this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// Temporary reference for the Handler being stored.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// Stores it in the Java field named mHandler, which is a different field from
					// mScanHandler.
					_members.InstanceFields.SetValue ("mHandler.Landroid/os/Handler;", (IJavaPeerable) this, new JniObjectReference (native_value));
				} finally {
					// Releases the temporary reference after the store.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/field[@name='mNextScanCycleStartTime']"
		[Register ("mNextScanCycleStartTime")]
		protected long MNextScanCycleStartTime {
			// Reads the long mNextScanCycleStartTime field from Java each time it is accessed.
			get { return _members.InstanceFields.GetInt64Value ("mNextScanCycleStartTime.J", (IJavaPeerable) this); }
			// Writes the long value into the Java field without conversion.
			set { _members.InstanceFields.SetValue ("mNextScanCycleStartTime.J", (IJavaPeerable) this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/field[@name='mRestartNeeded']"
		[Register ("mRestartNeeded")]
		protected bool MRestartNeeded {
			// Reads the boolean mRestartNeeded field held by the Java object.
			get { return _members.InstanceFields.GetBooleanValue ("mRestartNeeded.Z", (IJavaPeerable) this); }
			// Writes the flag into Java; both managed and Java code share this one stored value.
			set { _members.InstanceFields.SetValue ("mRestartNeeded.Z", (IJavaPeerable) this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/field[@name='mScanHandler']"
		[Register ("mScanHandler")]
		protected global::Android.OS.Handler MScanHandler {
			// Reads the mScanHandler field, a second Handler kept separately from mHandler.
			get { return global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (_members.InstanceFields.GetObjectValue ("mScanHandler.Landroid/os/Handler;", (IJavaPeerable) this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// Temporary local reference for the Handler being assigned.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// Stores the Handler in the Java mScanHandler field.
					_members.InstanceFields.SetValue ("mScanHandler.Landroid/os/Handler;", (IJavaPeerable) this, new JniObjectReference (native_value));
				} finally {
					// Frees the temporary reference whether or not the store succeeded.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/field[@name='mScanningPaused']"
		[Register ("mScanningPaused")]
		protected bool MScanningPaused {
			// Reads the boolean mScanningPaused field from the Java object.
			get { return _members.InstanceFields.GetBooleanValue ("mScanningPaused.Z", (IJavaPeerable) this); }
			// Writes the flag into the Java field so Java code sees it at once.
			set { _members.InstanceFields.SetValue ("mScanningPaused.Z", (IJavaPeerable) this, value); }
		}

		/// <summary>
		/// Describes the Java class by its JNI name and ties it to this managed type; every field
		/// and method lookup in this class goes through this single static instance, shared by all
		/// scanners.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/service/scanner/CycledLeScanner", typeof (CycledLeScanner));

		/// <summary>
		/// Exposes the raw JNI handle of the Java class for other code in this assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hidden from debugger and editor listings because it exists only for the interop runtime.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the runtime the shared member table so inherited interop calls resolve against
			// this Java class.
			get { return _members; }
		}

		/// <summary>
		/// Hidden for the same reason as JniPeerMembers above.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Gives the Java class handle that the interop runtime compares against when it
			// handles calls for this type.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hidden from debugger and editor listings like the other runtime-only members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Together with ThresholdClass, lets the runtime choose between virtual dispatch and a
			// direct call to this class's Java method, so a managed override that calls base does
			// not loop back into itself.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; the runtime uses it when a Java
		/// instance crosses into managed code, and transfer decides whether the wrapper owns the
		/// reference.
		/// </summary>
		protected CycledLeScanner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/constructor[@name='CycledLeScanner' and count(parameter)=6 and parameter[1][@type='android.content.Context'] and parameter[2][@type='long'] and parameter[3][@type='long'] and parameter[4][@type='boolean'] and parameter[5][@type='org.altbeacon.beacon.service.scanner.CycledLeScanCallback'] and parameter[6][@type='org.altbeacon.bluetooth.BluetoothCrashResolver']]"
		[Register (".ctor", "(Landroid/content/Context;JJZLorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;Lorg/altbeacon/bluetooth/BluetoothCrashResolver;)V", "")]
		protected unsafe CycledLeScanner (global::Android.Content.Context context, long scanPeriod, long betweenScanPeriod, bool backgroundFlag, global::AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallback cycledLeScanCallback, global::AltBeaconOrg.Bluetooth.BluetoothCrashResolver crashResolver) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already exists when Java code is constructing the object and the runtime
			// has bound this managed instance to it; creating a second Java object here would
			// leave two peers for one scanner.
			if (Handle != IntPtr.Zero)
				return;

			// The try/finally exists only so the KeepAlive calls run even if Java construction
			// throws.
			try {
				// Six stack slots, in the exact order of the JNI signature: Context, two longs,
				// boolean, callback, crash resolver.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				// A null context is sent as IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The longs and the boolean are passed by value with no validation here.
				__args [1] = new JniArgumentValue (scanPeriod);
				__args [2] = new JniArgumentValue (betweenScanPeriod);
				__args [3] = new JniArgumentValue (backgroundFlag);
				// Null callback becomes a Java null, as for the context.
				__args [4] = new JniArgumentValue ((cycledLeScanCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cycledLeScanCallback).Handle);
				// Null crash resolver also becomes a Java null.
				__args [5] = new JniArgumentValue ((crashResolver == null) ? IntPtr.Zero : ((global::Java.Lang.Object) crashResolver).Handle);
				// Passing GetType() makes a managed subclass get its own Java type created rather
				// than the abstract base; the call returns a new local reference.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;JJZLorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;Lorg/altbeacon/bluetooth/BluetoothCrashResolver;)V", GetType (), __args);
				// Binds this managed object to the new Java object and takes ownership of the
				// local reference before the constructor runs.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same six arguments on the already allocated
				// object.
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;JJZLorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;Lorg/altbeacon/bluetooth/BluetoothCrashResolver;)V", this, __args);
			} finally {
				// Only raw handles went into the argument slots, so these calls keep the managed
				// wrappers from being collected until the JNI call has returned.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (cycledLeScanCallback);
				global::System.GC.KeepAlive (crashResolver);
			}
		}

		/// <summary>
		/// Holds the delegate Java uses to call the getBluetoothAdapter override; created on first
		/// request and reused afterwards.
		/// </summary>
		static Delegate cb_getBluetoothAdapter_GetBluetoothAdapter_Landroid_bluetooth_BluetoothAdapter_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on BluetoothAdapter, so the runtime calls it when wiring
		/// Java's getBluetoothAdapter to a managed override.
		/// </summary>
		static Delegate GetGetBluetoothAdapterHandler ()
		{
			// Creates the wrapped delegate only once; later calls return the cached one.
			if (cb_getBluetoothAdapter_GetBluetoothAdapter_Landroid_bluetooth_BluetoothAdapter_ == null)
				cb_getBluetoothAdapter_GetBluetoothAdapter_Landroid_bluetooth_BluetoothAdapter_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBluetoothAdapter);
			return cb_getBluetoothAdapter_GetBluetoothAdapter_Landroid_bluetooth_BluetoothAdapter_;
		}

		/// <summary>
		/// Entry point Java calls; it must match the JNI shape of (env, this) returning an object
		/// reference.
		/// </summary>
		static IntPtr n_GetBluetoothAdapter (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the JNI caller still owns native__this; the lookup returns the
			// managed peer bound to that Java object.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual property so a C# override runs, then returns a new local reference
			// that Java takes over.
			return JNIEnv.ToLocalJniHandle (__this.BluetoothAdapter);
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual so a managed subclass can supply the adapter; Java callers reach an override
		/// through the connector above.
		/// </summary>
		protected virtual unsafe global::Android.Bluetooth.BluetoothAdapter BluetoothAdapter {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='getBluetoothAdapter' and count(parameter)=0]"
			[Register ("getBluetoothAdapter", "()Landroid/bluetooth/BluetoothAdapter;", "GetGetBluetoothAdapterHandler")]
			get {
				// Invokes the Java getter and wraps the returned local reference, taking ownership
				// of it; null maps to null.
				return global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothAdapter> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getBluetoothAdapter.()Landroid/bluetooth/BluetoothAdapter;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the Java getter getDistinctPacketsDetectedPerScan.
		/// </summary>
		static Delegate cb_getDistinctPacketsDetectedPerScan_GetDistinctPacketsDetectedPerScan_Z;
#pragma warning disable 0169
		/// <summary>
		/// Supplies that delegate, building it on first use.
		/// </summary>
		static Delegate GetGetDistinctPacketsDetectedPerScanHandler ()
		{
			// Lazy creation: only the first call wraps n_GetDistinctPacketsDetectedPerScan.
			if (cb_getDistinctPacketsDetectedPerScan_GetDistinctPacketsDetectedPerScan_Z == null)
				cb_getDistinctPacketsDetectedPerScan_GetDistinctPacketsDetectedPerScan_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetDistinctPacketsDetectedPerScan);
			return cb_getDistinctPacketsDetectedPerScan_GetDistinctPacketsDetectedPerScan_Z;
		}

		/// <summary>
		/// Java-to-managed entry for the getter; a boolean crosses JNI directly with no reference
		/// handling.
		/// </summary>
		static bool n_GetDistinctPacketsDetectedPerScan (IntPtr jnienv, IntPtr native__this)
		{
			// Looks up the managed peer without taking ownership of the caller's reference.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the virtual property so an override's value is what Java receives.
			return __this.DistinctPacketsDetectedPerScan;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the Java setter setDistinctPacketsDetectedPerScan.
		/// </summary>
		static Delegate cb_setDistinctPacketsDetectedPerScan_SetDistinctPacketsDetectedPerScan_Z_V;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the setter delegate, building it on first use.
		/// </summary>
		static Delegate GetSetDistinctPacketsDetectedPerScan_ZHandler ()
		{
			// Built once, then reused for every later registration request.
			if (cb_setDistinctPacketsDetectedPerScan_SetDistinctPacketsDetectedPerScan_Z_V == null)
				cb_setDistinctPacketsDetectedPerScan_SetDistinctPacketsDetectedPerScan_Z_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetDistinctPacketsDetectedPerScan_Z);
			return cb_setDistinctPacketsDetectedPerScan_SetDistinctPacketsDetectedPerScan_Z_V;
		}

		/// <summary>
		/// Java-to-managed entry for the setter, receiving the new boolean value.
		/// </summary>
		static void n_SetDistinctPacketsDetectedPerScan_Z (IntPtr jnienv, IntPtr native__this, bool detected)
		{
			// Resolves the managed peer for the Java object being called.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Assigns through the virtual property, so an overriding setter runs.
			__this.DistinctPacketsDetectedPerScan = detected;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter and setter map to two separate Java methods, each registered with its own
		/// connector.
		/// </summary>
		public virtual unsafe bool DistinctPacketsDetectedPerScan {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='getDistinctPacketsDetectedPerScan' and count(parameter)=0]"
			[Register ("getDistinctPacketsDetectedPerScan", "()Z", "GetGetDistinctPacketsDetectedPerScanHandler")]
			get {
				// Calls the Java getter, which may itself be overridden in Java.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("getDistinctPacketsDetectedPerScan.()Z", this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='setDistinctPacketsDetectedPerScan' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setDistinctPacketsDetectedPerScan", "(Z)V", "GetSetDistinctPacketsDetectedPerScan_ZHandler")]
			set  {
				// One argument slot for the boolean passed to the Java setter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the new value; booleans need no KeepAlive since no managed object is
				// referenced.
				__args [0] = new JniArgumentValue (value);
				// Calls the Java setter; the value is stored wherever the Java implementation
				// keeps it.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setDistinctPacketsDetectedPerScan.(Z)V", this, __args);
			}
		}

		/// <summary>
		/// Cached delegate for the Java getWakeUpOperation method.
		/// </summary>
		static Delegate cb_getWakeUpOperation_GetWakeUpOperation_Landroid_app_PendingIntent_;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the delegate named in WakeUpOperation's Register attribute.
		/// </summary>
		static Delegate GetGetWakeUpOperationHandler ()
		{
			// Creates the delegate only when first requested.
			if (cb_getWakeUpOperation_GetWakeUpOperation_Landroid_app_PendingIntent_ == null)
				cb_getWakeUpOperation_GetWakeUpOperation_Landroid_app_PendingIntent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetWakeUpOperation);
			return cb_getWakeUpOperation_GetWakeUpOperation_Landroid_app_PendingIntent_;
		}

		/// <summary>
		/// Java-to-managed entry returning an object reference.
		/// </summary>
		static IntPtr n_GetWakeUpOperation (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed peer without taking ownership of native__this.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's PendingIntent as a fresh local reference, or zero for null.
			return JNIEnv.ToLocalJniHandle (__this.WakeUpOperation);
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected and virtual, so only subclasses read or replace the PendingIntent.
		/// </summary>
		protected virtual unsafe global::Android.App.PendingIntent WakeUpOperation {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='getWakeUpOperation' and count(parameter)=0]"
			[Register ("getWakeUpOperation", "()Landroid/app/PendingIntent;", "GetGetWakeUpOperationHandler")]
			get {
				// Calls the Java getter and wraps the returned PendingIntent reference, taking
				// ownership of it.
				return global::Java.Lang.Object.GetObject<global::Android.App.PendingIntent> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getWakeUpOperation.()Landroid/app/PendingIntent;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for cancelAlarmOnUserSwitch.
		/// </summary>
		static Delegate cb_cancelAlarmOnUserSwitch_CancelAlarmOnUserSwitch_V;
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate, creating it on the first call.
		/// </summary>
		static Delegate GetCancelAlarmOnUserSwitchHandler ()
		{
			// Built lazily; later calls reuse the stored delegate.
			if (cb_cancelAlarmOnUserSwitch_CancelAlarmOnUserSwitch_V == null)
				cb_cancelAlarmOnUserSwitch_CancelAlarmOnUserSwitch_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CancelAlarmOnUserSwitch);
			return cb_cancelAlarmOnUserSwitch_CancelAlarmOnUserSwitch_V;
		}

		/// <summary>
		/// Java-to-managed entry with no arguments and no result.
		/// </summary>
		static void n_CancelAlarmOnUserSwitch (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed peer for this Java object.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches virtually so a C# override replaces the Java behaviour.
			__this.CancelAlarmOnUserSwitch ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='cancelAlarmOnUserSwitch' and count(parameter)=0]"
		[Register ("cancelAlarmOnUserSwitch", "()V", "GetCancelAlarmOnUserSwitchHandler")]
		protected virtual unsafe void CancelAlarmOnUserSwitch ()
		{
			// Invokes the Java method with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("cancelAlarmOnUserSwitch.()V", this, null);
		}


		/// <summary>
		/// Cached delegate for cancelWakeUpAlarm.
		/// </summary>
		static Delegate cb_cancelWakeUpAlarm_CancelWakeUpAlarm_V;
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate, creating it when first requested.
		/// </summary>
		static Delegate GetCancelWakeUpAlarmHandler ()
		{
			// The delegate is built only once.
			if (cb_cancelWakeUpAlarm_CancelWakeUpAlarm_V == null)
				cb_cancelWakeUpAlarm_CancelWakeUpAlarm_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CancelWakeUpAlarm);
			return cb_cancelWakeUpAlarm_CancelWakeUpAlarm_V;
		}

		/// <summary>
		/// Java-to-managed entry for cancelWakeUpAlarm.
		/// </summary>
		static void n_CancelWakeUpAlarm (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed peer without taking reference ownership.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Runs the virtual method, so overrides take effect.
			__this.CancelWakeUpAlarm ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='cancelWakeUpAlarm' and count(parameter)=0]"
		[Register ("cancelWakeUpAlarm", "()V", "GetCancelWakeUpAlarmHandler")]
		protected virtual unsafe void CancelWakeUpAlarm ()
		{
			// Calls the Java cancelWakeUpAlarm with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("cancelWakeUpAlarm.()V", this, null);
		}

		/// <summary>
		/// Cached delegate for cleanupCancelAlarmOnUserSwitch.
		/// </summary>
		static Delegate cb_cleanupCancelAlarmOnUserSwitch_CleanupCancelAlarmOnUserSwitch_V;
#pragma warning disable 0169
		/// <summary>
		/// Returns that delegate, creating it if needed.
		/// </summary>
		static Delegate GetCleanupCancelAlarmOnUserSwitchHandler ()
		{
			// Lazy one-time creation of the delegate.
			if (cb_cleanupCancelAlarmOnUserSwitch_CleanupCancelAlarmOnUserSwitch_V == null)
				cb_cleanupCancelAlarmOnUserSwitch_CleanupCancelAlarmOnUserSwitch_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CleanupCancelAlarmOnUserSwitch);
			return cb_cleanupCancelAlarmOnUserSwitch_CleanupCancelAlarmOnUserSwitch_V;
		}

		/// <summary>
		/// Java-to-managed entry for the cleanup method.
		/// </summary>
		static void n_CleanupCancelAlarmOnUserSwitch (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed peer for the Java object.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual method on the peer.
			__this.CleanupCancelAlarmOnUserSwitch ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='cleanupCancelAlarmOnUserSwitch' and count(parameter)=0]"
		[Register ("cleanupCancelAlarmOnUserSwitch", "()V", "GetCleanupCancelAlarmOnUserSwitchHandler")]
		protected virtual unsafe void CleanupCancelAlarmOnUserSwitch ()
		{
			// Calls the Java method with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("cleanupCancelAlarmOnUserSwitch.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='createScanner' and count(parameter)=6 and parameter[1][@type='android.content.Context'] and parameter[2][@type='long'] and parameter[3][@type='long'] and parameter[4][@type='boolean'] and parameter[5][@type='org.altbeacon.beacon.service.scanner.CycledLeScanCallback'] and parameter[6][@type='org.altbeacon.bluetooth.BluetoothCrashResolver']]"
		[Register ("createScanner", "(Landroid/content/Context;JJZLorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;Lorg/altbeacon/bluetooth/BluetoothCrashResolver;)Lorg/altbeacon/beacon/service/scanner/CycledLeScanner;", "")]
		public static unsafe global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner? CreateScanner (global::Android.Content.Context? context, long scanPeriod, long betweenScanPeriod, bool backgroundFlag, global::AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallback? cycledLeScanCallback, global::AltBeaconOrg.Bluetooth.BluetoothCrashResolver? crashResolver)
		{
			// Static factory with no connector: static methods cannot be overridden, so Java never
			// needs to call back for it.
			try {
				// Same six arguments in the same order as the constructor's JNI signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				// Null context is passed to Java as null.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (scanPeriod);
				__args [2] = new JniArgumentValue (betweenScanPeriod);
				__args [3] = new JniArgumentValue (backgroundFlag);
				// Null callback is passed to Java as null.
				__args [4] = new JniArgumentValue ((cycledLeScanCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cycledLeScanCallback).Handle);
				// Null crash resolver is passed to Java as null.
				__args [5] = new JniArgumentValue ((crashResolver == null) ? IntPtr.Zero : ((global::Java.Lang.Object) crashResolver).Handle);
				// The Java factory decides which concrete scanner to build; it returns a local
				// reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("createScanner.(Landroid/content/Context;JJZLorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;Lorg/altbeacon/bluetooth/BluetoothCrashResolver;)Lorg/altbeacon/beacon/service/scanner/CycledLeScanner;", __args);
				// Wraps the result and takes ownership of the reference; a null Java result gives
				// null, as the nullable return type allows.
				return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the argument wrappers alive until the static call has finished with their
				// handles.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (cycledLeScanCallback);
				global::System.GC.KeepAlive (crashResolver);
			}
		}

		/// <summary>
		/// Cached delegate for the abstract deferScanIfNeeded hook.
		/// </summary>
		static Delegate cb_deferScanIfNeeded_DeferScanIfNeeded_Z;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the delegate so Java's deferScanIfNeeded reaches the managed implementation.
		/// </summary>
		static Delegate GetDeferScanIfNeededHandler ()
		{
			// Delegate created once and reused.
			if (cb_deferScanIfNeeded_DeferScanIfNeeded_Z == null)
				cb_deferScanIfNeeded_DeferScanIfNeeded_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_DeferScanIfNeeded);
			return cb_deferScanIfNeeded_DeferScanIfNeeded_Z;
		}

		/// <summary>
		/// Java-to-managed entry; the boolean result goes straight back to Java.
		/// </summary>
		static bool n_DeferScanIfNeeded (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed subclass instance behind the Java object.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the abstract method, so a managed subclass must implement it for this path to
			// work.
			return __this.DeferScanIfNeeded ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for destroy.
		/// </summary>
		static Delegate cb_destroy_Destroy_V;
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate named in Destroy's Register attribute.
		/// </summary>
		static Delegate GetDestroyHandler ()
		{
			// Created only on the first request.
			if (cb_destroy_Destroy_V == null)
				cb_destroy_Destroy_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Destroy);
			return cb_destroy_Destroy_V;
		}

		/// <summary>
		/// Java-to-managed entry for destroy.
		/// </summary>
		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed peer without taking ownership.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual Destroy, so a C# override runs.
			__this.Destroy ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "GetDestroyHandler")]
		public virtual unsafe void Destroy ()
		{
			// Calls the Java destroy method with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("destroy.()V", this, null);
		}

		/// <summary>
		/// Cached delegate for the abstract finishScan hook.
		/// </summary>
		static Delegate cb_finishScan_FinishScan_V;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the finishScan delegate.
		/// </summary>
		static Delegate GetFinishScanHandler ()
		{
			// Built lazily, once.
			if (cb_finishScan_FinishScan_V == null)
				cb_finishScan_FinishScan_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_FinishScan);
			return cb_finishScan_FinishScan_V;
		}

		/// <summary>
		/// Java-to-managed entry for finishScan.
		/// </summary>
		static void n_FinishScan (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed subclass instance.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Runs the subclass's FinishScan implementation.
			__this.FinishScan ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for scanLeDevice, whose parameter is a boxed java.lang.Boolean.
		/// </summary>
		static Delegate cb_scanLeDevice_ScanLeDevice_Ljava_lang_Boolean__V;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the scanLeDevice delegate.
		/// </summary>
		static Delegate GetScanLeDevice_Ljava_lang_Boolean_Handler ()
		{
			// Created only when first requested.
			if (cb_scanLeDevice_ScanLeDevice_Ljava_lang_Boolean__V == null)
				cb_scanLeDevice_ScanLeDevice_Ljava_lang_Boolean__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ScanLeDevice_Ljava_lang_Boolean_);
			return cb_scanLeDevice_ScanLeDevice_Ljava_lang_Boolean__V;
		}

		/// <summary>
		/// The enable argument arrives as an object reference because the Java parameter is a boxed
		/// Boolean, not a primitive.
		/// </summary>
		static void n_ScanLeDevice_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_enable)
		{
			// Resolves the managed peer for the Java object.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Boolean without taking ownership; a Java null arrives as null.
			global::Java.Lang.Boolean? enable = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_enable, JniHandleOwnership.DoNotTransfer);
			// Passes the possibly-null Boolean to the virtual method, so overrides must handle
			// null.
			__this.ScanLeDevice (enable);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='scanLeDevice' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
		[Register ("scanLeDevice", "(Ljava/lang/Boolean;)V", "GetScanLeDevice_Ljava_lang_Boolean_Handler")]
		protected virtual unsafe void ScanLeDevice (global::Java.Lang.Boolean? enable)
		{
			// The try/finally guarantees the KeepAlive below runs even if the Java call throws.
			try {
				// One argument slot for the boxed Boolean.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null enable is sent as a Java null rather than as false.
				__args [0] = new JniArgumentValue ((enable == null) ? IntPtr.Zero : ((global::Java.Lang.Object) enable).Handle);
				// Calls the Java scanLeDevice with the boxed argument.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("scanLeDevice.(Ljava/lang/Boolean;)V", this, __args);
			} finally {
				// Keeps the Boolean wrapper alive until Java has finished using its handle.
				global::System.GC.KeepAlive (enable);
			}
		}

		/// <summary>
		/// Cached delegate for scheduleScanCycleStop.
		/// </summary>
		static Delegate cb_scheduleScanCycleStop_ScheduleScanCycleStop_V;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the scheduleScanCycleStop delegate.
		/// </summary>
		static Delegate GetScheduleScanCycleStopHandler ()
		{
			// Created once, on first use.
			if (cb_scheduleScanCycleStop_ScheduleScanCycleStop_V == null)
				cb_scheduleScanCycleStop_ScheduleScanCycleStop_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ScheduleScanCycleStop);
			return cb_scheduleScanCycleStop_ScheduleScanCycleStop_V;
		}

		/// <summary>
		/// Java-to-managed entry for scheduleScanCycleStop.
		/// </summary>
		static void n_ScheduleScanCycleStop (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed peer for the Java object.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches to the virtual method so overrides apply.
			__this.ScheduleScanCycleStop ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='scheduleScanCycleStop' and count(parameter)=0]"
		[Register ("scheduleScanCycleStop", "()V", "GetScheduleScanCycleStopHandler")]
		protected virtual unsafe void ScheduleScanCycleStop ()
		{
			// Calls the Java method with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("scheduleScanCycleStop.()V", this, null);
		}

		/// <summary>
		/// Cached delegate for setLongScanForcingEnabled.
		/// </summary>
		static Delegate cb_setLongScanForcingEnabled_SetLongScanForcingEnabled_Z_V;
#pragma warning disable 0169
		/// <summary>
		/// Supplies that delegate.
		/// </summary>
		static Delegate GetSetLongScanForcingEnabled_ZHandler ()
		{
			// Built lazily and reused.
			if (cb_setLongScanForcingEnabled_SetLongScanForcingEnabled_Z_V == null)
				cb_setLongScanForcingEnabled_SetLongScanForcingEnabled_Z_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetLongScanForcingEnabled_Z);
			return cb_setLongScanForcingEnabled_SetLongScanForcingEnabled_Z_V;
		}

		/// <summary>
		/// Java-to-managed entry receiving the primitive boolean.
		/// </summary>
		static void n_SetLongScanForcingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			// Resolves the managed peer.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual method with the flag.
			__this.SetLongScanForcingEnabled (enabled);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='setLongScanForcingEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setLongScanForcingEnabled", "(Z)V", "GetSetLongScanForcingEnabled_ZHandler")]
		public virtual unsafe void SetLongScanForcingEnabled (bool enabled)
		{
			// One slot for the boolean argument.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Packs the flag by value.
			__args [0] = new JniArgumentValue (enabled);
			// Calls the Java setter; what it changes lives entirely on the Java side.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setLongScanForcingEnabled.(Z)V", this, __args);
		}

		/// <summary>
		/// Cached delegate for setScanPeriods.
		/// </summary>
		static Delegate cb_setScanPeriods_SetScanPeriods_JJZ_V;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the setScanPeriods delegate.
		/// </summary>
		static Delegate GetSetScanPeriods_JJZHandler ()
		{
			// Created on the first request only.
			if (cb_setScanPeriods_SetScanPeriods_JJZ_V == null)
				cb_setScanPeriods_SetScanPeriods_JJZ_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJJZ_V) n_SetScanPeriods_JJZ);
			return cb_setScanPeriods_SetScanPeriods_JJZ_V;
		}

		/// <summary>
		/// Java-to-managed entry with two longs and a boolean, matching the (JJZ) signature.
		/// </summary>
		static void n_SetScanPeriods_JJZ (IntPtr jnienv, IntPtr native__this, long scanPeriod, long betweenScanPeriod, bool backgroundFlag)
		{
			// Resolves the managed peer.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards all three values in their original order to the virtual method.
			__this.SetScanPeriods (scanPeriod, betweenScanPeriod, backgroundFlag);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='setScanPeriods' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='boolean']]"
		[Register ("setScanPeriods", "(JJZ)V", "GetSetScanPeriods_JJZHandler")]
		public virtual unsafe void SetScanPeriods (long scanPeriod, long betweenScanPeriod, bool backgroundFlag)
		{
			// Three slots in signature order: scan period, between-scan period, background flag.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// Swapping the two longs would silently exchange the periods, since both have the same
			// JNI type.
			__args [0] = new JniArgumentValue (scanPeriod);
			__args [1] = new JniArgumentValue (betweenScanPeriod);
			// Background flag goes last, as the (JJZ) signature requires.
			__args [2] = new JniArgumentValue (backgroundFlag);
			// Calls the Java setScanPeriods with the packed arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setScanPeriods.(JJZ)V", this, __args);
		}

		/// <summary>
		/// Cached delegate for setWakeUpAlarm.
		/// </summary>
		static Delegate cb_setWakeUpAlarm_SetWakeUpAlarm_V;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the setWakeUpAlarm delegate.
		/// </summary>
		static Delegate GetSetWakeUpAlarmHandler ()
		{
			// Built once and reused.
			if (cb_setWakeUpAlarm_SetWakeUpAlarm_V == null)
				cb_setWakeUpAlarm_SetWakeUpAlarm_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetWakeUpAlarm);
			return cb_setWakeUpAlarm_SetWakeUpAlarm_V;
		}

		/// <summary>
		/// Java-to-managed entry for setWakeUpAlarm.
		/// </summary>
		static void n_SetWakeUpAlarm (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed peer.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual method so overrides run.
			__this.SetWakeUpAlarm ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='setWakeUpAlarm' and count(parameter)=0]"
		[Register ("setWakeUpAlarm", "()V", "GetSetWakeUpAlarmHandler")]
		protected virtual unsafe void SetWakeUpAlarm ()
		{
			// Calls the Java setWakeUpAlarm with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setWakeUpAlarm.()V", this, null);
		}

		/// <summary>
		/// Cached delegate for start.
		/// </summary>
		static Delegate cb_start_Start_V;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the start delegate.
		/// </summary>
		static Delegate GetStartHandler ()
		{
			// Created on first use only.
			if (cb_start_Start_V == null)
				cb_start_Start_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Start);
			return cb_start_Start_V;
		}

		/// <summary>
		/// Java-to-managed entry for start.
		/// </summary>
		static void n_Start (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed peer.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches to the virtual Start.
			__this.Start ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='start' and count(parameter)=0]"
		[Register ("start", "()V", "GetStartHandler")]
		public virtual unsafe void Start ()
		{
			// Calls the Java start method with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("start.()V", this, null);
		}

		/// <summary>
		/// Cached delegate for the abstract startScan hook.
		/// </summary>
		static Delegate cb_startScan_StartScan_V;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the startScan delegate.
		/// </summary>
		static Delegate GetStartScanHandler ()
		{
			// Built lazily, once.
			if (cb_startScan_StartScan_V == null)
				cb_startScan_StartScan_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartScan);
			return cb_startScan_StartScan_V;
		}

		/// <summary>
		/// Java-to-managed entry for startScan.
		/// </summary>
		static void n_StartScan (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed subclass instance.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Runs the subclass's StartScan implementation.
			__this.StartScan ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for stop.
		/// </summary>
		static Delegate cb_stop_Stop_V;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the stop delegate.
		/// </summary>
		static Delegate GetStopHandler ()
		{
			// Created on first request.
			if (cb_stop_Stop_V == null)
				cb_stop_Stop_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Stop);
			return cb_stop_Stop_V;
		}

		/// <summary>
		/// Java-to-managed entry for stop.
		/// </summary>
		static void n_Stop (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed peer.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches to the virtual Stop so overrides run.
			__this.Stop ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='stop' and count(parameter)=0]"
		[Register ("stop", "()V", "GetStopHandler")]
		public virtual unsafe void Stop ()
		{
			// Calls the Java stop method with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("stop.()V", this, null);
		}

		/// <summary>
		/// Cached delegate for the abstract stopScan hook.
		/// </summary>
		static Delegate cb_stopScan_StopScan_V;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the stopScan delegate.
		/// </summary>
		static Delegate GetStopScanHandler ()
		{
			// Built lazily, once.
			if (cb_stopScan_StopScan_V == null)
				cb_stopScan_StopScan_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopScan);
			return cb_stopScan_StopScan_V;
		}

		/// <summary>
		/// Java-to-managed entry for stopScan.
		/// </summary>
		static void n_StopScan (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed subclass instance.
			global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Runs the subclass's StopScan implementation.
			__this.StopScan ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='deferScanIfNeeded' and count(parameter)=0]"
		[Register ("deferScanIfNeeded", "()Z", "GetDeferScanIfNeededHandler")]
		protected abstract bool DeferScanIfNeeded ();

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='finishScan' and count(parameter)=0]"
		[Register ("finishScan", "()V", "GetFinishScanHandler")]
		protected abstract void FinishScan ();

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='startScan' and count(parameter)=0]"
		[Register ("startScan", "()V", "GetStartScanHandler")]
		protected abstract void StartScan ();

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScanner']/method[@name='stopScan' and count(parameter)=0]"
		[Register ("stopScan", "()V", "GetStopScanHandler")]
		protected abstract void StopScan ();

	}
}
