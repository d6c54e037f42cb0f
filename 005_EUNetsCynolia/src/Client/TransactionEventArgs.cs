/*
 * Lets .NET code read and write the fields of a Java event object, a subclass of
 * java.util.EventObject, through JNI. Each managed property forwards its getter and setter to the
 * Java method named in its Register attribute, using the one static _members table for method
 * lookup. Strings become Java strings on the way in and managed strings on the way out, and ints
 * pass by value. For the other direction, each property has a static n_ callback and a lazily
 * cached delegate, so Java calls can reach a managed subclass that overrides the property.
 * Instances come from the public constructor, which makes a new Java object, or from the protected
 * handle constructor, which wraps an existing one.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Client;

/// <summary>
/// Binds this managed type to the named Java class. DoNotGenerateAcw=true means no Java wrapper
/// class is produced for this type, because the Java class it maps to is expected to exist already
/// in the bound library. Renaming the string breaks the class lookup in _members at runtime, not at
/// build time.
/// </summary>
[global::Android.Runtime.RegisterAttribute("eu/nets/cynolia/client/TransactionEventArgs", DoNotGenerateAcw=true)]
public class TransactionEventArgs : global::Java.Util.EventObject
{
	/// <summary>
	/// Returns the JNI class reference that _members holds for this Java class. The `new` modifier
	/// hides the inherited member of the same name, so code written against this type gets this
	/// class's reference rather than the base class's.
	/// </summary>
	internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Hands the base wrapper this class's lookup table. The base Java.Lang.Object machinery
	/// resolves methods and the peer type through whatever this property returns, so returning the
	/// base table here would route calls to the wrong Java class.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// ThresholdClass and ThresholdType give the runtime this class's JNI class and managed type.
	/// They are compared against an instance's actual type to tell a plain instance of this class
	/// from one of a managed subclass.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		// The same handle as class_ref. Both read from _members, so they cannot drift apart.
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps a Java object that already exists instead of creating one. The transfer value tells
	/// the wrapper what to do with the incoming reference: take it over and release the original
	/// (TransferLocalRef), or leave it to the caller (DoNotTransfer). No Java constructor runs on
	/// this path.
	/// </summary>
	protected TransactionEventArgs (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// Declares the Java constructor this overload maps to: one java.lang.Object argument and a
	/// void return. The base call passes IntPtr.Zero, so the wrapper starts without a Java object,
	/// and the body below creates it.
	/// </summary>
	[Register (".ctor", "(Ljava/lang/Object;)V", "")]
	public unsafe TransactionEventArgs (global::Java.Lang.Object source) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A non-zero Handle here means a Java object already exists and this managed object is
		// being attached to it as its peer. Returning early stops a second Java instance from
		// being created for the same managed object.
		if (Handle != IntPtr.Zero)
			return;

		// The try/finally only guarantees that GC.KeepAlive runs. Exceptions from the creation
		// calls still propagate to the caller.
		try {
			// One argument slot on the stack, matching the single parameter in the signature.
			// stackalloc avoids a heap allocation, and the memory goes away when the constructor
			// returns.
			var __args = stackalloc JniArgumentValue [1];
			// A null source is passed as a JNI null reference (IntPtr.Zero). Whatever the Java
			// constructor does with a null argument is what the caller gets. A non-null source
			// contributes only its raw handle, which is why it must stay reachable below.
			__args [0] = new JniArgumentValue (source == null ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
			// Passing GetType() rather than the literal type lets a managed subclass get a Java
			// object of its own registered Java type. The result is a JNI reference to the new
			// object, not yet stored in this wrapper.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;)V", GetType (), __args);
			// Stores the new reference in this wrapper. TransferLocalRef hands the local reference
			// over to the wrapper, which keeps its own and releases the local. This has to happen
			// before FinishCreateInstance, which needs `this` to carry a handle.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same signature and the same argument array. Both
			// steps must use an identical signature string, or the start and finish steps would
			// refer to different Java constructors.
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;)V", this, __args);
		} finally {
			// Keeps source's managed wrapper alive until this point. Without it, the GC could
			// collect source after its raw handle was copied into __args, and the Java side could
			// see a released reference while the constructor still runs.
			GC.KeepAlive (source);
		}
	}

	/// <summary>
	/// Caches the delegate Java uses to call n_GetAED. It stays null until the registration code
	/// first asks for the handler, so the delegate is built at most once in the normal case. There
	/// is no lock: two threads racing here may each build a delegate, the last assignment wins, and
	/// both wrap the same method.
	/// </summary>
	static Delegate? cb_getAED;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// The runtime looks up this method by the name given in the getter's Register attribute when a
	/// managed subclass overrides AED, and registers the returned delegate as the native body of
	/// the Java getter. Renaming this method without updating that string only fails at runtime.
	/// </summary>
	static Delegate GetGetAEDHandler ()
	{
		// JNINativeWrapper.CreateDelegate wraps n_GetAED so a managed exception thrown inside it
		// is turned into a pending Java exception instead of escaping across the JNI boundary. The
		// cast fixes the delegate shape to two pointer arguments and a reference-sized return,
		// matching n_GetAED.
		if (cb_getAED == null)
			cb_getAED = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAED);
		return cb_getAED;
	}

	/// <summary>
	/// Runs when Java calls the getter on an object whose managed peer overrides AED. GetObject
	/// finds or creates the managed peer without taking over the incoming reference, which still
	/// belongs to the Java caller. The managed AED value is read, and NewString produces a new Java
	/// string reference that is handed back to Java as the return value.
	/// </summary>
	static IntPtr n_GetAED (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.AED);

	/// <summary>
	/// Caches the delegate for the setter callback, mirroring cb_getAED. It is separate because
	/// Java registers the getter and the setter as two independent native methods.
	/// </summary>
	static Delegate? cb_setAED_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Named by the setter's Register attribute and called by the runtime during native method
	/// registration for a managed subclass. The delegate shape here is two pointers plus one
	/// reference argument with a void return, matching n_SetAED_Ljava_lang_String_.
	/// </summary>
	static Delegate GetSetAED_Ljava_lang_String_Handler ()
	{
		if (cb_setAED_Ljava_lang_String_ == null)
			cb_setAED_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAED_Ljava_lang_String_);
		return cb_setAED_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed path for the setter. Both incoming references are read with DoNotTransfer
	/// because JNI arguments belong to the calling frame; deleting them here would leave the Java
	/// caller holding released references.
	/// </summary>
	static void n_SetAED_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_aed)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Copies the Java string's characters into a managed string. A null Java argument gives a
		// null managed value, which the string? property type allows.
		var aed = JNIEnv.GetString (native_aed, JniHandleOwnership.DoNotTransfer);
		// Assigning through the virtual property runs the subclass override, so Java reaches the
		// managed implementation rather than its own field.
		__this.AED = aed;
	}
#pragma warning restore 0169

	/// <summary>
	/// Per-class lookup table shared by every member above and below. It pairs the JNI class name
	/// with the managed type and resolves method IDs from the "name.signature" keys. Being static
	/// readonly, it is built once per process, on first use of the type.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/client/TransactionEventArgs", typeof (TransactionEventArgs));

	/// <summary>
	/// Virtual so a managed subclass can override it, which is the case the n_ callbacks exist for.
	/// The property holds no managed field: every get and set is a JNI call into the Java object,
	/// so repeated reads cost a JNI round trip each time.
	/// </summary>
	public unsafe virtual string? AED {
		// Maps the getter to Java's getAED, with no arguments and a String return, and names
		// GetGetAEDHandler as the registration hook. All three strings must match the Java class
		// and the handler method exactly.
		[Register ("getAED", "()Ljava/lang/String;", "GetGetAEDHandler")]
		get {
			// The lookup key is the Java method name, a dot, then its JNI signature. _members uses
			// it to find the Java method and keep its ID. A typo here compiles fine and only fails
			// the first time the property is read.
			const string __id = "getAED.()Ljava/lang/String;";
			// No arguments, so null is passed for the argument array. The call dispatches
			// virtually on the Java object and returns a fresh local reference to the String, or a
			// null reference.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Converts the Java String to a managed string and, through TransferLocalRef, releases
			// the local reference. Skipping that release would leak one local reference slot per
			// read until the current JNI frame ends.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setAED", "(Ljava/lang/String;)V", "GetSetAED_Ljava_lang_String_Handler")]
		set {
			// Creates the Java string before the try block, so if this call itself fails there is
			// nothing to release. A null value is sent as a JNI null reference, and the Java
			// setter decides what null means.
			var native_value = JNIEnv.NewString (value);
			// Same key scheme as the getter. The signature takes one String and returns void.
			const string __id = "setAED.(Ljava/lang/String;)V";
			try {
				// One argument slot for the single String parameter, kept on the stack for the
				// length of the call.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Calls the Java setter virtually. If it throws, control still passes through the
				// finally block below before the exception reaches the caller.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases the local reference made by NewString. The JNI local reference table
				// has limited capacity, so setting properties in a loop without this release could
				// exhaust it within one native frame.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the AID getter callback, filled on first request and reused afterwards.
	/// It follows the same unlocked lazy pattern as cb_getAED.
	/// </summary>
	static Delegate? cb_getAID;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook named by the AID getter's Register attribute. It is only reached when a
	/// managed subclass overrides AID.
	/// </summary>
	static Delegate GetGetAIDHandler ()
	{
		if (cb_getAID == null)
			cb_getAID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAID);
		return cb_getAID;
	}

	/// <summary>
	/// Reads AID from the managed peer found for the Java object and returns it to Java as a new
	/// String reference. The incoming object reference is not taken over.
	/// </summary>
	static IntPtr n_GetAID (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.AID);

	/// <summary>
	/// Delegate cache for the AID setter callback, kept apart from the getter's because Java
	/// registers them as two separate native methods.
	/// </summary>
	static Delegate? cb_setAID_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the AID setter. The delegate shape is two pointers plus one reference,
	/// returning void.
	/// </summary>
	static Delegate GetSetAID_Ljava_lang_String_Handler ()
	{
		if (cb_setAID_Ljava_lang_String_ == null)
			cb_setAID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAID_Ljava_lang_String_);
		return cb_setAID_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed AID setter. The string argument is read without taking over its reference,
	/// and assigning through the virtual property runs any managed override.
	/// </summary>
	static void n_SetAID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_aid)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var aid = JNIEnv.GetString (native_aid, JniHandleOwnership.DoNotTransfer);
		__this.AID = aid;
	}
#pragma warning restore 0169

	/// <summary>
	/// AID passes text straight through in both directions. Nothing here checks length, format or
	/// emptiness; an empty managed string becomes an empty Java string, and a null becomes a JNI
	/// null.
	/// </summary>
	public unsafe virtual string? AID {
		[Register ("getAID", "()Ljava/lang/String;", "GetGetAIDHandler")]
		get {
			// Key "getAID.()Ljava/lang/String;" selects the no-argument getter that returns
			// String. It must match the Java declaration character for character.
			const string __id = "getAID.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Converts the result and frees its local reference in one call, so a caller reading
			// AID many times does not build up references.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setAID", "(Ljava/lang/String;)V", "GetSetAID_Ljava_lang_String_Handler")]
		set {
			// The Java copy of the value is created first, outside the try, so the finally block
			// only ever releases a reference that actually exists.
			var native_value = JNIEnv.NewString (value);
			const string __id = "setAID.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases the temporary Java string even when setAID throws. The Java object
				// keeps its own reference if it stored the value, so this release does not affect
				// the stored data.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the ATC getter callback. Before the first request from registration it is
	/// null.
	/// </summary>
	static Delegate? cb_getATC;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the ATC getter, looked up by the name in its Register attribute.
	/// </summary>
	static Delegate GetGetATCHandler ()
	{
		if (cb_getATC == null)
			cb_getATC = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetATC);
		return cb_getATC;
	}

	/// <summary>
	/// Returns the managed ATC value to Java as a new String reference. ATC is a string here, so
	/// any numeric meaning is left to the caller; no parsing happens in this wrapper.
	/// </summary>
	static IntPtr n_GetATC (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ATC);

	static Delegate? cb_setATC_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetATC_Ljava_lang_String_Handler ()
	{
		if (cb_setATC_Ljava_lang_String_ == null)
			cb_setATC_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetATC_Ljava_lang_String_);
		return cb_setATC_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed ATC setter. It converts the incoming Java string without releasing it and
	/// writes through the virtual property.
	/// </summary>
	static void n_SetATC_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_atc)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var atc = JNIEnv.GetString (native_atc, JniHandleOwnership.DoNotTransfer);
		__this.ATC = atc;
	}
#pragma warning restore 0169

	/// <summary>
	/// String property that forwards to getATC and setATC. No caching and no conversion beyond
	/// string marshalling take place.
	/// </summary>
	public unsafe virtual string? ATC {
		[Register ("getATC", "()Ljava/lang/String;", "GetGetATCHandler")]
		get {
			const string __id = "getATC.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// A null Java result comes back as a null managed string, so callers should check for
			// null before using the value.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setATC", "(Ljava/lang/String;)V", "GetSetATC_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setATC.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Sends the single String argument to setATC. The JNI reference in __args stays
				// valid because its release comes only in the finally block after the call.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the AccountType getter callback, built on first request by the runtime's
	/// registration step.
	/// </summary>
	static Delegate? cb_getAccountType;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the AccountType getter.
	/// </summary>
	static Delegate GetGetAccountTypeHandler ()
	{
		if (cb_getAccountType == null)
			cb_getAccountType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAccountType);
		return cb_getAccountType;
	}

	/// <summary>
	/// Hands the managed AccountType value back to Java as a new local String reference, which
	/// becomes the return value of the Java call.
	/// </summary>
	static IntPtr n_GetAccountType (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.AccountType);

	static Delegate? cb_setAccountType_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetAccountType_Ljava_lang_String_Handler ()
	{
		if (cb_setAccountType_Ljava_lang_String_ == null)
			cb_setAccountType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAccountType_Ljava_lang_String_);
		return cb_setAccountType_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed AccountType setter. The argument reference stays owned by the Java caller.
	/// </summary>
	static void n_SetAccountType_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_accountType)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var accountType = JNIEnv.GetString (native_accountType, JniHandleOwnership.DoNotTransfer);
		__this.AccountType = accountType;
	}
#pragma warning restore 0169

	/// <summary>
	/// AccountType is carried as a string, not an enum. Whatever text the Java side holds is
	/// returned unchanged, and values are not checked against any list here.
	/// </summary>
	public unsafe virtual string? AccountType {
		[Register ("getAccountType", "()Ljava/lang/String;", "GetGetAccountTypeHandler")]
		get {
			const string __id = "getAccountType.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Converting and freeing happen together, so no reference outlives this getter.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setAccountType", "(Ljava/lang/String;)V", "GetSetAccountType_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setAccountType.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Forwards the new AccountType to Java. The local string reference is freed
				// afterwards whatever the call's outcome.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the AccumulatorUpdate getter callback. Unlike the string properties, its
	/// delegate returns an int.
	/// </summary>
	static Delegate? cb_getAccumulatorUpdate;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the AccumulatorUpdate getter. The cast uses an int-returning delegate
	/// shape to match n_GetAccumulatorUpdate.
	/// </summary>
	static Delegate GetGetAccumulatorUpdateHandler ()
	{
		if (cb_getAccumulatorUpdate == null)
			cb_getAccumulatorUpdate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetAccumulatorUpdate);
		return cb_getAccumulatorUpdate;
	}

	/// <summary>
	/// Returns the managed int straight to Java. No reference is created because ints cross JNI by
	/// value.
	/// </summary>
	static int n_GetAccumulatorUpdate (IntPtr jnienv, IntPtr native__this)
		=> global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.AccumulatorUpdate;

	static Delegate? cb_setAccumulatorUpdate_I;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the int setter. The delegate takes two pointers plus an int and
	/// returns void.
	/// </summary>
	static Delegate GetSetAccumulatorUpdate_IHandler ()
	{
		if (cb_setAccumulatorUpdate_I == null)
			cb_setAccumulatorUpdate_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetAccumulatorUpdate_I);
		return cb_setAccumulatorUpdate_I;
	}

	/// <summary>
	/// The int argument arrives by value, so there is no reference to read or release; it is
	/// assigned directly through the virtual property.
	/// </summary>
	static void n_SetAccumulatorUpdate_I (IntPtr jnienv, IntPtr native__this, int accumulatorUpdate)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.AccumulatorUpdate = accumulatorUpdate;
	}
#pragma warning restore 0169

	/// <summary>
	/// Int properties skip the try/finally that string properties need, because nothing is
	/// allocated on the Java side. A Java int and a C# int are both 32-bit signed, so every value
	/// from -2147483648 to 2147483647 round-trips unchanged.
	/// </summary>
	public unsafe virtual int AccumulatorUpdate {
		[Register ("getAccumulatorUpdate", "()I", "GetGetAccumulatorUpdateHandler")]
		get {
			const string __id = "getAccumulatorUpdate.()I";
			// InvokeVirtualInt32Method returns the Java int directly, with no reference to convert
			// or free.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

		[Register ("setAccumulatorUpdate", "(I)V", "GetSetAccumulatorUpdate_IHandler")]
		set {
			const string __id = "setAccumulatorUpdate.(I)V";
			// Example: setting AccumulatorUpdate to 5 puts 5 into the single stack slot and calls
			// setAccumulatorUpdate(I)V with it. Nothing is clamped or validated here, and negative
			// values are passed as they are.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
	/// <summary>
	/// Delegate cache for the AcquirerMerchantID getter callback.
	/// </summary>
	static Delegate? cb_getAcquirerMerchantID;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook named in the AcquirerMerchantID getter's Register attribute.
	/// </summary>
	static Delegate GetGetAcquirerMerchantIDHandler ()
	{
		if (cb_getAcquirerMerchantID == null)
			cb_getAcquirerMerchantID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAcquirerMerchantID);
		return cb_getAcquirerMerchantID;
	}

	/// <summary>
	/// Returns the managed AcquirerMerchantID to Java as a fresh String reference.
	/// </summary>
	static IntPtr n_GetAcquirerMerchantID (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.AcquirerMerchantID);

	static Delegate? cb_setAcquirerMerchantID_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetAcquirerMerchantID_Ljava_lang_String_Handler ()
	{
		if (cb_setAcquirerMerchantID_Ljava_lang_String_ == null)
			cb_setAcquirerMerchantID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAcquirerMerchantID_Ljava_lang_String_);
		return cb_setAcquirerMerchantID_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed setter for AcquirerMerchantID. It reads the argument without taking it over
	/// and writes through the virtual property.
	/// </summary>
	static void n_SetAcquirerMerchantID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_acquirerMerchantID)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var acquirerMerchantID = JNIEnv.GetString (native_acquirerMerchantID, JniHandleOwnership.DoNotTransfer);
		__this.AcquirerMerchantID = acquirerMerchantID;
	}
#pragma warning restore 0169

	/// <summary>
	/// Text identifier carried as a string. Leading zeros or other formatting survive, since no
	/// numeric conversion happens in either direction.
	/// </summary>
	public unsafe virtual string? AcquirerMerchantID {
		[Register ("getAcquirerMerchantID", "()Ljava/lang/String;", "GetGetAcquirerMerchantIDHandler")]
		get {
			const string __id = "getAcquirerMerchantID.()Ljava/lang/String;";
			// Virtual dispatch on the Java object, so a Java subclass's getter is the one that
			// answers.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setAcquirerMerchantID", "(Ljava/lang/String;)V", "GetSetAcquirerMerchantID_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setAcquirerMerchantID.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Passes the single String argument to setAcquirerMerchantID. Its reference is
				// released in the finally block that follows.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the BankAgent getter callback.
	/// </summary>
	static Delegate? cb_getBankAgent;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the BankAgent getter.
	/// </summary>
	static Delegate GetGetBankAgentHandler ()
	{
		if (cb_getBankAgent == null)
			cb_getBankAgent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBankAgent);
		return cb_getBankAgent;
	}

	/// <summary>
	/// Returns the managed BankAgent value to Java as a new String reference.
	/// </summary>
	static IntPtr n_GetBankAgent (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.BankAgent);

	static Delegate? cb_setBankAgent_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetBankAgent_Ljava_lang_String_Handler ()
	{
		if (cb_setBankAgent_Ljava_lang_String_ == null)
			cb_setBankAgent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetBankAgent_Ljava_lang_String_);
		return cb_setBankAgent_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed BankAgent setter, following the same reference rules as the other string
	/// setters: read, do not release.
	/// </summary>
	static void n_SetBankAgent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bankAgent)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var bankAgent = JNIEnv.GetString (native_bankAgent, JniHandleOwnership.DoNotTransfer);
		__this.BankAgent = bankAgent;
	}
#pragma warning restore 0169

	/// <summary>
	/// String property over getBankAgent and setBankAgent with no managed-side state.
	/// </summary>
	public unsafe virtual string? BankAgent {
		[Register ("getBankAgent", "()Ljava/lang/String;", "GetGetBankAgentHandler")]
		get {
			const string __id = "getBankAgent.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setBankAgent", "(Ljava/lang/String;)V", "GetSetBankAgent_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setBankAgent.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases the temporary Java string created for setBankAgent.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the CardIssuerName getter callback.
	/// </summary>
	static Delegate? cb_getCardIssuerName;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the CardIssuerName getter.
	/// </summary>
	static Delegate GetGetCardIssuerNameHandler ()
	{
		if (cb_getCardIssuerName == null)
			cb_getCardIssuerName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCardIssuerName);
		return cb_getCardIssuerName;
	}

	/// <summary>
	/// Returns the managed CardIssuerName to Java. The value is a display-style string here; no
	/// trimming or case change happens.
	/// </summary>
	static IntPtr n_GetCardIssuerName (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CardIssuerName);

	static Delegate? cb_setCardIssuerName_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetCardIssuerName_Ljava_lang_String_Handler ()
	{
		if (cb_setCardIssuerName_Ljava_lang_String_ == null)
			cb_setCardIssuerName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCardIssuerName_Ljava_lang_String_);
		return cb_setCardIssuerName_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed CardIssuerName setter.
	/// </summary>
	static void n_SetCardIssuerName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cardIssuerName)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var cardIssuerName = JNIEnv.GetString (native_cardIssuerName, JniHandleOwnership.DoNotTransfer);
		__this.CardIssuerName = cardIssuerName;
	}
#pragma warning restore 0169

	/// <summary>
	/// Forwards to getCardIssuerName and setCardIssuerName. An empty string and null stay distinct
	/// across the boundary.
	/// </summary>
	public unsafe virtual string? CardIssuerName {
		[Register ("getCardIssuerName", "()Ljava/lang/String;", "GetGetCardIssuerNameHandler")]
		get {
			const string __id = "getCardIssuerName.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setCardIssuerName", "(Ljava/lang/String;)V", "GetSetCardIssuerName_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setCardIssuerName.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the Java copy of the issuer name after setCardIssuerName returns or
				// throws.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the EncryptedPAN getter callback.
	/// </summary>
	static Delegate? cb_getEncryptedPAN;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the EncryptedPAN getter.
	/// </summary>
	static Delegate GetGetEncryptedPANHandler ()
	{
		if (cb_getEncryptedPAN == null)
			cb_getEncryptedPAN = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEncryptedPAN);
		return cb_getEncryptedPAN;
	}

	/// <summary>
	/// Returns the managed EncryptedPAN value to Java as a new String. The characters are copied as
	/// they stand; this wrapper neither encrypts nor decrypts anything.
	/// </summary>
	static IntPtr n_GetEncryptedPAN (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.EncryptedPAN);

	static Delegate? cb_setEncryptedPAN_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetEncryptedPAN_Ljava_lang_String_Handler ()
	{
		if (cb_setEncryptedPAN_Ljava_lang_String_ == null)
			cb_setEncryptedPAN_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetEncryptedPAN_Ljava_lang_String_);
		return cb_setEncryptedPAN_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed EncryptedPAN setter. The incoming string is copied into a managed string
	/// unchanged.
	/// </summary>
	static void n_SetEncryptedPAN_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_encryptedPAN)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var encryptedPAN = JNIEnv.GetString (native_encryptedPAN, JniHandleOwnership.DoNotTransfer);
		__this.EncryptedPAN = encryptedPAN;
	}
#pragma warning restore 0169

	/// <summary>
	/// The value travels as plain text characters exactly as stored; any encoding it carries is up
	/// to the producer and consumer, not this wrapper.
	/// </summary>
	public unsafe virtual string? EncryptedPAN {
		[Register ("getEncryptedPAN", "()Ljava/lang/String;", "GetGetEncryptedPANHandler")]
		get {
			const string __id = "getEncryptedPAN.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Converts and frees the returned reference, so the copy held by this wrapper is only
			// the managed string returned to the caller.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setEncryptedPAN", "(Ljava/lang/String;)V", "GetSetEncryptedPAN_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setEncryptedPAN.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Sends the value to setEncryptedPAN. The temporary Java string is released right
				// after.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the IAC getter callback.
	/// </summary>
	static Delegate? cb_getIAC;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the IAC getter.
	/// </summary>
	static Delegate GetGetIACHandler ()
	{
		if (cb_getIAC == null)
			cb_getIAC = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetIAC);
		return cb_getIAC;
	}

	/// <summary>
	/// Returns the managed IAC value to Java as a new String reference.
	/// </summary>
	static IntPtr n_GetIAC (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.IAC);

	static Delegate? cb_setIAC_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetIAC_Ljava_lang_String_Handler ()
	{
		if (cb_setIAC_Ljava_lang_String_ == null)
			cb_setIAC_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetIAC_Ljava_lang_String_);
		return cb_setIAC_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed IAC setter.
	/// </summary>
	static void n_SetIAC_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_iac)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var iac = JNIEnv.GetString (native_iac, JniHandleOwnership.DoNotTransfer);
		__this.IAC = iac;
	}
#pragma warning restore 0169

	/// <summary>
	/// IAC is carried as a string. Any byte-level content it represents stays in whatever text form
	/// the Java side uses, and no decoding happens here.
	/// </summary>
	public unsafe virtual string? IAC {
		[Register ("getIAC", "()Ljava/lang/String;", "GetGetIACHandler")]
		get {
			const string __id = "getIAC.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setIAC", "(Ljava/lang/String;)V", "GetSetIAC_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setIAC.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Calls setIAC with the single String argument, then releases it in the finally
				// block.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the IssuerId getter callback, which returns an int.
	/// </summary>
	static Delegate? cb_getIssuerId;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the IssuerId getter, using the int-returning delegate shape.
	/// </summary>
	static Delegate GetGetIssuerIdHandler ()
	{
		if (cb_getIssuerId == null)
			cb_getIssuerId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetIssuerId);
		return cb_getIssuerId;
	}

	/// <summary>
	/// Returns the managed IssuerId by value. No Java reference is created.
	/// </summary>
	static int n_GetIssuerId (IntPtr jnienv, IntPtr native__this)
		=> global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.IssuerId;

	static Delegate? cb_setIssuerId_I;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the IssuerId setter, using the two-pointer-plus-int delegate shape.
	/// </summary>
	static Delegate GetSetIssuerId_IHandler ()
	{
		if (cb_setIssuerId_I == null)
			cb_setIssuerId_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetIssuerId_I);
		return cb_setIssuerId_I;
	}

	/// <summary>
	/// Assigns the incoming int to the managed IssuerId, running any managed override.
	/// </summary>
	static void n_SetIssuerId_I (IntPtr jnienv, IntPtr native__this, int issuerId)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.IssuerId = issuerId;
	}
#pragma warning restore 0169

	/// <summary>
	/// Numeric identifier passed as a 32-bit int. Unlike AcquirerMerchantID, it cannot keep leading
	/// zeros, because it is a number rather than text.
	/// </summary>
	public unsafe virtual int IssuerId {
		[Register ("getIssuerId", "()I", "GetGetIssuerIdHandler")]
		get {
			const string __id = "getIssuerId.()I";
			// Reads the Java int directly, with no conversion.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

		[Register ("setIssuerId", "(I)V", "GetSetIssuerId_IHandler")]
		set {
			const string __id = "setIssuerId.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Example: IssuerId = 42 puts 42 in the single argument slot and calls
			// setIssuerId(I)V. No try/finally is needed because nothing needs releasing.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
	/// <summary>
	/// Delegate cache for the OptionalData getter callback.
	/// </summary>
	static Delegate? cb_getOptionalData;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the OptionalData getter.
	/// </summary>
	static Delegate GetGetOptionalDataHandler ()
	{
		if (cb_getOptionalData == null)
			cb_getOptionalData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOptionalData);
		return cb_getOptionalData;
	}

	/// <summary>
	/// Returns the managed OptionalData to Java as a new String.
	/// </summary>
	static IntPtr n_GetOptionalData (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.OptionalData);

	static Delegate? cb_setOptionalData_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetOptionalData_Ljava_lang_String_Handler ()
	{
		if (cb_setOptionalData_Ljava_lang_String_ == null)
			cb_setOptionalData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOptionalData_Ljava_lang_String_);
		return cb_setOptionalData_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed OptionalData setter.
	/// </summary>
	static void n_SetOptionalData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_optionalData)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var optionalData = JNIEnv.GetString (native_optionalData, JniHandleOwnership.DoNotTransfer);
		__this.OptionalData = optionalData;
	}
#pragma warning restore 0169

	/// <summary>
	/// OptionalData may be null on either side. The nullable type lets a null travel without being
	/// turned into an empty string.
	/// </summary>
	public unsafe virtual string? OptionalData {
		[Register ("getOptionalData", "()Ljava/lang/String;", "GetGetOptionalDataHandler")]
		get {
			const string __id = "getOptionalData.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// A null Java result becomes a null managed string rather than an empty one.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setOptionalData", "(Ljava/lang/String;)V", "GetSetOptionalData_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setOptionalData.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Forwards to setOptionalData. The finally block frees the temporary reference
				// whether or not the Java call throws.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the OrganisationNumber getter callback.
	/// </summary>
	static Delegate? cb_getOrganisationNumber;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the OrganisationNumber getter.
	/// </summary>
	static Delegate GetGetOrganisationNumberHandler ()
	{
		if (cb_getOrganisationNumber == null)
			cb_getOrganisationNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOrganisationNumber);
		return cb_getOrganisationNumber;
	}

	/// <summary>
	/// Returns the managed OrganisationNumber to Java as a new String.
	/// </summary>
	static IntPtr n_GetOrganisationNumber (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.OrganisationNumber);

	static Delegate? cb_setOrganisationNumber_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetOrganisationNumber_Ljava_lang_String_Handler ()
	{
		if (cb_setOrganisationNumber_Ljava_lang_String_ == null)
			cb_setOrganisationNumber_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOrganisationNumber_Ljava_lang_String_);
		return cb_setOrganisationNumber_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed OrganisationNumber setter.
	/// </summary>
	static void n_SetOrganisationNumber_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_organisationNumber)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var organisationNumber = JNIEnv.GetString (native_organisationNumber, JniHandleOwnership.DoNotTransfer);
		__this.OrganisationNumber = organisationNumber;
	}
#pragma warning restore 0169

	/// <summary>
	/// Carried as a string, so separators and leading zeros pass through untouched.
	/// </summary>
	public unsafe virtual string? OrganisationNumber {
		[Register ("getOrganisationNumber", "()Ljava/lang/String;", "GetGetOrganisationNumberHandler")]
		get {
			const string __id = "getOrganisationNumber.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setOrganisationNumber", "(Ljava/lang/String;)V", "GetSetOrganisationNumber_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setOrganisationNumber.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Passes the organisation number string to the Java setter, then releases it.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the RejectionReason getter callback.
	/// </summary>
	static Delegate? cb_getRejectionReason;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the RejectionReason getter.
	/// </summary>
	static Delegate GetGetRejectionReasonHandler ()
	{
		if (cb_getRejectionReason == null)
			cb_getRejectionReason = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRejectionReason);
		return cb_getRejectionReason;
	}

	/// <summary>
	/// Returns the managed RejectionReason text to Java as a new String.
	/// </summary>
	static IntPtr n_GetRejectionReason (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.RejectionReason);

	static Delegate? cb_setRejectionReason_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetRejectionReason_Ljava_lang_String_Handler ()
	{
		if (cb_setRejectionReason_Ljava_lang_String_ == null)
			cb_setRejectionReason_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetRejectionReason_Ljava_lang_String_);
		return cb_setRejectionReason_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed RejectionReason setter.
	/// </summary>
	static void n_SetRejectionReason_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_rejectionReason)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var rejectionReason = JNIEnv.GetString (native_rejectionReason, JniHandleOwnership.DoNotTransfer);
		__this.RejectionReason = rejectionReason;
	}
#pragma warning restore 0169

	/// <summary>
	/// Free-text string paired in the Java class with the int RejectionSource below. This wrapper
	/// keeps no link between them; each is read and written on its own.
	/// </summary>
	public unsafe virtual string? RejectionReason {
		[Register ("getRejectionReason", "()Ljava/lang/String;", "GetGetRejectionReasonHandler")]
		get {
			const string __id = "getRejectionReason.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setRejectionReason", "(Ljava/lang/String;)V", "GetSetRejectionReason_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setRejectionReason.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Forwards the reason text to setRejectionReason. The temporary reference is
				// released afterwards.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the RejectionSource getter callback, which returns an int.
	/// </summary>
	static Delegate? cb_getRejectionSource;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the RejectionSource getter.
	/// </summary>
	static Delegate GetGetRejectionSourceHandler ()
	{
		if (cb_getRejectionSource == null)
			cb_getRejectionSource = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetRejectionSource);
		return cb_getRejectionSource;
	}

	/// <summary>
	/// Returns the managed RejectionSource int by value to Java.
	/// </summary>
	static int n_GetRejectionSource (IntPtr jnienv, IntPtr native__this)
		=> global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.RejectionSource;

	static Delegate? cb_setRejectionSource_I;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the RejectionSource setter.
	/// </summary>
	static Delegate GetSetRejectionSource_IHandler ()
	{
		if (cb_setRejectionSource_I == null)
			cb_setRejectionSource_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetRejectionSource_I);
		return cb_setRejectionSource_I;
	}

	/// <summary>
	/// Writes the incoming int into the managed RejectionSource without any range check.
	/// </summary>
	static void n_SetRejectionSource_I (IntPtr jnienv, IntPtr native__this, int rejectionSource)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.RejectionSource = rejectionSource;
	}
#pragma warning restore 0169

	/// <summary>
	/// Plain int with no enum mapping here. Any 32-bit value, including 0 and negatives, is passed
	/// through unchanged.
	/// </summary>
	public unsafe virtual int RejectionSource {
		[Register ("getRejectionSource", "()I", "GetGetRejectionSourceHandler")]
		get {
			const string __id = "getRejectionSource.()I";
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

		[Register ("setRejectionSource", "(I)V", "GetSetRejectionSource_IHandler")]
		set {
			const string __id = "setRejectionSource.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Example: RejectionSource = 2 calls setRejectionSource(I)V with 2. Codes are not
			// validated on this side.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
	/// <summary>
	/// Delegate cache for the ResponseCode getter callback.
	/// </summary>
	static Delegate? cb_getResponseCode;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the ResponseCode getter.
	/// </summary>
	static Delegate GetGetResponseCodeHandler ()
	{
		if (cb_getResponseCode == null)
			cb_getResponseCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetResponseCode);
		return cb_getResponseCode;
	}

	/// <summary>
	/// Returns the managed ResponseCode to Java as a new String.
	/// </summary>
	static IntPtr n_GetResponseCode (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ResponseCode);

	static Delegate? cb_setResponseCode_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetResponseCode_Ljava_lang_String_Handler ()
	{
		if (cb_setResponseCode_Ljava_lang_String_ == null)
			cb_setResponseCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetResponseCode_Ljava_lang_String_);
		return cb_setResponseCode_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed ResponseCode setter.
	/// </summary>
	static void n_SetResponseCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_responseCode)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var responseCode = JNIEnv.GetString (native_responseCode, JniHandleOwnership.DoNotTransfer);
		__this.ResponseCode = responseCode;
	}
#pragma warning restore 0169

	/// <summary>
	/// ResponseCode is a string, unlike the int Result below. Compare it as text, since a code such
	/// as "05" is not the same as "5".
	/// </summary>
	public unsafe virtual string? ResponseCode {
		[Register ("getResponseCode", "()Ljava/lang/String;", "GetGetResponseCodeHandler")]
		get {
			const string __id = "getResponseCode.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setResponseCode", "(Ljava/lang/String;)V", "GetSetResponseCode_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setResponseCode.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Sends the response code to setResponseCode, then frees the temporary Java
				// string.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the Result getter callback, which returns an int.
	/// </summary>
	static Delegate? cb_getResult;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the Result getter.
	/// </summary>
	static Delegate GetGetResultHandler ()
	{
		if (cb_getResult == null)
			cb_getResult = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetResult);
		return cb_getResult;
	}

	/// <summary>
	/// Returns the managed Result int by value to Java.
	/// </summary>
	static int n_GetResult (IntPtr jnienv, IntPtr native__this)
		=> global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Result;

	static Delegate? cb_setResult_I;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the Result setter.
	/// </summary>
	static Delegate GetSetResult_IHandler ()
	{
		if (cb_setResult_I == null)
			cb_setResult_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetResult_I);
		return cb_setResult_I;
	}

	/// <summary>
	/// Assigns the incoming int to the managed Result.
	/// </summary>
	static void n_SetResult_I (IntPtr jnienv, IntPtr native__this, int result)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.Result = result;
	}
#pragma warning restore 0169

	/// <summary>
	/// Int result code that forwards to getResult and setResult. This wrapper does not tie it to
	/// ResultData or ResponseCode.
	/// </summary>
	public unsafe virtual int Result {
		[Register ("getResult", "()I", "GetGetResultHandler")]
		get {
			const string __id = "getResult.()I";
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

		[Register ("setResult", "(I)V", "GetSetResult_IHandler")]
		set {
			const string __id = "setResult.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Example: Result = 0 sends 0 to setResult(I)V. Zero gets no special treatment here.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
	/// <summary>
	/// Delegate cache for the ResultData getter callback.
	/// </summary>
	static Delegate? cb_getResultData;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the ResultData getter.
	/// </summary>
	static Delegate GetGetResultDataHandler ()
	{
		if (cb_getResultData == null)
			cb_getResultData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetResultData);
		return cb_getResultData;
	}

	/// <summary>
	/// Returns the managed ResultData to Java as a new String.
	/// </summary>
	static IntPtr n_GetResultData (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ResultData);

	static Delegate? cb_setResultData_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetResultData_Ljava_lang_String_Handler ()
	{
		if (cb_setResultData_Ljava_lang_String_ == null)
			cb_setResultData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetResultData_Ljava_lang_String_);
		return cb_setResultData_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed ResultData setter.
	/// </summary>
	static void n_SetResultData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_resultData)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var resultData = JNIEnv.GetString (native_resultData, JniHandleOwnership.DoNotTransfer);
		__this.ResultData = resultData;
	}
#pragma warning restore 0169

	/// <summary>
	/// ResultData is carried as one string. Any structure inside it is left for the caller to
	/// interpret.
	/// </summary>
	public unsafe virtual string? ResultData {
		[Register ("getResultData", "()Ljava/lang/String;", "GetGetResultDataHandler")]
		get {
			const string __id = "getResultData.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setResultData", "(Ljava/lang/String;)V", "GetSetResultData_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setResultData.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Forwards ResultData to the Java setter and frees the temporary reference
				// afterwards.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the SequenceNumber getter callback.
	/// </summary>
	static Delegate? cb_getSequenceNumber;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the SequenceNumber getter.
	/// </summary>
	static Delegate GetGetSequenceNumberHandler ()
	{
		if (cb_getSequenceNumber == null)
			cb_getSequenceNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSequenceNumber);
		return cb_getSequenceNumber;
	}

	/// <summary>
	/// Returns the managed SequenceNumber to Java as a new String.
	/// </summary>
	static IntPtr n_GetSequenceNumber (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SequenceNumber);

	static Delegate? cb_setSequenceNumber_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetSequenceNumber_Ljava_lang_String_Handler ()
	{
		if (cb_setSequenceNumber_Ljava_lang_String_ == null)
			cb_setSequenceNumber_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSequenceNumber_Ljava_lang_String_);
		return cb_setSequenceNumber_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed SequenceNumber setter.
	/// </summary>
	static void n_SetSequenceNumber_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sequenceNumber)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var sequenceNumber = JNIEnv.GetString (native_sequenceNumber, JniHandleOwnership.DoNotTransfer);
		__this.SequenceNumber = sequenceNumber;
	}
#pragma warning restore 0169

	/// <summary>
	/// SequenceNumber is a string, not an int. Nothing here increments it or checks its order; the
	/// value is whatever was last set.
	/// </summary>
	public unsafe virtual string? SequenceNumber {
		[Register ("getSequenceNumber", "()Ljava/lang/String;", "GetGetSequenceNumberHandler")]
		get {
			const string __id = "getSequenceNumber.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setSequenceNumber", "(Ljava/lang/String;)V", "GetSetSequenceNumber_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setSequenceNumber.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Sends the sequence number text to setSequenceNumber, then releases the temporary
				// reference.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the SessionNumber getter callback.
	/// </summary>
	static Delegate? cb_getSessionNumber;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the SessionNumber getter.
	/// </summary>
	static Delegate GetGetSessionNumberHandler ()
	{
		if (cb_getSessionNumber == null)
			cb_getSessionNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSessionNumber);
		return cb_getSessionNumber;
	}

	/// <summary>
	/// Returns the managed SessionNumber to Java as a new String.
	/// </summary>
	static IntPtr n_GetSessionNumber (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SessionNumber);

	static Delegate? cb_setSessionNumber_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetSessionNumber_Ljava_lang_String_Handler ()
	{
		if (cb_setSessionNumber_Ljava_lang_String_ == null)
			cb_setSessionNumber_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSessionNumber_Ljava_lang_String_);
		return cb_setSessionNumber_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed SessionNumber setter.
	/// </summary>
	static void n_SetSessionNumber_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sessionNumber)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var sessionNumber = JNIEnv.GetString (native_sessionNumber, JniHandleOwnership.DoNotTransfer);
		__this.SessionNumber = sessionNumber;
	}
#pragma warning restore 0169

	/// <summary>
	/// String property over getSessionNumber and setSessionNumber. It is independent of
	/// SequenceNumber; setting one does not touch the other.
	/// </summary>
	public unsafe virtual string? SessionNumber {
		[Register ("getSessionNumber", "()Ljava/lang/String;", "GetGetSessionNumberHandler")]
		get {
			const string __id = "getSessionNumber.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setSessionNumber", "(Ljava/lang/String;)V", "GetSetSessionNumber_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setSessionNumber.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Forwards the session number and frees the temporary Java string.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the StanAuth getter callback.
	/// </summary>
	static Delegate? cb_getStanAuth;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the StanAuth getter.
	/// </summary>
	static Delegate GetGetStanAuthHandler ()
	{
		if (cb_getStanAuth == null)
			cb_getStanAuth = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStanAuth);
		return cb_getStanAuth;
	}

	/// <summary>
	/// Returns the managed StanAuth value to Java as a new String.
	/// </summary>
	static IntPtr n_GetStanAuth (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.StanAuth);

	static Delegate? cb_setStanAuth_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetStanAuth_Ljava_lang_String_Handler ()
	{
		if (cb_setStanAuth_Ljava_lang_String_ == null)
			cb_setStanAuth_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetStanAuth_Ljava_lang_String_);
		return cb_setStanAuth_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed StanAuth setter.
	/// </summary>
	static void n_SetStanAuth_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_stanAuth)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var stanAuth = JNIEnv.GetString (native_stanAuth, JniHandleOwnership.DoNotTransfer);
		__this.StanAuth = stanAuth;
	}
#pragma warning restore 0169

	/// <summary>
	/// StanAuth passes text through unchanged. Any combined fields inside it are not split apart
	/// here.
	/// </summary>
	public unsafe virtual string? StanAuth {
		[Register ("getStanAuth", "()Ljava/lang/String;", "GetGetStanAuthHandler")]
		get {
			const string __id = "getStanAuth.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setStanAuth", "(Ljava/lang/String;)V", "GetSetStanAuth_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setStanAuth.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Calls setStanAuth with the value; the finally block releases the reference.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the SurchargeAmount getter callback, which returns an int.
	/// </summary>
	static Delegate? cb_getSurchargeAmount;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the SurchargeAmount getter.
	/// </summary>
	static Delegate GetGetSurchargeAmountHandler ()
	{
		if (cb_getSurchargeAmount == null)
			cb_getSurchargeAmount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetSurchargeAmount);
		return cb_getSurchargeAmount;
	}

	/// <summary>
	/// Returns the managed SurchargeAmount by value to Java.
	/// </summary>
	static int n_GetSurchargeAmount (IntPtr jnienv, IntPtr native__this)
		=> global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SurchargeAmount;

	static Delegate? cb_setSurchargeAmount_I;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the SurchargeAmount setter.
	/// </summary>
	static Delegate GetSetSurchargeAmount_IHandler ()
	{
		if (cb_setSurchargeAmount_I == null)
			cb_setSurchargeAmount_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetSurchargeAmount_I);
		return cb_setSurchargeAmount_I;
	}

	/// <summary>
	/// Assigns the incoming int to the managed SurchargeAmount.
	/// </summary>
	static void n_SetSurchargeAmount_I (IntPtr jnienv, IntPtr native__this, int surchargeAmount)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.SurchargeAmount = surchargeAmount;
	}
#pragma warning restore 0169

	/// <summary>
	/// Int amount with no unit conversion in this wrapper. Setting it does not change TotalAmount;
	/// any totals are kept by the Java object, if at all.
	/// </summary>
	public unsafe virtual int SurchargeAmount {
		[Register ("getSurchargeAmount", "()I", "GetGetSurchargeAmountHandler")]
		get {
			const string __id = "getSurchargeAmount.()I";
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

		[Register ("setSurchargeAmount", "(I)V", "GetSetSurchargeAmount_IHandler")]
		set {
			const string __id = "setSurchargeAmount.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Example: SurchargeAmount = 250 sends 250 to setSurchargeAmount(I)V as it is, with no
			// scaling.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
	/// <summary>
	/// Delegate cache for the TCC getter callback.
	/// </summary>
	static Delegate? cb_getTCC;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the TCC getter.
	/// </summary>
	static Delegate GetGetTCCHandler ()
	{
		if (cb_getTCC == null)
			cb_getTCC = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTCC);
		return cb_getTCC;
	}

	/// <summary>
	/// Returns the managed TCC value to Java as a new String.
	/// </summary>
	static IntPtr n_GetTCC (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.TCC);

	static Delegate? cb_setTCC_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetTCC_Ljava_lang_String_Handler ()
	{
		if (cb_setTCC_Ljava_lang_String_ == null)
			cb_setTCC_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTCC_Ljava_lang_String_);
		return cb_setTCC_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed TCC setter.
	/// </summary>
	static void n_SetTCC_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tcc)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var tcc = JNIEnv.GetString (native_tcc, JniHandleOwnership.DoNotTransfer);
		__this.TCC = tcc;
	}
#pragma warning restore 0169

	/// <summary>
	/// TCC is a string property with plain pass-through marshalling.
	/// </summary>
	public unsafe virtual string? TCC {
		[Register ("getTCC", "()Ljava/lang/String;", "GetGetTCCHandler")]
		get {
			const string __id = "getTCC.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setTCC", "(Ljava/lang/String;)V", "GetSetTCC_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setTCC.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Forwards TCC to the Java setter and then frees the temporary reference.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the TSI getter callback.
	/// </summary>
	static Delegate? cb_getTSI;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the TSI getter.
	/// </summary>
	static Delegate GetGetTSIHandler ()
	{
		if (cb_getTSI == null)
			cb_getTSI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTSI);
		return cb_getTSI;
	}

	/// <summary>
	/// Returns the managed TSI value to Java as a new String.
	/// </summary>
	static IntPtr n_GetTSI (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.TSI);

	static Delegate? cb_setTSI_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetTSI_Ljava_lang_String_Handler ()
	{
		if (cb_setTSI_Ljava_lang_String_ == null)
			cb_setTSI_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTSI_Ljava_lang_String_);
		return cb_setTSI_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed TSI setter.
	/// </summary>
	static void n_SetTSI_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tsi)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var tsi = JNIEnv.GetString (native_tsi, JniHandleOwnership.DoNotTransfer);
		__this.TSI = tsi;
	}
#pragma warning restore 0169

	/// <summary>
	/// TSI is carried as text. Whatever flags it stands for stay encoded inside the string, and
	/// this wrapper does not decode them.
	/// </summary>
	public unsafe virtual string? TSI {
		[Register ("getTSI", "()Ljava/lang/String;", "GetGetTSIHandler")]
		get {
			const string __id = "getTSI.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setTSI", "(Ljava/lang/String;)V", "GetSetTSI_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setTSI.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Sends TSI to setTSI, then releases the temporary Java string.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the TVR getter callback.
	/// </summary>
	static Delegate? cb_getTVR;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the TVR getter.
	/// </summary>
	static Delegate GetGetTVRHandler ()
	{
		if (cb_getTVR == null)
			cb_getTVR = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTVR);
		return cb_getTVR;
	}

	/// <summary>
	/// Returns the managed TVR value to Java as a new String.
	/// </summary>
	static IntPtr n_GetTVR (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.TVR);

	static Delegate? cb_setTVR_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetTVR_Ljava_lang_String_Handler ()
	{
		if (cb_setTVR_Ljava_lang_String_ == null)
			cb_setTVR_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTVR_Ljava_lang_String_);
		return cb_setTVR_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed TVR setter.
	/// </summary>
	static void n_SetTVR_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tvr)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var tvr = JNIEnv.GetString (native_tvr, JniHandleOwnership.DoNotTransfer);
		__this.TVR = tvr;
	}
#pragma warning restore 0169

	/// <summary>
	/// TVR is carried as text, like TSI above. The string is passed through whole, with no parsing.
	/// </summary>
	public unsafe virtual string? TVR {
		[Register ("getTVR", "()Ljava/lang/String;", "GetGetTVRHandler")]
		get {
			const string __id = "getTVR.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setTVR", "(Ljava/lang/String;)V", "GetSetTVR_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setTVR.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Forwards TVR to the Java setter and releases the reference in the finally block.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the TerminalID getter callback.
	/// </summary>
	static Delegate? cb_getTerminalID;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the TerminalID getter.
	/// </summary>
	static Delegate GetGetTerminalIDHandler ()
	{
		if (cb_getTerminalID == null)
			cb_getTerminalID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTerminalID);
		return cb_getTerminalID;
	}

	/// <summary>
	/// Returns the managed TerminalID to Java as a new String.
	/// </summary>
	static IntPtr n_GetTerminalID (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.TerminalID);

	static Delegate? cb_setTerminalID_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetTerminalID_Ljava_lang_String_Handler ()
	{
		if (cb_setTerminalID_Ljava_lang_String_ == null)
			cb_setTerminalID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTerminalID_Ljava_lang_String_);
		return cb_setTerminalID_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed TerminalID setter.
	/// </summary>
	static void n_SetTerminalID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_terminalID)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var terminalID = JNIEnv.GetString (native_terminalID, JniHandleOwnership.DoNotTransfer);
		__this.TerminalID = terminalID;
	}
#pragma warning restore 0169

	/// <summary>
	/// TerminalID is a string, so any padding it carries survives both directions.
	/// </summary>
	public unsafe virtual string? TerminalID {
		[Register ("getTerminalID", "()Ljava/lang/String;", "GetGetTerminalIDHandler")]
		get {
			const string __id = "getTerminalID.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setTerminalID", "(Ljava/lang/String;)V", "GetSetTerminalID_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setTerminalID.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Sends the terminal identifier to setTerminalID, then releases it.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the Timestamp getter callback.
	/// </summary>
	static Delegate? cb_getTimestamp;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the Timestamp getter.
	/// </summary>
	static Delegate GetGetTimestampHandler ()
	{
		if (cb_getTimestamp == null)
			cb_getTimestamp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTimestamp);
		return cb_getTimestamp;
	}

	/// <summary>
	/// Returns the managed Timestamp string to Java. No date conversion happens in this wrapper.
	/// </summary>
	static IntPtr n_GetTimestamp (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Timestamp);

	static Delegate? cb_setTimestamp_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetTimestamp_Ljava_lang_String_Handler ()
	{
		if (cb_setTimestamp_Ljava_lang_String_ == null)
			cb_setTimestamp_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTimestamp_Ljava_lang_String_);
		return cb_setTimestamp_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed Timestamp setter. The text is stored as received.
	/// </summary>
	static void n_SetTimestamp_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_timestamp)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var timestamp = JNIEnv.GetString (native_timestamp, JniHandleOwnership.DoNotTransfer);
		__this.Timestamp = timestamp;
	}
#pragma warning restore 0169

	/// <summary>
	/// Timestamp is a string, not a DateTime. Callers must parse it themselves, and a badly formed
	/// value is passed along without any error here.
	/// </summary>
	public unsafe virtual string? Timestamp {
		[Register ("getTimestamp", "()Ljava/lang/String;", "GetGetTimestampHandler")]
		get {
			const string __id = "getTimestamp.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setTimestamp", "(Ljava/lang/String;)V", "GetSetTimestamp_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setTimestamp.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Forwards the timestamp text to setTimestamp and frees the temporary reference.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the TipAmount getter callback, which returns an int.
	/// </summary>
	static Delegate? cb_getTipAmount;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the TipAmount getter.
	/// </summary>
	static Delegate GetGetTipAmountHandler ()
	{
		if (cb_getTipAmount == null)
			cb_getTipAmount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTipAmount);
		return cb_getTipAmount;
	}

	/// <summary>
	/// Returns the managed TipAmount by value to Java.
	/// </summary>
	static int n_GetTipAmount (IntPtr jnienv, IntPtr native__this)
		=> global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.TipAmount;

	static Delegate? cb_setTipAmount_I;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the TipAmount setter.
	/// </summary>
	static Delegate GetSetTipAmount_IHandler ()
	{
		if (cb_setTipAmount_I == null)
			cb_setTipAmount_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTipAmount_I);
		return cb_setTipAmount_I;
	}

	/// <summary>
	/// Assigns the incoming int to the managed TipAmount.
	/// </summary>
	static void n_SetTipAmount_I (IntPtr jnienv, IntPtr native__this, int tipAmount)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.TipAmount = tipAmount;
	}
#pragma warning restore 0169

	/// <summary>
	/// Int amount forwarded as it is. Like SurchargeAmount, it is not added to TotalAmount by this
	/// code.
	/// </summary>
	public unsafe virtual int TipAmount {
		[Register ("getTipAmount", "()I", "GetGetTipAmountHandler")]
		get {
			const string __id = "getTipAmount.()I";
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

		[Register ("setTipAmount", "(I)V", "GetSetTipAmount_IHandler")]
		set {
			const string __id = "setTipAmount.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Example: TipAmount = 150 sends 150 to setTipAmount(I)V; a later read returns
			// whatever the Java getter reports, which this wrapper does not cache.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
	/// <summary>
	/// Delegate cache for the TotalAmount getter callback, which returns an int.
	/// </summary>
	static Delegate? cb_getTotalAmount;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the TotalAmount getter.
	/// </summary>
	static Delegate GetGetTotalAmountHandler ()
	{
		if (cb_getTotalAmount == null)
			cb_getTotalAmount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTotalAmount);
		return cb_getTotalAmount;
	}

	/// <summary>
	/// Returns the managed TotalAmount by value to Java.
	/// </summary>
	static int n_GetTotalAmount (IntPtr jnienv, IntPtr native__this)
		=> global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.TotalAmount;

	static Delegate? cb_setTotalAmount_I;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the TotalAmount setter.
	/// </summary>
	static Delegate GetSetTotalAmount_IHandler ()
	{
		if (cb_setTotalAmount_I == null)
			cb_setTotalAmount_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetTotalAmount_I);
		return cb_setTotalAmount_I;
	}

	/// <summary>
	/// Assigns the incoming int to the managed TotalAmount.
	/// </summary>
	static void n_SetTotalAmount_I (IntPtr jnienv, IntPtr native__this, int totalAmount)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.TotalAmount = totalAmount;
	}
#pragma warning restore 0169

	/// <summary>
	/// Independent int property. Setting TotalAmount to 1000 with TipAmount 150 and SurchargeAmount
	/// 250 produces no check here that the parts fit the total; each setter is a separate Java
	/// call.
	/// </summary>
	public unsafe virtual int TotalAmount {
		[Register ("getTotalAmount", "()I", "GetGetTotalAmountHandler")]
		get {
			const string __id = "getTotalAmount.()I";
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

		[Register ("setTotalAmount", "(I)V", "GetSetTotalAmount_IHandler")]
		set {
			const string __id = "setTotalAmount.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Sends the total to setTotalAmount(I)V. Values near the 32-bit limit are passed
			// without overflow checks, since no arithmetic happens here.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
	/// <summary>
	/// Delegate cache for the TransactionType getter callback.
	/// </summary>
	static Delegate? cb_getTransactionType;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the TransactionType getter.
	/// </summary>
	static Delegate GetGetTransactionTypeHandler ()
	{
		if (cb_getTransactionType == null)
			cb_getTransactionType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTransactionType);
		return cb_getTransactionType;
	}

	/// <summary>
	/// Returns the managed TransactionType to Java as a new String.
	/// </summary>
	static IntPtr n_GetTransactionType (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.TransactionType);

	static Delegate? cb_setTransactionType_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetTransactionType_Ljava_lang_String_Handler ()
	{
		if (cb_setTransactionType_Ljava_lang_String_ == null)
			cb_setTransactionType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTransactionType_Ljava_lang_String_);
		return cb_setTransactionType_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed TransactionType setter.
	/// </summary>
	static void n_SetTransactionType_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_transactionType)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var transactionType = JNIEnv.GetString (native_transactionType, JniHandleOwnership.DoNotTransfer);
		__this.TransactionType = transactionType;
	}
#pragma warning restore 0169

	/// <summary>
	/// TransactionType is free text, not an enum. Unknown values are neither rejected nor mapped.
	/// </summary>
	public unsafe virtual string? TransactionType {
		[Register ("getTransactionType", "()Ljava/lang/String;", "GetGetTransactionTypeHandler")]
		get {
			const string __id = "getTransactionType.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setTransactionType", "(Ljava/lang/String;)V", "GetSetTransactionType_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setTransactionType.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Forwards the type text to setTransactionType, then frees the temporary
				// reference.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the TruncatedPan getter callback.
	/// </summary>
	static Delegate? cb_getTruncatedPan;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the TruncatedPan getter.
	/// </summary>
	static Delegate GetGetTruncatedPanHandler ()
	{
		if (cb_getTruncatedPan == null)
			cb_getTruncatedPan = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTruncatedPan);
		return cb_getTruncatedPan;
	}

	/// <summary>
	/// Returns the managed TruncatedPan to Java as a new String. The text is copied exactly; this
	/// wrapper does no shortening or masking of its own.
	/// </summary>
	static IntPtr n_GetTruncatedPan (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.TruncatedPan);

	static Delegate? cb_setTruncatedPan_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetTruncatedPan_Ljava_lang_String_Handler ()
	{
		if (cb_setTruncatedPan_Ljava_lang_String_ == null)
			cb_setTruncatedPan_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTruncatedPan_Ljava_lang_String_);
		return cb_setTruncatedPan_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed TruncatedPan setter.
	/// </summary>
	static void n_SetTruncatedPan_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_truncatedPan)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var truncatedPan = JNIEnv.GetString (native_truncatedPan, JniHandleOwnership.DoNotTransfer);
		__this.TruncatedPan = truncatedPan;
	}
#pragma warning restore 0169

	/// <summary>
	/// String property forwarding to getTruncatedPan and setTruncatedPan. Its content is whatever
	/// the Java side holds.
	/// </summary>
	public unsafe virtual string? TruncatedPan {
		[Register ("getTruncatedPan", "()Ljava/lang/String;", "GetGetTruncatedPanHandler")]
		get {
			const string __id = "getTruncatedPan.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setTruncatedPan", "(Ljava/lang/String;)V", "GetSetTruncatedPan_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setTruncatedPan.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Sends the value to setTruncatedPan and releases the temporary string afterwards.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
	/// <summary>
	/// Delegate cache for the VerificationMethod getter callback, which returns an int.
	/// </summary>
	static Delegate? cb_getVerificationMethod;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the VerificationMethod getter.
	/// </summary>
	static Delegate GetGetVerificationMethodHandler ()
	{
		if (cb_getVerificationMethod == null)
			cb_getVerificationMethod = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetVerificationMethod);
		return cb_getVerificationMethod;
	}

	/// <summary>
	/// Returns the managed VerificationMethod int by value to Java.
	/// </summary>
	static int n_GetVerificationMethod (IntPtr jnienv, IntPtr native__this)
		=> global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.VerificationMethod;

	static Delegate? cb_setVerificationMethod_I;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the VerificationMethod setter.
	/// </summary>
	static Delegate GetSetVerificationMethod_IHandler ()
	{
		if (cb_setVerificationMethod_I == null)
			cb_setVerificationMethod_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetVerificationMethod_I);
		return cb_setVerificationMethod_I;
	}

	/// <summary>
	/// Assigns the incoming int to the managed VerificationMethod.
	/// </summary>
	static void n_SetVerificationMethod_I (IntPtr jnienv, IntPtr native__this, int verificationMethod)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.VerificationMethod = verificationMethod;
	}
#pragma warning restore 0169

	/// <summary>
	/// Int code with no named constants in this class. Any value round-trips unchanged, and its
	/// meaning is decided elsewhere.
	/// </summary>
	public unsafe virtual int VerificationMethod {
		[Register ("getVerificationMethod", "()I", "GetGetVerificationMethodHandler")]
		get {
			const string __id = "getVerificationMethod.()I";
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

		[Register ("setVerificationMethod", "(I)V", "GetSetVerificationMethod_IHandler")]
		set {
			const string __id = "setVerificationMethod.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Example: VerificationMethod = 1 sends 1 to setVerificationMethod(I)V with no
			// mapping.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
	/// <summary>
	/// Delegate cache for the XZCounter getter callback.
	/// </summary>
	static Delegate? cb_getXZCounter;

#pragma warning disable 0169 // The field '{0}' is never used
	/// <summary>
	/// Registration hook for the XZCounter getter.
	/// </summary>
	static Delegate GetGetXZCounterHandler ()
	{
		if (cb_getXZCounter == null)
			cb_getXZCounter = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetXZCounter);
		return cb_getXZCounter;
	}

	/// <summary>
	/// Returns the managed XZCounter to Java as a new String. Although called a counter, it is text
	/// here and is never incremented by this code.
	/// </summary>
	static IntPtr n_GetXZCounter (IntPtr jnienv, IntPtr native__this)
		=> JNIEnv.NewString (global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.XZCounter);

	static Delegate? cb_setXZCounter_Ljava_lang_String_;
#pragma warning restore 0169

#pragma warning disable 0169 // The field '{0}' is never used
	static Delegate GetSetXZCounter_Ljava_lang_String_Handler ()
	{
		if (cb_setXZCounter_Ljava_lang_String_ == null)
			cb_setXZCounter_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetXZCounter_Ljava_lang_String_);
		return cb_setXZCounter_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed XZCounter setter. The parameter name keeps the capital X from the Java side,
	/// while the local uses xZCounter.
	/// </summary>
	static void n_SetXZCounter_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_XZCounter)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.TransactionEventArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var xZCounter = JNIEnv.GetString (native_XZCounter, JniHandleOwnership.DoNotTransfer);
		__this.XZCounter = xZCounter;
	}
#pragma warning restore 0169

	/// <summary>
	/// String property over getXZCounter and setXZCounter. It follows the same reference rules as
	/// every other string property in this class.
	/// </summary>
	public unsafe virtual string? XZCounter {
		[Register ("getXZCounter", "()Ljava/lang/String;", "GetGetXZCounterHandler")]
		get {
			const string __id = "getXZCounter.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setXZCounter", "(Ljava/lang/String;)V", "GetSetXZCounter_Ljava_lang_String_Handler")]
		set {
			var native_value = JNIEnv.NewString (value);
			const string __id = "setXZCounter.(Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Forwards the counter text to setXZCounter and then frees the temporary reference
				// in the finally block.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
}
