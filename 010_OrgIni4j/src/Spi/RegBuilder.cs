/*
 * Exposes the Java class org/ini4j/spi/RegBuilder to managed code through JNI, and lets managed
 * subclasses override its callbacks. Each public virtual method turns its managed arguments into
 * JNI values, invokes the Java method by its name-and-signature key, and frees any local
 * references it created. Calls from Java enter through the static n_ methods, which find the
 * managed wrapper for the Java object and call the same virtual method, so an override in a
 * subclass receives them. All JNI lookups go through the shared static _members, and each callback
 * delegate is built once and then kept in its cb_ field.
 */
using System;
using Java.Interop;

namespace Org.Ini4j.Spi;

/// <summary>
/// DoNotGenerateAcw tells the Android build not to emit a Java class for this type, because the
/// Java class already exists and this type only wraps it.
/// </summary>
[global::Android.Runtime.Register("org/ini4j/spi/RegBuilder", DoNotGenerateAcw=true)]
public class RegBuilder : global::Java.Lang.Object {

	/// <summary>
	/// Raw JNI class handle, read from the same _members table that every call below uses.
	/// </summary>
	internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		// Returning this class's own member table makes inherited members resolve against
		// org/ini4j/spi/RegBuilder rather than against the base Java class.
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		// The runtime compares an instance against this class and ThresholdType to tell a plain
		// wrapper from a managed subclass when it dispatches a Java call.
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Used when wrapping a Java object that already exists; transfer says whether this wrapper
	/// takes over the passed reference or only borrows it.
	/// </summary>
	protected RegBuilder (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe RegBuilder ()
		: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
	{
		// A handle is already set when this object is being built as the peer of an existing Java
		// object, so a second Java instance must not be created.
		if (Handle != IntPtr.Zero)
			return;

		const string __id = "()V";
		// StartCreateInstance makes the Java object for the no-argument constructor, SetHandle
		// binds it here and takes over the local reference, and FinishCreateInstance then
		// completes construction, so the wrapper is attached before construction ends.
		var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
		SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}
	/// <summary>
	/// Cached delegate for the endIni callback; it stays null until GetEndIniHandler first runs.
	/// </summary>
	static Delegate? cb_endIni;
#pragma warning disable 0169
	/// <summary>
	/// Named as the connector in the Register attribute on EndIni; it builds the JNI-callable
	/// delegate on first use and returns the cached one after that.
	/// </summary>
	static Delegate GetEndIniHandler ()
	{
		if (cb_endIni is null)
			cb_endIni = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EndIni);
		return cb_endIni;
	}

	/// <summary>
	/// Entry point when Java calls endIni on an object whose managed type overrides EndIni;
	/// DoNotTransfer leaves the caller's reference untouched, and the virtual call reaches the
	/// override.
	/// </summary>
	static void n_EndIni (IntPtr jnienv, IntPtr native__this)
	{
		global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.RegBuilder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!.EndIni ();
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("endIni", "()V", "GetEndIniHandler")]
	public virtual unsafe void EndIni ()
	{
		const string __id = "endIni.()V";
		// The argument pointer is null because the ()V signature takes none; the key must match
		// the Java name and signature exactly or the method lookup fails.
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	static Delegate? cb_endSection;
#pragma warning disable 0169
	static Delegate GetEndSectionHandler ()
	{
		if (cb_endSection is null)
			cb_endSection = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EndSection);
		return cb_endSection;
	}

	static void n_EndSection (IntPtr jnienv, IntPtr native__this)
	{
		global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.RegBuilder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!.EndSection ();
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("endSection", "()V", "GetEndSectionHandler")]
	public virtual unsafe void EndSection ()
	{
		const string __id = "endSection.()V";
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	static Delegate? cb_handleComment_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetHandleComment_Ljava_lang_String_Handler ()
	{
		if (cb_handleComment_Ljava_lang_String_ is null)
			cb_handleComment_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_HandleComment_Ljava_lang_String_);
		return cb_handleComment_Ljava_lang_String_;
	}

	/// <summary>
	/// Java strings arrive as local references owned by the JNI caller, so GetString copies them
	/// with DoNotTransfer and leaves freeing them to the caller.
	/// </summary>
	static void n_HandleComment_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_x0)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.RegBuilder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		string? x0 = global::Android.Runtime.JNIEnv.GetString (native_x0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		__this.HandleComment (x0);
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("handleComment", "(Ljava/lang/String;)V", "GetHandleComment_Ljava_lang_String_Handler")]
	public virtual unsafe void HandleComment (string? x0)
	{
		const string __id = "handleComment.(Ljava/lang/String;)V";
		// NewString creates a Java string local reference; the finally block deletes it even when
		// the Java method throws, so repeated calls do not fill the local reference table.
		var native_x0 = global::Android.Runtime.JNIEnv.NewString (x0);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_x0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_x0);
		}
	}

	static Delegate? cb_handleOption_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetHandleOption_Ljava_lang_String_Ljava_lang_String_Handler ()
	{
		if (cb_handleOption_Ljava_lang_String_Ljava_lang_String_ is null)
			cb_handleOption_Ljava_lang_String_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_HandleOption_Ljava_lang_String_Ljava_lang_String_);
		return cb_handleOption_Ljava_lang_String_Ljava_lang_String_;
	}

	/// <summary>
	/// Both strings are copied into managed strings before the call, in the same name-then-value
	/// order as the Java signature.
	/// </summary>
	static void n_HandleOption_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_rawName, IntPtr native_rawValue)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.RegBuilder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		string? rawName = global::Android.Runtime.JNIEnv.GetString (native_rawName, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		string? rawValue = global::Android.Runtime.JNIEnv.GetString (native_rawValue, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		__this.HandleOption (rawName, rawValue);
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("handleOption", "(Ljava/lang/String;Ljava/lang/String;)V", "GetHandleOption_Ljava_lang_String_Ljava_lang_String_Handler")]
	public virtual unsafe void HandleOption (string? rawName, string? rawValue)
	{
		const string __id = "handleOption.(Ljava/lang/String;Ljava/lang/String;)V";
		var native_rawName = global::Android.Runtime.JNIEnv.NewString (rawName);
		var native_rawValue = global::Android.Runtime.JNIEnv.NewString (rawValue);
		try {
			// Two slots in signature order; swapping them would hand Java the value as the name.
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_rawName);
			__args [1] = new JniArgumentValue (native_rawValue);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_rawName);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_rawValue);
		}
	}

	/// <summary>
	/// Static factory with an empty connector, so managed code cannot override it and Java never
	/// calls back into it.
	/// </summary>
	[global::Android.Runtime.Register ("newInstance", "(Lorg/ini4j/Reg;)Lorg/ini4j/spi/RegBuilder;", "")]
	public static unsafe global::Org.Ini4j.Spi.RegBuilder? NewInstance (global::Org.Ini4j.Reg? reg)
	{
		const string __id = "newInstance.(Lorg/ini4j/Reg;)Lorg/ini4j/spi/RegBuilder;";
		try {
			var __args = stackalloc JniArgumentValue [1];
			// A null Reg is sent to Java as a null reference rather than rejected here.
			__args [0] = new JniArgumentValue ((reg == null) ? IntPtr.Zero : ((global::Java.Lang.Object) reg).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// TransferLocalRef lets the returned wrapper take over the call's local reference; a
			// null Java result gives null.
			return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.RegBuilder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps the managed Reg alive until the call returns, so its Java reference cannot be
			// released while Java is still using it.
			GC.KeepAlive (reg);
		}
	}

	static Delegate? cb_setReg_Lorg_ini4j_Reg_;
#pragma warning disable 0169
	static Delegate GetSetReg_Lorg_ini4j_Reg_Handler ()
	{
		if (cb_setReg_Lorg_ini4j_Reg_ is null)
			cb_setReg_Lorg_ini4j_Reg_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetReg_Lorg_ini4j_Reg_);
		return cb_setReg_Lorg_ini4j_Reg_;
	}

	static void n_SetReg_Lorg_ini4j_Reg_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.RegBuilder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		// The Reg argument is wrapped without taking over the caller's reference; a null reference
		// from Java gives null.
		var value = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (native_value, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		__this.SetReg (value);
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("setReg", "(Lorg/ini4j/Reg;)V", "GetSetReg_Lorg_ini4j_Reg_Handler")]
	public virtual unsafe void SetReg (global::Org.Ini4j.Reg? value)
	{
		const string __id = "setReg.(Lorg/ini4j/Reg;)V";
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (value);
		}
	}

	static Delegate? cb_startIni;
#pragma warning disable 0169
	static Delegate GetStartIniHandler ()
	{
		if (cb_startIni is null)
			cb_startIni = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartIni);
		return cb_startIni;
	}

	/// <summary>
	/// Same dispatch as n_EndIni, here for startIni.
	/// </summary>
	static void n_StartIni (IntPtr jnienv, IntPtr native__this)
	{
		global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.RegBuilder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!.StartIni ();
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("startIni", "()V", "GetStartIniHandler")]
	public virtual unsafe void StartIni ()
	{
		const string __id = "startIni.()V";
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	static Delegate? cb_startSection_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetStartSection_Ljava_lang_String_Handler ()
	{
		if (cb_startSection_Ljava_lang_String_ is null)
			cb_startSection_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_StartSection_Ljava_lang_String_);
		return cb_startSection_Ljava_lang_String_;
	}

	static void n_StartSection_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_x0)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.RegBuilder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		string? x0 = global::Android.Runtime.JNIEnv.GetString (native_x0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		__this.StartSection (x0);
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("startSection", "(Ljava/lang/String;)V", "GetStartSection_Ljava_lang_String_Handler")]
	public virtual unsafe void StartSection (string? x0)
	{
		const string __id = "startSection.(Ljava/lang/String;)V";
		var native_x0 = global::Android.Runtime.JNIEnv.NewString (x0);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_x0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_x0);
		}
	}

	/// <summary>
	/// Binds the JNI class name to this managed type; every property and call above reads it, and
	/// the name must match the class named in the Register attribute.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/ini4j/spi/RegBuilder", typeof (RegBuilder));
}
