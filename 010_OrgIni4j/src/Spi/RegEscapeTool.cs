/*
 * Wraps the Java class org/ini4j/spi/RegEscapeTool, a subclass of EscapeTool, so managed code can
 * call its decode and encode methods and managed subclasses can override them. Decode sends a Java
 * string and gets back a TypeValuesPair wrapper, and Encode sends a TypeValuesPair and gets back a
 * string. Calls from Java enter through the n_ methods, which convert the arguments, call the
 * virtual method, and turn the managed result back into a new JNI reference for the Java caller.
 */
using System;
using Java.Interop;

namespace Org.Ini4j.Spi;

[global::Android.Runtime.Register("org/ini4j/spi/RegEscapeTool", DoNotGenerateAcw=true)]
public class RegEscapeTool : global::Org.Ini4j.Spi.EscapeTool {

	internal static new IntPtr class_ref {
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
	/// Each read calls the static Java getInstance method through JNI and wraps the returned local
	/// reference, taking it over.
	/// </summary>
	public static unsafe global::Org.Ini4j.Spi.RegEscapeTool Instance {
		[global::Android.Runtime.Register ("getInstance", "()Lorg/ini4j/spi/RegEscapeTool;", "")]
		get {
			const string __id = "getInstance.()Lorg/ini4j/spi/RegEscapeTool;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.RegEscapeTool> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
		}
	}

	protected RegEscapeTool (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe RegEscapeTool ()
		: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
	{
		// Already set when this object is the peer of an existing Java object, in which case no
		// new Java instance is made.
		if (Handle != IntPtr.Zero)
			return;

		const string __id = "()V";
		var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
		SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}

	static Delegate? cb_decode_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetDecode_Ljava_lang_String_Handler ()
	{
		if (cb_decode_Ljava_lang_String_ is null)
			cb_decode_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Decode_Ljava_lang_String_);
		return cb_decode_Ljava_lang_String_;
	}

	/// <summary>
	/// The managed result goes back to Java as a new local reference from ToLocalJniHandle, which
	/// the JNI caller then owns.
	/// </summary>
	static IntPtr n_Decode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_raw)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.RegEscapeTool> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		string? raw = global::Android.Runtime.JNIEnv.GetString (native_raw, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		var __r = __this.Decode (raw);
		return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__r);
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("decode", "(Ljava/lang/String;)Lorg/ini4j/spi/TypeValuesPair;", "GetDecode_Ljava_lang_String_Handler")]
	public virtual unsafe global::Org.Ini4j.Spi.TypeValuesPair Decode (string? raw)
	{
		const string __id = "decode.(Ljava/lang/String;)Lorg/ini4j/spi/TypeValuesPair;";
		var native_raw = global::Android.Runtime.JNIEnv.NewString (raw);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_raw);
			// The returned pair is wrapped with TransferLocalRef, while the finally block frees
			// only the reference for the argument string.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.TypeValuesPair> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
		} finally {
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_raw);
		}
	}

	static Delegate? cb_encode_Lorg_ini4j_spi_TypeValuesPair_;
#pragma warning disable 0169
	static Delegate GetEncode_Lorg_ini4j_spi_TypeValuesPair_Handler ()
	{
		if (cb_encode_Lorg_ini4j_spi_TypeValuesPair_ is null)
			cb_encode_Lorg_ini4j_spi_TypeValuesPair_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Encode_Lorg_ini4j_spi_TypeValuesPair_);
		return cb_encode_Lorg_ini4j_spi_TypeValuesPair_;
	}

	/// <summary>
	/// The TypeValuesPair argument is borrowed, not taken over, and the string result is returned
	/// as a new Java string for the caller.
	/// </summary>
	static IntPtr n_Encode_Lorg_ini4j_spi_TypeValuesPair_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.RegEscapeTool> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		var data = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.TypeValuesPair> (native_data, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		var __r = __this.Encode (data);
		return global::Android.Runtime.JNIEnv.NewString (__r);
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("encode", "(Lorg/ini4j/spi/TypeValuesPair;)Ljava/lang/String;", "GetEncode_Lorg_ini4j_spi_TypeValuesPair_Handler")]
	public virtual unsafe string? Encode (global::Org.Ini4j.Spi.TypeValuesPair? data)
	{
		const string __id = "encode.(Lorg/ini4j/spi/TypeValuesPair;)Ljava/lang/String;";
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// GetString copies the Java result into a managed string and, with TransferLocalRef,
			// releases the local reference; a null Java result gives null.
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps data alive until Java has finished with its handle; no local reference was
			// created for it, so nothing is deleted here.
			GC.KeepAlive (data);
		}
	}

	/// <summary>
	/// Member table that ties every call in this class to org/ini4j/spi/RegEscapeTool.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/ini4j/spi/RegEscapeTool", typeof (RegEscapeTool));
}
