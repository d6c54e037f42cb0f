/*
 * Wraps the Java class org/ini4j/spi/TypeValuesPair, which pairs a Registry$Type value with an
 * array of strings. The constructor sends both values to Java, and the Type property and GetValues
 * read them back, each as a fresh managed object built from a Java local reference. The n_GetType
 * and n_GetValues entry points let Java reach managed overrides of these two getters.
 */
using System;
using Java.Interop;

namespace Org.Ini4j.Spi;

[global::Android.Runtime.Register("org/ini4j/spi/TypeValuesPair", DoNotGenerateAcw=true)]
public class TypeValuesPair : global::Java.Lang.Object {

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
	/// The getter is virtual and registered with GetGetTypeHandler, so a managed subclass can
	/// change what Java receives from getType.
	/// </summary>
	public virtual unsafe global::Org.Ini4j.IRegistry.Type Type {
		[global::Android.Runtime.Register ("getType", "()Lorg/ini4j/Registry$Type;", "GetGetTypeHandler")]
		get {
			const string __id = "getType.()Lorg/ini4j/Registry$Type;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
		}
	}

	protected TypeValuesPair (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	[global::Android.Runtime.Register (".ctor", "(Lorg/ini4j/Registry$Type;[Ljava/lang/String;)V", "")]
	public unsafe TypeValuesPair (global::Org.Ini4j.IRegistry.Type? type, string?[]? values)
		: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
	{
		if (Handle != IntPtr.Zero)
			return;

		// NewArray copies the managed strings into a new Java String array held as a local
		// reference.
		var native_values = global::Android.Runtime.JNIEnv.NewArray (values);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			__args [1] = new JniArgumentValue (native_values);
			const string __id = "(Lorg/ini4j/Registry$Type;[Ljava/lang/String;)V";
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		} finally {
			if (values != null) {
				// Copies the Java array back into values, so changes the Java constructor made to
				// its elements reach the caller, then frees the local array; both steps are
				// skipped when values is null.
				global::Android.Runtime.JNIEnv.CopyArray (native_values, values);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_values);
			}
			// Keeps both arguments alive until Java has finished reading their handles.
			GC.KeepAlive (type);
			GC.KeepAlive (values);
		}
	}
	static Delegate? cb_getType;
#pragma warning disable 0169
	static Delegate GetGetTypeHandler ()
	{
		if (cb_getType is null)
			cb_getType = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetType);
		return cb_getType;
	}

	static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.TypeValuesPair> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		var __r = __this.Type;
		return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__r);
	}
#pragma warning restore 0169

	static Delegate? cb_getValues;
#pragma warning disable 0169
	static Delegate GetGetValuesHandler ()
	{
		if (cb_getValues is null)
			cb_getValues = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetValues);
		return cb_getValues;
	}

	static IntPtr n_GetValues (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.TypeValuesPair> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		var __r = __this.GetValues ();
		// NewArray builds a new Java array from the override's result and hands its local
		// reference to the JNI caller.
		return global::Android.Runtime.JNIEnv.NewArray (__r);
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("getValues", "()[Ljava/lang/String;", "GetGetValuesHandler")]
	public virtual unsafe string?[] GetValues ()
	{
		const string __id = "getValues.()[Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
		// GetArray copies the Java array into a managed string array, using string as the element
		// type, and releases the local reference.
		return (string?[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (string))!;
	}

	static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/ini4j/spi/TypeValuesPair", typeof (TypeValuesPair));
}
