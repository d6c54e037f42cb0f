/*
 * Wraps a Java object that implements the Logger interface so C# code can call it, and gives Java
 * callback entry points that reach a C# implementation of the same interface. Each Java method (d,
 * e, i, v, w) has two overloads, one plain and one with a Throwable first, and each overload has a
 * path in both directions. The managed method turns strings and the Object array into JNI
 * references, invokes the Java method by name and descriptor, copies the array back, then frees
 * the local references. The static n_ handler does the reverse: it wraps the incoming handles,
 * calls the C# interface method, and writes the array back into the Java one. Every member
 * resolves the Java class through one static peer-members table, and handler delegates are built
 * on first request and cached in static fields.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon.Logging;

/// <summary>
/// Binds this type to the existing Java type at that path. DoNotGenerateAcw stops the build from
/// emitting a Java wrapper class for it, because it stands in for Java objects that already exist.
/// </summary>
[global::Android.Runtime.Register ("org/altbeacon/beacon/logging/Logger", DoNotGenerateAcw=true)]
internal class ILoggerInvoker : Java.Lang.Object, global::AltBeaconOrg.BoundBeacon.Logging.ILogger
{
	/// <summary>
	/// Returns the JNI class handle of Logger, read from the shared table declared at the end of
	/// the class. Static field initializers run before this getter can first be reached, so the
	/// table is always set here.
	/// </summary>
	static IntPtr java_class_ref {
		get { return _members_org_altbeacon_beacon_logging_Logger.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Gives the runtime the same static table that every instance uses, so each instance resolves
	/// its methods against the one Logger class.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members_org_altbeacon_beacon_logging_Logger; }
	}

	/// <summary>
	/// ThresholdClass and ThresholdType both report the Logger peer, matching JniPeerMembers. Keep
	/// all three consistent if the bound Java class is ever changed.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get { return _members_org_altbeacon_beacon_logging_Logger.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members_org_altbeacon_beacon_logging_Logger.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps an existing Java object handle. The transfer value says whether this wrapper takes
	/// over the JNI reference it was given or leaves it with the caller. Nothing else needs to be
	/// set up, because every method finds its Java target through the static table.
	/// </summary>
	public ILoggerInvoker (nint handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
	{
	}

	/// <summary>
	/// Holds the cached callback delegate for the three-argument d method. It stays null until the
	/// handler getter below first runs.
	/// </summary>
	static Delegate? cb_d_D_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	/// <summary>
	/// Builds the delegate on the first request and returns the same one afterwards. The cast to
	/// _JniMarshal_PPLLL_V fixes the native shape: two pointers (JNI environment and receiver),
	/// three references, and no return value. It must match the parameter list of n_D exactly.
	/// </summary>
	static Delegate GetD_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
	{
		if (cb_d_D_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V == null)
			cb_d_D_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_D_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_);
		return cb_d_D_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	}

	/// <summary>
	/// Entry point used when Java calls d on an object whose implementation is managed. Every
	/// incoming handle belongs to the Java caller, so DoNotTransfer is used throughout: the
	/// wrappers read those references but never free them.
	/// </summary>
	static void n_D_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
	{
		// Resolves the managed ILogger that stands behind the Java receiver handle.
		global::AltBeaconOrg.BoundBeacon.Logging.ILogger? __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Logging.ILogger>  (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
		string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		// Copies the Java Object[] into a new managed array. When this yields null, the write-back
		// below is skipped.
		global::Java.Lang.Object[]? p2 = (global::Java.Lang.Object[]?) Android.Runtime.JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
		__this.D (p0, p1, p2);
		// After the managed implementation returns, any element it replaced in the managed copy is
		// written back into the Java array. This lets the Java caller see the same changes it
		// would see from a Java implementation.
		if (p2 != null)
			Android.Runtime.JNIEnv.CopyArray (p2, native_p2);
	}

	/// <summary>
	/// Calls d on the wrapped Java object. Because p2 is params, a call such as D("a", "b") passes
	/// an empty array, not null. A zero-length Java array is still created, copied back and
	/// released. Only an explicit null for p2 skips that branch in the finally block.
	/// </summary>
	public unsafe void D (string? p0, string? p1, params global::Java.Lang.Object?[]? p2)
	{
		// Each conversion creates a JNI local reference. The finally block releases these whether
		// or not the Java call throws.
		IntPtr native_p0 = JNIEnv.NewString (p0);
		IntPtr native_p1 = JNIEnv.NewString (p1);
		IntPtr native_p2 = JNIEnv.NewArray (p2);
		try {
			// The argument block lives on the stack and is sized to the three parameters of the
			// Java signature. Its order must follow the descriptor string exactly, since JNI
			// matches arguments by position.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (native_p0);
			__args [1] = new JniArgumentValue (native_p1);
			__args [2] = new JniArgumentValue (native_p2);
			// The string joins the Java method name to its JNI descriptor: two String parameters,
			// an Object array, and a void return. Invoking it as abstract dispatches virtually, so
			// the Java object's own implementation runs.
			_members_org_altbeacon_beacon_logging_Logger.InstanceMethods.InvokeAbstractVoidMethod ("d.(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			// Copies the Java array's contents back into the caller's managed array before freeing
			// the reference. Changes made on the Java side are then visible after return.
			if (p2 != null) {
				JNIEnv.CopyArray (native_p2, p2);
				JNIEnv.DeleteLocalRef (native_p2);
			}
			// Keeps the managed array reachable until the native call and the copy-back have
			// finished.
			global::System.GC.KeepAlive (p2);
		}
	}

	/// <summary>
	/// Holds the cached callback delegate for the d overload that takes a Throwable first.
	/// </summary>
	static Delegate? cb_d_D_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	/// <summary>
	/// Uses the same lazy caching as the three-argument handler. The marshal type is
	/// _JniMarshal_PPLLLL_V because four references follow the environment and receiver pointers.
	/// </summary>
	static Delegate GetD_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
	{
		if (cb_d_D_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V == null)
			cb_d_D_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_V) n_D_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_);
		return cb_d_D_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	}

	/// <summary>
	/// Java-to-managed entry for the four-argument d. The Throwable arrives as a reference and is
	/// wrapped, not copied.
	/// </summary>
	static void n_D_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
	{
		global::AltBeaconOrg.BoundBeacon.Logging.ILogger? __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Logging.ILogger>  (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Wraps the incoming Throwable handle in its managed peer without taking ownership of the
		// reference.
		global::Java.Lang.Throwable? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		string? p2 = Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
		global::Java.Lang.Object[]? p3 = (global::Java.Lang.Object[]?) Android.Runtime.JNIEnv.GetArray (native_p3, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
		__this.D (p0, p1, p2, p3);
		// The write-back mirrors the three-argument handler but uses p3, since the array is now
		// the fourth parameter.
		if (p3 != null)
			Android.Runtime.JNIEnv.CopyArray (p3, native_p3);
	}

	/// <summary>
	/// Calls the four-argument d on the Java object. The native_ names are offset by one from the
	/// parameters: native_p0 holds p1 and native_p1 holds p2. Slot 0 takes the Throwable's existing
	/// handle, which needs no new reference.
	/// </summary>
	public unsafe void D (global::Java.Lang.Throwable? p0, string? p1, string? p2, params global::Java.Lang.Object?[]? p3)
	{
		IntPtr native_p0 = JNIEnv.NewString (p1);
		IntPtr native_p1 = JNIEnv.NewString (p2);
		IntPtr native_p2 = JNIEnv.NewArray (p3);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			// A null Throwable is passed as a zero handle, which Java receives as null. A non-null
			// one passes its own handle, which is why no local reference is deleted for it in the
			// finally block.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			__args [1] = new JniArgumentValue (native_p0);
			__args [2] = new JniArgumentValue (native_p1);
			__args [3] = new JniArgumentValue (native_p2);
			// The descriptor adds a leading Throwable parameter, so the four argument slots must
			// stay in the order Throwable, String, String, Object array.
			_members_org_altbeacon_beacon_logging_Logger.InstanceMethods.InvokeAbstractVoidMethod ("d.(Ljava/lang/Throwable;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			if (p3 != null) {
				JNIEnv.CopyArray (native_p2, p3);
				JNIEnv.DeleteLocalRef (native_p2);
			}
			// Both the Throwable and the array must stay reachable until Java has returned.
			// Otherwise a collection could release a peer whose handle is still in the argument
			// block.
			global::System.GC.KeepAlive (p0);
			global::System.GC.KeepAlive (p3);
		}
	}

	/// <summary>
	/// Holds the cached delegate for the three-argument e callback. It follows the same build-once
	/// pattern as the d handlers.
	/// </summary>
	static Delegate? cb_e_E_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	static Delegate GetE_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
	{
		if (cb_e_E_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V == null)
			cb_e_E_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_E_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_);
		return cb_e_E_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	}

	/// <summary>
	/// Java-to-managed path for e. The strings are copied into managed strings, the array is copied
	/// element by element, and the receiver is resolved to its managed peer before the interface
	/// call.
	/// </summary>
	static void n_E_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
	{
		global::AltBeaconOrg.BoundBeacon.Logging.ILogger? __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Logging.ILogger>  (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
		string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		global::Java.Lang.Object[]? p2 = (global::Java.Lang.Object[]?) Android.Runtime.JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
		__this.E (p0, p1, p2);
		if (p2 != null)
			Android.Runtime.JNIEnv.CopyArray (p2, native_p2);
	}

	/// <summary>
	/// Sends e to the Java object with the same conversion, cleanup and params behaviour as the
	/// three-argument D. Passing no extra values still produces an empty Java array that is copied
	/// back and deleted.
	/// </summary>
	public unsafe void E (string? p0, string? p1, params global::Java.Lang.Object?[]? p2)
	{
		IntPtr native_p0 = JNIEnv.NewString (p0);
		IntPtr native_p1 = JNIEnv.NewString (p1);
		IntPtr native_p2 = JNIEnv.NewArray (p2);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (native_p0);
			__args [1] = new JniArgumentValue (native_p1);
			__args [2] = new JniArgumentValue (native_p2);
			// Only the method name differs from the d call. The descriptor, and therefore the
			// argument layout, is identical.
			_members_org_altbeacon_beacon_logging_Logger.InstanceMethods.InvokeAbstractVoidMethod ("e.(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			if (p2 != null) {
				JNIEnv.CopyArray (native_p2, p2);
				JNIEnv.DeleteLocalRef (native_p2);
			}
			global::System.GC.KeepAlive (p2);
		}
	}

	/// <summary>
	/// Holds the cached delegate for the e overload with a leading Throwable.
	/// </summary>
	static Delegate? cb_e_E_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	static Delegate GetE_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
	{
		if (cb_e_E_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V == null)
			cb_e_E_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_V) n_E_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_);
		return cb_e_E_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	}

	/// <summary>
	/// Four-argument Java entry for e. The Throwable is wrapped by handle, and the array is written
	/// back after the managed call, as in the other handlers.
	/// </summary>
	static void n_E_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
	{
		global::AltBeaconOrg.BoundBeacon.Logging.ILogger? __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Logging.ILogger>  (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Java.Lang.Throwable? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		string? p2 = Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
		global::Java.Lang.Object[]? p3 = (global::Java.Lang.Object[]?) Android.Runtime.JNIEnv.GetArray (native_p3, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
		__this.E (p0, p1, p2, p3);
		if (p3 != null)
			Android.Runtime.JNIEnv.CopyArray (p3, native_p3);
	}

	/// <summary>
	/// Sends the four-argument e. As in D, native_p0 and native_p1 carry p1 and p2, because the
	/// Throwable goes into slot 0 as its own handle.
	/// </summary>
	public unsafe void E (global::Java.Lang.Throwable? p0, string? p1, string? p2, params global::Java.Lang.Object?[]? p3)
	{
		IntPtr native_p0 = JNIEnv.NewString (p1);
		IntPtr native_p1 = JNIEnv.NewString (p2);
		IntPtr native_p2 = JNIEnv.NewArray (p3);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			// For a null Throwable, zero is passed and Java sees null. Nothing extra needs freeing
			// in either case.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			__args [1] = new JniArgumentValue (native_p0);
			__args [2] = new JniArgumentValue (native_p1);
			__args [3] = new JniArgumentValue (native_p2);
			_members_org_altbeacon_beacon_logging_Logger.InstanceMethods.InvokeAbstractVoidMethod ("e.(Ljava/lang/Throwable;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			if (p3 != null) {
				JNIEnv.CopyArray (native_p2, p3);
				JNIEnv.DeleteLocalRef (native_p2);
			}
			global::System.GC.KeepAlive (p0);
			global::System.GC.KeepAlive (p3);
		}
	}

	/// <summary>
	/// Holds the cached delegate for the three-argument i callback. It is built on first request by
	/// the getter below.
	/// </summary>
	static Delegate? cb_i_I_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	static Delegate GetI_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
	{
		if (cb_i_I_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V == null)
			cb_i_I_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_I_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_);
		return cb_i_I_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	}

	/// <summary>
	/// Java-to-managed path for i. None of the handles passed in are owned or released here.
	/// </summary>
	static void n_I_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
	{
		global::AltBeaconOrg.BoundBeacon.Logging.ILogger? __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Logging.ILogger>  (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
		string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		global::Java.Lang.Object[]? p2 = (global::Java.Lang.Object[]?) Android.Runtime.JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
		__this.I (p0, p1, p2);
		if (p2 != null)
			Android.Runtime.JNIEnv.CopyArray (p2, native_p2);
	}

	/// <summary>
	/// Sends i to the Java object. The strings become local references freed in the finally block,
	/// and the array is copied back before its reference is deleted.
	/// </summary>
	public unsafe void I (string? p0, string? p1, params global::Java.Lang.Object?[]? p2)
	{
		IntPtr native_p0 = JNIEnv.NewString (p0);
		IntPtr native_p1 = JNIEnv.NewString (p1);
		IntPtr native_p2 = JNIEnv.NewArray (p2);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (native_p0);
			__args [1] = new JniArgumentValue (native_p1);
			__args [2] = new JniArgumentValue (native_p2);
			_members_org_altbeacon_beacon_logging_Logger.InstanceMethods.InvokeAbstractVoidMethod ("i.(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			if (p2 != null) {
				JNIEnv.CopyArray (native_p2, p2);
				JNIEnv.DeleteLocalRef (native_p2);
			}
			global::System.GC.KeepAlive (p2);
		}
	}

	/// <summary>
	/// Holds the cached delegate for the i overload that takes a Throwable first.
	/// </summary>
	static Delegate? cb_i_I_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	static Delegate GetI_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
	{
		if (cb_i_I_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V == null)
			cb_i_I_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_V) n_I_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_);
		return cb_i_I_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	}

	/// <summary>
	/// Four-argument Java entry for i. After the managed call, the array contents go back into the
	/// Java array when one was passed.
	/// </summary>
	static void n_I_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
	{
		global::AltBeaconOrg.BoundBeacon.Logging.ILogger? __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Logging.ILogger>  (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Java.Lang.Throwable? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		string? p2 = Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
		global::Java.Lang.Object[]? p3 = (global::Java.Lang.Object[]?) Android.Runtime.JNIEnv.GetArray (native_p3, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
		__this.I (p0, p1, p2, p3);
		if (p3 != null)
			Android.Runtime.JNIEnv.CopyArray (p3, native_p3);
	}

	/// <summary>
	/// Sends the four-argument i, using the same one-slot offset between parameter names and
	/// native_ names as the other Throwable overloads.
	/// </summary>
	public unsafe void I (global::Java.Lang.Throwable? p0, string? p1, string? p2, params global::Java.Lang.Object?[]? p3)
	{
		IntPtr native_p0 = JNIEnv.NewString (p1);
		IntPtr native_p1 = JNIEnv.NewString (p2);
		IntPtr native_p2 = JNIEnv.NewArray (p3);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			__args [1] = new JniArgumentValue (native_p0);
			__args [2] = new JniArgumentValue (native_p1);
			__args [3] = new JniArgumentValue (native_p2);
			_members_org_altbeacon_beacon_logging_Logger.InstanceMethods.InvokeAbstractVoidMethod ("i.(Ljava/lang/Throwable;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			if (p3 != null) {
				JNIEnv.CopyArray (native_p2, p3);
				JNIEnv.DeleteLocalRef (native_p2);
			}
			global::System.GC.KeepAlive (p0);
			global::System.GC.KeepAlive (p3);
		}
	}

	/// <summary>
	/// Holds the cached delegate for the three-argument v callback.
	/// </summary>
	static Delegate? cb_v_V_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	static Delegate GetV_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
	{
		if (cb_v_V_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V == null)
			cb_v_V_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_V_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_);
		return cb_v_V_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	}

	/// <summary>
	/// Java-to-managed path for v, laid out the same as the d, e and i handlers.
	/// </summary>
	static void n_V_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
	{
		global::AltBeaconOrg.BoundBeacon.Logging.ILogger? __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Logging.ILogger>  (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
		string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		global::Java.Lang.Object[]? p2 = (global::Java.Lang.Object[]?) Android.Runtime.JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
		__this.V (p0, p1, p2);
		if (p2 != null)
			Android.Runtime.JNIEnv.CopyArray (p2, native_p2);
	}

	/// <summary>
	/// Sends v to the Java object. For example, V(null, "m", x) converts a null string and "m" to
	/// references, passes a one-element Java array, then copies that element back into the managed
	/// array.
	/// </summary>
	public unsafe void V (string? p0, string? p1, params global::Java.Lang.Object?[]? p2)
	{
		IntPtr native_p0 = JNIEnv.NewString (p0);
		IntPtr native_p1 = JNIEnv.NewString (p1);
		IntPtr native_p2 = JNIEnv.NewArray (p2);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (native_p0);
			__args [1] = new JniArgumentValue (native_p1);
			__args [2] = new JniArgumentValue (native_p2);
			_members_org_altbeacon_beacon_logging_Logger.InstanceMethods.InvokeAbstractVoidMethod ("v.(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			if (p2 != null) {
				JNIEnv.CopyArray (native_p2, p2);
				JNIEnv.DeleteLocalRef (native_p2);
			}
			global::System.GC.KeepAlive (p2);
		}
	}

	/// <summary>
	/// Holds the cached delegate for the v overload with a leading Throwable.
	/// </summary>
	static Delegate? cb_v_V_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	static Delegate GetV_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
	{
		if (cb_v_V_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V == null)
			cb_v_V_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_V) n_V_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_);
		return cb_v_V_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	}

	/// <summary>
	/// Four-argument Java entry for v. The Throwable is resolved without taking ownership of its
	/// reference.
	/// </summary>
	static void n_V_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
	{
		global::AltBeaconOrg.BoundBeacon.Logging.ILogger? __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Logging.ILogger>  (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Java.Lang.Throwable? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		string? p2 = Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
		global::Java.Lang.Object[]? p3 = (global::Java.Lang.Object[]?) Android.Runtime.JNIEnv.GetArray (native_p3, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
		__this.V (p0, p1, p2, p3);
		if (p3 != null)
			Android.Runtime.JNIEnv.CopyArray (p3, native_p3);
	}

	/// <summary>
	/// Sends the four-argument v. The Throwable keeps its own handle, and only the two strings and
	/// the array get new local references.
	/// </summary>
	public unsafe void V (global::Java.Lang.Throwable? p0, string? p1, string? p2, params global::Java.Lang.Object?[]? p3)
	{
		IntPtr native_p0 = JNIEnv.NewString (p1);
		IntPtr native_p1 = JNIEnv.NewString (p2);
		IntPtr native_p2 = JNIEnv.NewArray (p3);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			__args [1] = new JniArgumentValue (native_p0);
			__args [2] = new JniArgumentValue (native_p1);
			__args [3] = new JniArgumentValue (native_p2);
			_members_org_altbeacon_beacon_logging_Logger.InstanceMethods.InvokeAbstractVoidMethod ("v.(Ljava/lang/Throwable;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			if (p3 != null) {
				JNIEnv.CopyArray (native_p2, p3);
				JNIEnv.DeleteLocalRef (native_p2);
			}
			global::System.GC.KeepAlive (p0);
			global::System.GC.KeepAlive (p3);
		}
	}

	/// <summary>
	/// Holds the cached delegate for the three-argument w callback.
	/// </summary>
	static Delegate? cb_w_W_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	static Delegate GetW_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
	{
		if (cb_w_W_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V == null)
			cb_w_W_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_W_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_);
		return cb_w_W_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	}

	/// <summary>
	/// Java-to-managed path for w, converting arguments and writing the array back after the
	/// managed call.
	/// </summary>
	static void n_W_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
	{
		global::AltBeaconOrg.BoundBeacon.Logging.ILogger? __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Logging.ILogger>  (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
		string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		global::Java.Lang.Object[]? p2 = (global::Java.Lang.Object[]?) Android.Runtime.JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
		__this.W (p0, p1, p2);
		if (p2 != null)
			Android.Runtime.JNIEnv.CopyArray (p2, native_p2);
	}

	/// <summary>
	/// Sends w to the Java object. It releases both string references, and the array reference
	/// whenever an array was passed.
	/// </summary>
	public unsafe void W (string? p0, string? p1, params global::Java.Lang.Object?[]? p2)
	{
		IntPtr native_p0 = JNIEnv.NewString (p0);
		IntPtr native_p1 = JNIEnv.NewString (p1);
		IntPtr native_p2 = JNIEnv.NewArray (p2);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (native_p0);
			__args [1] = new JniArgumentValue (native_p1);
			__args [2] = new JniArgumentValue (native_p2);
			_members_org_altbeacon_beacon_logging_Logger.InstanceMethods.InvokeAbstractVoidMethod ("w.(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			if (p2 != null) {
				JNIEnv.CopyArray (native_p2, p2);
				JNIEnv.DeleteLocalRef (native_p2);
			}
			global::System.GC.KeepAlive (p2);
		}
	}

	/// <summary>
	/// Holds the cached delegate for the w overload that takes a Throwable first.
	/// </summary>
	static Delegate? cb_w_W_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	static Delegate GetW_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
	{
		if (cb_w_W_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V == null)
			cb_w_W_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_V) n_W_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_);
		return cb_w_W_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object__V;
	}

	/// <summary>
	/// Four-argument Java entry for w, wired through _JniMarshal_PPLLLL_V like the other Throwable
	/// handlers.
	/// </summary>
	static void n_W_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
	{
		global::AltBeaconOrg.BoundBeacon.Logging.ILogger? __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Logging.ILogger>  (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Java.Lang.Throwable? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		string? p2 = Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
		global::Java.Lang.Object[]? p3 = (global::Java.Lang.Object[]?) Android.Runtime.JNIEnv.GetArray (native_p3, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
		__this.W (p0, p1, p2, p3);
		if (p3 != null)
			Android.Runtime.JNIEnv.CopyArray (p3, native_p3);
	}

	/// <summary>
	/// Sends the four-argument w. The argument block has four stack slots, filled in descriptor
	/// order.
	/// </summary>
	public unsafe void W (global::Java.Lang.Throwable? p0, string? p1, string? p2, params global::Java.Lang.Object?[]? p3)
	{
		IntPtr native_p0 = JNIEnv.NewString (p1);
		IntPtr native_p1 = JNIEnv.NewString (p2);
		IntPtr native_p2 = JNIEnv.NewArray (p3);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			// Passes a zero handle for a null Throwable, otherwise the wrapper's existing handle.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			__args [1] = new JniArgumentValue (native_p0);
			__args [2] = new JniArgumentValue (native_p1);
			__args [3] = new JniArgumentValue (native_p2);
			_members_org_altbeacon_beacon_logging_Logger.InstanceMethods.InvokeAbstractVoidMethod ("w.(Ljava/lang/Throwable;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			if (p3 != null) {
				JNIEnv.CopyArray (native_p2, p3);
				JNIEnv.DeleteLocalRef (native_p2);
			}
			global::System.GC.KeepAlive (p0);
			// Holds the array until Java has returned and the copy-back has completed.
			global::System.GC.KeepAlive (p3);
		}
	}

	/// <summary>
	/// The single peer-members table used by every member. It names the Java class by its JNI path
	/// and ties it to this invoker type, and every invocation above looks up its target through it
	/// by name and descriptor.
	/// </summary>
	static readonly JniPeerMembers _members_org_altbeacon_beacon_logging_Logger = new XAPeerMembers ("org/altbeacon/beacon/logging/Logger", typeof (ILoggerInvoker));
}
