/*
 * Wraps three Java scanner classes, plus a concrete type for their abstract base, so managed code
 * can create them, call them and override them through JNI. Calls run in two directions. Each
 * managed method such as StartScan looks up its Java method by a name-plus-signature key in the
 * class's static _members table and invokes it on this object's handle. Each static n_ method is
 * the entry Java uses to reach a managed override: it resolves the managed peer from the raw
 * handle and calls the virtual method. The Get…Handler methods named in each Register attribute
 * build and cache the delegates for those entries, and byte arrays crossing the boundary are
 * copied in and back so changes on either side reach the caller.
 */
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AltBeaconOrg.Bluetooth;
using Java.Interop;
using Java.Util;
using System;
namespace AltBeaconOrg.BoundBeacon.Service.Scanner;

/// <summary>
/// Concrete type for the abstract scanner binding, so an existing Java object of that class can be
/// wrapped through the (handle, transfer) constructor. Its four overrides use InvokeAbstract…
/// calls, which always dispatch through the Java object's own class.
/// </summary>
[global::Android.Runtime.Register ("org/altbeacon/beacon/service/scanner/CycledLeScanner", DoNotGenerateAcw=true)]
internal class CycledLeScannerInvoker : global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner {

	// modifier: 'public abstract'
	[global::Android.Runtime.Register ("deferScanIfNeeded", "()Z", "GetDeferScanIfNeededHandler")]
	protected unsafe override bool DeferScanIfNeeded ()
	{
		// Lookup key made of the Java method name and its JNI signature. "()Z" means no parameters
		// and a boolean result, and _members resolves the method ID under this key.
		const string __id = "deferScanIfNeeded.()Z";
		try {

			// The null argument pointer matches the empty parameter list, and the Java boolean
			// comes back as a C# bool.
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
			return __rm;
		} finally {
		}
	}

	// modifier: 'public abstract'
	[global::Android.Runtime.Register ("finishScan", "()V", "GetFinishScanHandler")]
	protected unsafe override void FinishScan ()
	{
		// "()V" means no parameters and no result, so only the receiver is passed.
		const string __id = "finishScan.()V";
		try {
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		} finally {
		}
	}

	// modifier: 'public abstract'
	[global::Android.Runtime.Register ("startScan", "()V", "GetStartScanHandler")]
	protected unsafe override void StartScan ()
	{
		const string __id = "startScan.()V";
		try {
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		} finally {
		}
	}

	// modifier: 'public abstract'
	[global::Android.Runtime.Register ("stopScan", "()V", "GetStopScanHandler")]
	protected unsafe override void StopScan ()
	{
		const string __id = "stopScan.()V";
		try {
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		} finally {
		}
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		// Points JNI lookups made by the base class at this type's _members, so inherited members
		// resolve against the Java class registered here.
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "val = (System.Type) t.GetMethod (...) ... We're only calling a known method on our own Type.")]
	protected override global::System.Type ThresholdType {
		// Reports the managed type registered in _members to the base Java.Lang.Object.
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Binds the Java class name to CycledLeScannerInvoker. Being static, it gives every instance
	/// one shared lookup table and its cached method IDs.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/altbeacon/beacon/service/scanner/CycledLeScanner", typeof (CycledLeScannerInvoker));

	/// <summary>
	/// Wraps a Java reference that already exists. The transfer argument says whether this object
	/// takes over the reference or only borrows it.
	/// </summary>
	public CycledLeScannerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
	{
	}
}
/// <summary>
/// Managed wrapper for a concrete Java scanner class that can be built from C# with six arguments
/// or subclassed. Its start, stop, finish and defer calls are routed through JNI in both
/// directions.
/// </summary>
[global::Android.Runtime.Register ("org/altbeacon/beacon/service/scanner/CycledLeScannerForJellyBeanMr2", DoNotGenerateAcw=true)]
public class CycledLeScannerForJellyBeanMr2 : global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner {

	internal static new IntPtr class_ref {
		get {
			// Raw JNI class handle from _members. The `new` modifier hides the base member of the
			// same name, so callers get this class and not the base class.
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		// Base-class JNI lookups for this instance go through this class's own table.
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		// Gives the base Java.Lang.Object the Java class handle and managed type bound in
		// _members.
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "val = (System.Type) t.GetMethod (...) ... We're only calling a known method on our own Type.")]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// A separate static table for this Java class, so method IDs are resolved and cached against
	/// it and not against the base scanner class.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/altbeacon/beacon/service/scanner/CycledLeScannerForJellyBeanMr2", typeof (CycledLeScannerForJellyBeanMr2));

	/// <summary>
	/// Wraps an existing Java object of this class and creates no new Java instance.
	/// </summary>
	protected CycledLeScannerForJellyBeanMr2 (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}
	/// <summary>
	/// Cached delegate for Java's deferScanIfNeeded callback. It stays null until
	/// GetDeferScanIfNeededHandler first runs.
	/// </summary>
	static Delegate? cb_deferScanIfNeeded_DeferScanIfNeeded_Z;

	static Delegate GetDeferScanIfNeededHandler ()
	{
		// Creates the delegate wrapping n_DeferScanIfNeeded on first request and returns the same
		// instance afterwards, so later registrations reuse it.
		if (cb_deferScanIfNeeded_DeferScanIfNeeded_Z is null)
			cb_deferScanIfNeeded_DeferScanIfNeeded_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_DeferScanIfNeeded));
		return cb_deferScanIfNeeded_DeferScanIfNeeded_Z;
	}

	/// <summary>
	/// Entry used when Java calls deferScanIfNeeded on an object backed by a managed subclass.
	/// GetObject finds or creates the managed peer for native__this, and the virtual call reaches
	/// the managed override, whose bool goes back to Java.
	/// </summary>
	static bool n_DeferScanIfNeeded (nint jnienv, nint native__this)
	{
		// DoNotTransfer leaves the reference owned by the Java caller. The `!` relies on the JNI
		// receiver of an instance call never being null.
		var __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScannerForJellyBeanMr2> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		return __this.DeferScanIfNeeded ();
	}
	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScannerForJellyBeanMr2']/method[@name='deferScanIfNeeded' and count(parameter)=0]"
	[global::Android.Runtime.Register ("deferScanIfNeeded", "()Z", "GetDeferScanIfNeededHandler")]
	// modifier: 'public'
	protected unsafe override bool DeferScanIfNeeded ()
	{
		const string __id = "deferScanIfNeeded.()Z";
		try {

			// When this object is exactly this binding type, InvokeVirtualBooleanMethod uses Java
			// virtual dispatch. For a managed subclass it calls this class's Java implementation
			// directly, so an override that calls base does not loop back through
			// n_DeferScanIfNeeded.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		} finally {
		}
	}
	static Delegate? cb_finishScan_FinishScan_V;

	static Delegate GetFinishScanHandler ()
	{
		// Same one-time caching as GetDeferScanIfNeededHandler, here for finishScan.
		if (cb_finishScan_FinishScan_V is null)
			cb_finishScan_FinishScan_V = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_FinishScan));
		return cb_finishScan_FinishScan_V;
	}

	static void n_FinishScan (nint jnienv, nint native__this)
	{
		// Java-to-managed entry for finishScan. There are no arguments or result to convert, only
		// the receiver.
		var __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScannerForJellyBeanMr2> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		__this.FinishScan ();
	}
	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScannerForJellyBeanMr2']/method[@name='finishScan' and count(parameter)=0]"
	[global::Android.Runtime.Register ("finishScan", "()V", "GetFinishScanHandler")]
	// modifier: 'public'
	protected unsafe override void FinishScan ()
	{
		const string __id = "finishScan.()V";
		try {
			// Follows the same virtual-or-direct rule as DeferScanIfNeeded, so base.FinishScan()
			// from a subclass runs the Java implementation.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		} finally {
		}
	}

	static Delegate? cb_startScan_StartScan_V;

	static Delegate GetStartScanHandler ()
	{
		// Builds the startScan delegate once and reuses it afterwards.
		if (cb_startScan_StartScan_V is null)
			cb_startScan_StartScan_V = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_StartScan));
		return cb_startScan_StartScan_V;
	}

	static void n_StartScan (nint jnienv, nint native__this)
	{
		// Routes Java's startScan call to the managed StartScan, which may be a subclass override.
		var __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScannerForJellyBeanMr2> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		__this.StartScan ();
	}
	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScannerForJellyBeanMr2']/method[@name='startScan' and count(parameter)=0]"
	[global::Android.Runtime.Register ("startScan", "()V", "GetStartScanHandler")]
	// modifier: 'public'
	protected unsafe override void StartScan ()
	{
		const string __id = "startScan.()V";
		try {
			// Calls Java's startScan with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		} finally {
		}
	}

	static Delegate? cb_stopScan_StopScan_V;

	static Delegate GetStopScanHandler ()
	{
		// Builds the stopScan delegate once and reuses it afterwards.
		if (cb_stopScan_StopScan_V is null)
			cb_stopScan_StopScan_V = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_StopScan));
		return cb_stopScan_StopScan_V;
	}

	static void n_StopScan (nint jnienv, nint native__this)
	{
		// Routes Java's stopScan call to the managed StopScan.
		var __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScannerForJellyBeanMr2> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		__this.StopScan ();
	}
	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScannerForJellyBeanMr2']/method[@name='stopScan' and count(parameter)=0]"
	[global::Android.Runtime.Register ("stopScan", "()V", "GetStopScanHandler")]
	// modifier: 'public'
	protected unsafe override void StopScan ()
	{
		const string __id = "stopScan.()V";
		try {
			// Calls Java's stopScan. As with the other three methods, the "name.signature" key
			// must match the Register attribute for the lookup to succeed.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		} finally {
		}
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScannerForJellyBeanMr2']/constructor[@name='CycledLeScannerForJellyBeanMr2' and count(parameter)=6 and parameter[1][@type='android.content.Context'] and parameter[2][@type='long'] and parameter[3][@type='long'] and parameter[4][@type='boolean'] and parameter[5][@type='org.altbeacon.beacon.service.scanner.CycledLeScanCallback'] and parameter[6][@type='org.altbeacon.bluetooth.BluetoothCrashResolver']]"
	[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;JJZLorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;Lorg/altbeacon/bluetooth/BluetoothCrashResolver;)V", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2067:UnrecognizedReflectionPattern", Justification = "https://github.com/dotnet/android/issues/7699 The analyzer doesn't understand JavaObjectExtensions.JlrType")]
	public unsafe CycledLeScannerForJellyBeanMr2 (global::Android.Content.Context? context, long scanPeriod, long betweenScanPeriod, bool backgroundFlag, global::AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallback? cycledLeScanCallback, global::AltBeaconOrg.Bluetooth.BluetoothCrashResolver? crashResolver) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A nonzero Handle means a Java object is already attached to this instance, so
		// construction stops here and no second Java object is made.
		if (Handle != IntPtr.Zero)
			return;

		try {
			// Six slots, one per Java constructor parameter, in signature order: Context, long,
			// long, boolean, callback, crash resolver. They live on the stack for this call only.
			JniArgumentValue* __args = stackalloc JniArgumentValue [6];
			// A null context is passed as IntPtr.Zero, which Java receives as null. The crash
			// resolver follows the same rule.
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// Both periods are passed to Java unchanged as 64-bit longs, J in the signature.
			__args [1] = new JniArgumentValue (scanPeriod);
			__args [2] = new JniArgumentValue (betweenScanPeriod);
			__args [3] = new JniArgumentValue (backgroundFlag);
			// The interface value is cast through object to Java.Lang.Object. A non-null callback
			// must therefore derive from Java.Lang.Object or the cast throws InvalidCastException,
			// while null becomes IntPtr.Zero.
			__args [4] = new JniArgumentValue (((global::Java.Lang.Object?) (object?) cycledLeScanCallback)?.Handle ?? IntPtr.Zero);
			__args [5] = new JniArgumentValue (crashResolver == null ? IntPtr.Zero : ((global::Java.Lang.Object) crashResolver).Handle);
			// StartCreateInstance receives this.GetType(). For this class itself it allocates and
			// constructs the Java object in one step; for a managed subclass it only allocates an
			// instance of the subclass's Java type.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;JJZLorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;Lorg/altbeacon/bluetooth/BluetoothCrashResolver;)V", this.GetType (), __args);
			// This object takes over the returned local reference. The handle must be set before
			// FinishCreateInstance so the constructor runs against this object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// For a managed subclass, this runs the Java constructor with the same arguments on
			// the allocated object. When StartCreateInstance already constructed the object,
			// nothing more happens.
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;JJZLorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;Lorg/altbeacon/bluetooth/BluetoothCrashResolver;)V", this, __args);
		} finally {
			// The raw handles in __args are invisible to the GC. The three wrappers are therefore
			// kept alive until the JNI calls return, including when one throws.
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (cycledLeScanCallback);
			global::System.GC.KeepAlive (crashResolver);
		}
	}
}
/// <summary>
/// Same shape as CycledLeScannerForJellyBeanMr2 for a second Java scanner class: the same
/// six-argument constructor and the same four scan methods, bound through its own _members.
/// </summary>
[global::Android.Runtime.Register ("org/altbeacon/beacon/service/scanner/CycledLeScannerForLollipop", DoNotGenerateAcw=true)]
public class CycledLeScannerForLollipop : global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner {

	internal static new IntPtr class_ref {
		get {
			// JNI class handle of this scanner class, hiding the base member of the same name.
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
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "val = (System.Type) t.GetMethod (...) ... We're only calling a known method on our own Type.")]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// This class's own lookup table, so its method IDs never mix with those of the other scanner
	/// class.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/altbeacon/beacon/service/scanner/CycledLeScannerForLollipop", typeof (CycledLeScannerForLollipop));

	/// <summary>
	/// Wraps an existing Java object of this class without constructing a new one.
	/// </summary>
	protected CycledLeScannerForLollipop (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}
	// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScannerForLollipop']/constructor[@name='CycledLeScannerForLollipop' and count(parameter)=6 and parameter[1][@type='android.content.Context'] and parameter[2][@type='long'] and parameter[3][@type='long'] and parameter[4][@type='boolean'] and parameter[5][@type='org.altbeacon.beacon.service.scanner.CycledLeScanCallback'] and parameter[6][@type='org.altbeacon.bluetooth.BluetoothCrashResolver']]"
	[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;JJZLorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;Lorg/altbeacon/bluetooth/BluetoothCrashResolver;)V", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2067:UnrecognizedReflectionPattern", Justification = "https://github.com/dotnet/android/issues/7699 The analyzer doesn't understand JavaObjectExtensions.JlrType")]
	public unsafe CycledLeScannerForLollipop (global::Android.Content.Context? context, long scanPeriod, long betweenScanPeriod, bool backgroundFlag, global::AltBeaconOrg.BoundBeacon.Service.Scanner.ICycledLeScanCallback? cycledLeScanCallback, global::AltBeaconOrg.Bluetooth.BluetoothCrashResolver? crashResolver) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// The same early exit as the other scanner constructor when a handle is already attached.
		if (Handle != IntPtr.Zero)
			return;

		try {
			// Argument order must match the six-parameter JNI signature passed to both create
			// calls.
			JniArgumentValue* __args = stackalloc JniArgumentValue [6];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (scanPeriod);
			__args [2] = new JniArgumentValue (betweenScanPeriod);
			__args [3] = new JniArgumentValue (backgroundFlag);
			// The same cast rule applies: a non-null callback must be a Java.Lang.Object.
			__args [4] = new JniArgumentValue (((global::Java.Lang.Object?) (object?) cycledLeScanCallback)?.Handle ?? IntPtr.Zero);
			__args [5] = new JniArgumentValue (crashResolver == null ? IntPtr.Zero : ((global::Java.Lang.Object) crashResolver).Handle);
			// Allocate, adopt the local reference, then construct: these three steps must stay in
			// this order.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;JJZLorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;Lorg/altbeacon/bluetooth/BluetoothCrashResolver;)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;JJZLorg/altbeacon/beacon/service/scanner/CycledLeScanCallback;Lorg/altbeacon/bluetooth/BluetoothCrashResolver;)V", this, __args);
		} finally {
			// Keeps the wrappers whose handles were passed reachable until the Java constructor
			// has returned.
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (cycledLeScanCallback);
			global::System.GC.KeepAlive (crashResolver);
		}
	}

	static Delegate? cb_deferScanIfNeeded_DeferScanIfNeeded_Z;

	static Delegate GetDeferScanIfNeededHandler ()
	{
		// Creates the deferScanIfNeeded delegate on first use and caches it in a static field.
		if (cb_deferScanIfNeeded_DeferScanIfNeeded_Z is null)
			cb_deferScanIfNeeded_DeferScanIfNeeded_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_DeferScanIfNeeded));
		return cb_deferScanIfNeeded_DeferScanIfNeeded_Z;
	}

	static bool n_DeferScanIfNeeded (nint jnienv, nint native__this)
	{
		// Resolves the Lollipop peer so a managed override of DeferScanIfNeeded can run.
		var __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScannerForLollipop> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		return __this.DeferScanIfNeeded ();
	}
	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScannerForLollipop']/method[@name='deferScanIfNeeded' and count(parameter)=0]"
	[global::Android.Runtime.Register ("deferScanIfNeeded", "()Z", "GetDeferScanIfNeededHandler")]
	// modifier: 'public'
	protected unsafe override bool DeferScanIfNeeded ()
	{
		const string __id = "deferScanIfNeeded.()Z";
		try {

			// The Java boolean result is returned unchanged.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		} finally {
		}
	}
	static Delegate? cb_finishScan_FinishScan_V;

	static Delegate GetFinishScanHandler ()
	{
		if (cb_finishScan_FinishScan_V is null)
			cb_finishScan_FinishScan_V = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_FinishScan));
		return cb_finishScan_FinishScan_V;
	}

	static void n_FinishScan (nint jnienv, nint native__this)
	{
		// Routes Java's finishScan to the managed FinishScan.
		var __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScannerForLollipop> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		__this.FinishScan ();
	}
	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScannerForLollipop']/method[@name='finishScan' and count(parameter)=0]"
	[global::Android.Runtime.Register ("finishScan", "()V", "GetFinishScanHandler")]
	// modifier: 'public'
	protected unsafe override void FinishScan ()
	{
		const string __id = "finishScan.()V";
		try {
			// Calls finishScan on this class's Java implementation, or on the object's own class
			// when it is not a managed subclass.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		} finally {
		}
	}

	static Delegate? cb_startScan_StartScan_V;

	static Delegate GetStartScanHandler ()
	{
		if (cb_startScan_StartScan_V is null)
			cb_startScan_StartScan_V = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_StartScan));
		return cb_startScan_StartScan_V;
	}

	static void n_StartScan (nint jnienv, nint native__this)
	{
		// Routes Java's startScan to the managed StartScan.
		var __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScannerForLollipop> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		__this.StartScan ();
	}
	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScannerForLollipop']/method[@name='startScan' and count(parameter)=0]"
	[global::Android.Runtime.Register ("startScan", "()V", "GetStartScanHandler")]
	// modifier: 'public'
	protected unsafe override void StartScan ()
	{
		const string __id = "startScan.()V";
		try {
			// Calls Java's startScan for this object.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		} finally {
		}
	}

	static Delegate? cb_stopScan_StopScan_V;

	static Delegate GetStopScanHandler ()
	{
		if (cb_stopScan_StopScan_V is null)
			cb_stopScan_StopScan_V = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_StopScan));
		return cb_stopScan_StopScan_V;
	}

	static void n_StopScan (nint jnienv, nint native__this)
	{
		// Routes Java's stopScan to the managed StopScan.
		var __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScannerForLollipop> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		__this.StopScan ();
	}
	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='CycledLeScannerForLollipop']/method[@name='stopScan' and count(parameter)=0]"
	[global::Android.Runtime.Register ("stopScan", "()V", "GetStopScanHandler")]
	// modifier: 'public'
	protected unsafe override void StopScan ()
	{
		const string __id = "stopScan.()V";
		try {
			// Calls Java's stopScan for this object.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		} finally {
		}
	}
}
/// <summary>
/// Wraps a Java class built with no arguments that offers a clear call and a check taking an
/// address string and a scan record byte array. Both methods can be overridden from C#.
/// </summary>
[global::Android.Runtime.Register ("org/altbeacon/beacon/service/scanner/DistinctPacketDetector", DoNotGenerateAcw=true)]
public class DistinctPacketDetector : global::Java.Lang.Object {

	internal static new IntPtr class_ref {
		get {
			// JNI class handle for this Java class.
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
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "val = (System.Type) t.GetMethod (...) ... We're only calling a known method on our own Type.")]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Static lookup table for this Java class, shared by all instances.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/altbeacon/beacon/service/scanner/DistinctPacketDetector", typeof (DistinctPacketDetector));

	/// <summary>
	/// Wraps an existing Java object without creating one.
	/// </summary>
	protected DistinctPacketDetector (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}
	// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='DistinctPacketDetector']/constructor[@name='DistinctPacketDetector' and count(parameter)=0]"
	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe DistinctPacketDetector () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// An already-attached handle ends construction early.
		if (Handle != IntPtr.Zero)
			return;

		try {
			// With no parameters, the signature is "()V" and the argument pointer is null.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		} finally {
		}
	}

	static Delegate? cb_clearDetections_ClearDetections_V;

	static Delegate GetClearDetectionsHandler ()
	{
		if (cb_clearDetections_ClearDetections_V is null)
			cb_clearDetections_ClearDetections_V = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_ClearDetections));
		// The delegate for clearDetections is created once and cached.
		return cb_clearDetections_ClearDetections_V;
	}

	static void n_ClearDetections (nint jnienv, nint native__this)
	{
		// Java-to-managed entry for clearDetections. It resolves the peer and calls the managed
		// ClearDetections, which may be an override.
		var __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.DistinctPacketDetector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		__this.ClearDetections ();
	}
	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='DistinctPacketDetector']/method[@name='clearDetections' and count(parameter)=0]"
	[global::Android.Runtime.Register ("clearDetections", "()V", "GetClearDetectionsHandler")]
	public virtual unsafe void ClearDetections ()
	{
		const string __id = "clearDetections.()V";
		try {
			// Calls Java's clearDetections for this object.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		} finally {
		}
	}

	static Delegate? cb_isPacketDistinct_IsPacketDistinct_Ljava_lang_String_arrayB_Z;

	static Delegate GetIsPacketDistinct_Ljava_lang_String_arrayBHandler ()
	{
		if (cb_isPacketDistinct_IsPacketDistinct_Ljava_lang_String_arrayB_Z is null)
			cb_isPacketDistinct_IsPacketDistinct_Ljava_lang_String_arrayB_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_Z (n_IsPacketDistinct_Ljava_lang_String_arrayB));
		// The delegate for isPacketDistinct is created once and cached.
		return cb_isPacketDistinct_IsPacketDistinct_Ljava_lang_String_arrayB_Z;
	}

	/// <summary>
	/// Java-to-managed entry for isPacketDistinct. It converts the Java string to a managed string
	/// and copies the Java byte array into a new managed array before calling the override.
	/// </summary>
	static bool n_IsPacketDistinct_Ljava_lang_String_arrayB (nint jnienv, nint native__this, nint native_originMacAddress, nint native_scanRecord)
	{
		var __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Service.Scanner.DistinctPacketDetector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		var originMacAddress = global::Android.Runtime.JNIEnv.GetString (native_originMacAddress, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		// When the Java array reference is null, scanRecord is null and the copy-back below is
		// skipped.
		byte[] scanRecord = (byte[]) global::Android.Runtime.JNIEnv.GetArray (native_scanRecord, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (byte));
		var __ret = __this.IsPacketDistinct (originMacAddress, scanRecord);
		// Writes the managed array back into the Java array, so changes the override makes to
		// scanRecord reach the Java caller.
		if (scanRecord is not null)
			global::Android.Runtime.JNIEnv.CopyArray (scanRecord, native_scanRecord);
		return __ret;
	}
	// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service.scanner']/class[@name='DistinctPacketDetector']/method[@name='isPacketDistinct' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]']]"
	[global::Android.Runtime.Register ("isPacketDistinct", "(Ljava/lang/String;[B)Z", "GetIsPacketDistinct_Ljava_lang_String_arrayBHandler")]
	public virtual unsafe bool IsPacketDistinct (string? originMacAddress, byte[]? scanRecord)
	{
		const string __id = "isPacketDistinct.(Ljava/lang/String;[B)Z";
		// Both conversions create JNI local references, and the finally block releases them.
		IntPtr native_originMacAddress = global::Android.Runtime.JNIEnv.NewString (originMacAddress);
		IntPtr native_scanRecord = global::Android.Runtime.JNIEnv.NewArray (scanRecord);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_originMacAddress);
			__args [1] = new JniArgumentValue (native_scanRecord);
			// The result is the boolean that Java's isPacketDistinct returns for this address and
			// record.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
			// The string reference is always released. The array reference is released only when
			// scanRecord was non-null.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_originMacAddress);
			if (scanRecord is not null) {
				// Copies the Java array back into scanRecord before releasing it, so writes made
				// on the Java side appear in the caller's array even when the call throws.
				global::Android.Runtime.JNIEnv.CopyArray (native_scanRecord, scanRecord);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_scanRecord);
			}
			global::System.GC.KeepAlive (scanRecord);
		}
	}
}
