/*
 * Exposes a Java event-argument class to C#. The Java class is a java.util.EventObject subclass,
 * and C# sees it as sixteen string properties and one int property. Each property read or write
 * calls the Java getter or setter through JNI and keeps no managed copy. Calls from C# go through
 * _members, which finds each Java method by its name-and-signature string and picks virtual or
 * nonvirtual dispatch. Calls from Java into a managed subclass come back through the static n_
 * callbacks, which the runtime reaches through the handler names in each Register attribute. Each
 * handler builds its delegate once and caches it in a static field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.EF {
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/ef/CardInfoAllArgs", DoNotGenerateAcw=true)]
	public class CardInfoAllArgs : global::Java.Util.EventObject {
		/// <summary>
		/// Binding peer for the Java class eu/nets/cynolia/ef/CardInfoAllArgs, an EventObject
		/// subclass. DoNotGenerateAcw means the Java class already exists and no Java wrapper is
		/// generated for this type. This property returns the JNI class handle held by _members.
		/// That handle belongs to _members and must never be deleted by callers.
		/// </summary>
		internal static IntPtr class_ref {
			// Returns the same handle as ThresholdClass, so code that uses class_ref and the
			// base-class machinery both refer to one jclass held by _members.
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base class this type's member cache, so the Invoke calls below look up methods
		/// on the Java class this type is registered for rather than on EventObject.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the jclass of this binding's own Java class, so the threshold Java.Lang.Object
		/// uses for this level of the hierarchy is this class and not EventObject.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Pairs with ThresholdClass and returns CardInfoAllArgs itself, because _members was built
		/// with typeof (CardInfoAllArgs) as its managed type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java instance that already exists, for example when the runtime needs a managed
		/// peer for native__this in a callback. transfer says whether this object takes over the
		/// given reference (TransferLocalRef, TransferGlobalRef) or leaves it with the caller
		/// (DoNotTransfer).
		/// </summary>
		protected CardInfoAllArgs (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creates a new Java object through its one-argument constructor, passing source's handle.
		/// A null source goes over as a null reference; the Java EventObject constructor rejects
		/// that with IllegalArgumentException, which surfaces here as a managed exception. The base
		/// call passes a zero handle, so no Java object exists until the steps below run.
		/// </summary>
		[Register (".ctor", "(Ljava/lang/Object;)V", "")]
		public unsafe CardInfoAllArgs (global::Java.Lang.Object? source) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/lang/Object;)V";

			// A nonzero handle here means the Java side created the object first and the runtime
			// is attaching this managed peer to it. Building a second Java object would orphan the
			// first, so the constructor stops here.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// One JNI argument slot on the stack holds source's reference. It only has to live
				// until the Java constructor returns, and that happens inside this block.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((source == null) ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
				// Picks the Java class from the runtime type, so a managed subclass gets an
				// instance of its own Java class, while a plain CardInfoAllArgs gets the
				// registered class. The reference returned is a local one.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Binds the new Java object to this peer. TransferLocalRef lets the peer keep a
				// global reference and release the local one, so the object outlives the current
				// JNI frame.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs only after SetHandle, because finishing construction works on this
				// instance's handle; swapping the two calls would leave it with no Java object to
				// act on.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps source reachable until the Java constructor has used its raw handle.
				// Without this, the collector could finalize source, and drop its Java reference,
				// after the handle was read but before the constructor finished.
				global::System.GC.KeepAlive (source);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getBankAgent on a managed subclass. It is null until
		/// GetGetBankAgentHandler first runs, and then reused because nothing resets it.
		/// </summary>
		static Delegate? cb_getBankAgent;
#pragma warning disable 0169
		/// <summary>
		/// The third Register argument on the getter names this method, so the runtime finds it by
		/// name when it registers native methods for a subclass that overrides BankAgent.
		/// CreateDelegate wraps n_GetBankAgent so that managed exceptions are handled at the JNI
		/// boundary instead of unwinding through Java frames.
		/// </summary>
		static Delegate GetGetBankAgentHandler ()
		{
			if (cb_getBankAgent == null)
				cb_getBankAgent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBankAgent);
			return cb_getBankAgent;
		}

		/// <summary>
		/// Runs when Java code calls getBankAgent on an object backed by a managed subclass. It
		/// finds the managed peer and reads BankAgent virtually, so the subclass's override
		/// supplies the value.
		/// </summary>
		static IntPtr n_GetBankAgent (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because native__this belongs to the calling Java frame and the JVM
			// frees it when this native call returns. The trailing ! only silences the compiler's
			// null warning.
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new local reference as the Java method's result, and ownership passes to
			// the Java caller, so nothing is deleted here. A null managed string becomes a null
			// Java reference.
			return JNIEnv.NewString (__this.BankAgent);
		}
#pragma warning restore 0169
		static Delegate? cb_setBankAgent_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetBankAgent_Ljava_lang_String_Handler ()
		{
			if (cb_setBankAgent_Ljava_lang_String_ == null)
				cb_setBankAgent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetBankAgent_Ljava_lang_String_);
			return cb_setBankAgent_Ljava_lang_String_;
		}

		/// <summary>
		/// Runs when Java calls setBankAgent on a managed subclass. It copies the Java string into
		/// a managed string and assigns BankAgent, which reaches the override.
		/// </summary>
		static void n_SetBankAgent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bankAgent)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The argument reference belongs to the Java caller, so DoNotTransfer keeps it alive.
			// GetString only copies the characters, and a null reference yields null.
			var bankAgent = JNIEnv.GetString (native_bankAgent, JniHandleOwnership.DoNotTransfer);
			__this.BankAgent = bankAgent;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads and writes the value behind the Java getBankAgent and setBankAgent. No copy is
		/// cached, so every access is a JNI call and sees changes made from Java. Java exceptions
		/// thrown by either method come back to the C# caller as managed exceptions.
		/// </summary>
		public virtual unsafe string? BankAgent {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getBankAgent' and count(parameter)=0]"
			[Register ("getBankAgent", "()Ljava/lang/String;", "GetGetBankAgentHandler")]
			get {
				const string __id = "getBankAgent.()Ljava/lang/String;";
				// The call is virtual when this object is exactly CardInfoAllArgs and nonvirtual
				// for a managed subclass, so base.BankAgent inside an override reaches the Java
				// method instead of looping back through n_GetBankAgent. TransferLocalRef lets
				// GetString delete the returned local reference after copying it. The ! does not
				// stop a null Java result from arriving as null.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setBankAgent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setBankAgent", "(Ljava/lang/String;)V", "GetSetBankAgent_Ljava_lang_String_Handler")]
			set {
				const string __id = "setBankAgent.(Ljava/lang/String;)V";
				// Creates a local reference that carries the value into Java; a null value becomes
				// a null Java reference.
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					// Follows the same dispatch rule as the getter, so an override that calls the
					// base setter does not recurse through n_SetBankAgent_Ljava_lang_String_.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Frees the argument's local reference even if the Java setter throws. Without
					// it, repeated sets on a thread that stays in managed code would keep filling
					// the JNI local reference table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getCardFee; it works like cb_getBankAgent and is
		/// filled on first use by GetGetCardFeeHandler.
		/// </summary>
		static Delegate? cb_getCardFee;
#pragma warning disable 0169
		static Delegate GetGetCardFeeHandler ()
		{
			if (cb_getCardFee == null)
				cb_getCardFee = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCardFee);
			return cb_getCardFee;
		}

		/// <summary>
		/// Converts the subclass's CardFee into a new Java string each time it is called, so Java
		/// never shares storage with the managed value.
		/// </summary>
		static IntPtr n_GetCardFee (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.CardFee);
		}
#pragma warning restore 0169
		static Delegate? cb_setCardFee_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCardFee_Ljava_lang_String_Handler ()
		{
			if (cb_setCardFee_Ljava_lang_String_ == null)
				cb_setCardFee_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCardFee_Ljava_lang_String_);
			return cb_setCardFee_Ljava_lang_String_;
		}

		/// <summary>
		/// Reached from Java only for a subclass that overrides CardFee. The string is copied
		/// before the override runs, so the override never holds a Java reference.
		/// </summary>
		static void n_SetCardFee_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cardFee)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var cardFee = JNIEnv.GetString (native_cardFee, JniHandleOwnership.DoNotTransfer);
			__this.CardFee = cardFee;
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends a string back and forth with the Java getCardFee and setCardFee, marshaled like
		/// BankAgent. A read copies the returned Java string; a write wraps the value in a
		/// temporary Java string that is deleted afterwards. Nothing is kept on the managed side,
		/// so a read after a write shows whatever the Java object then returns.
		/// </summary>
		public virtual unsafe string? CardFee {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getCardFee' and count(parameter)=0]"
			[Register ("getCardFee", "()Ljava/lang/String;", "GetGetCardFeeHandler")]
			get {
				const string __id = "getCardFee.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setCardFee' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setCardFee", "(Ljava/lang/String;)V", "GetSetCardFee_Ljava_lang_String_Handler")]
			set {
				const string __id = "setCardFee.(Ljava/lang/String;)V";
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate? cb_getCardRestrictions;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate only when cb_getCardRestrictions is still null, so every later
		/// registration of an overriding subclass receives the same instance.
		/// </summary>
		static Delegate GetGetCardRestrictionsHandler ()
		{
			if (cb_getCardRestrictions == null)
				cb_getCardRestrictions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCardRestrictions);
			return cb_getCardRestrictions;
		}

		/// <summary>
		/// Return path for Java callers: the subclass's CardRestrictions value becomes a fresh Java
		/// string that the caller owns.
		/// </summary>
		static IntPtr n_GetCardRestrictions (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.CardRestrictions);
		}
#pragma warning restore 0169
		static Delegate? cb_setCardRestrictions_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCardRestrictions_Ljava_lang_String_Handler ()
		{
			if (cb_setCardRestrictions_Ljava_lang_String_ == null)
				cb_setCardRestrictions_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCardRestrictions_Ljava_lang_String_);
			return cb_setCardRestrictions_Ljava_lang_String_;
		}

		static void n_SetCardRestrictions_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cardRestrictions)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var cardRestrictions = JNIEnv.GetString (native_cardRestrictions, JniHandleOwnership.DoNotTransfer);
			__this.CardRestrictions = cardRestrictions;
		}
#pragma warning restore 0169

		/// <summary>
		/// Each __id joins the Java method name and its JNI signature with a dot, for example
		/// getCardRestrictions plus ()Ljava/lang/String;. _members looks the method up by this text
		/// the first time it is used, so a mismatch with the Java class shows up only as an error
		/// on that first call.
		/// </summary>
		public virtual unsafe string? CardRestrictions {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getCardRestrictions' and count(parameter)=0]"
			[Register ("getCardRestrictions", "()Ljava/lang/String;", "GetGetCardRestrictionsHandler")]
			get {
				const string __id = "getCardRestrictions.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setCardRestrictions' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setCardRestrictions", "(Ljava/lang/String;)V", "GetSetCardRestrictions_Ljava_lang_String_Handler")]
			set {
				const string __id = "setCardRestrictions.(Ljava/lang/String;)V";
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate? cb_getCardValidation;
#pragma warning disable 0169
		static Delegate GetGetCardValidationHandler ()
		{
			if (cb_getCardValidation == null)
				cb_getCardValidation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCardValidation);
			return cb_getCardValidation;
		}

		static IntPtr n_GetCardValidation (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.CardValidation);
		}
#pragma warning restore 0169
		static Delegate? cb_setCardValidation_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCardValidation_Ljava_lang_String_Handler ()
		{
			if (cb_setCardValidation_Ljava_lang_String_ == null)
				cb_setCardValidation_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCardValidation_Ljava_lang_String_);
			return cb_setCardValidation_Ljava_lang_String_;
		}

		static void n_SetCardValidation_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cardValidation)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var cardValidation = JNIEnv.GetString (native_cardValidation, JniHandleOwnership.DoNotTransfer);
			__this.CardValidation = cardValidation;
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps getCardValidation and setCardValidation with the same string marshaling. The
		/// signature ()Ljava/lang/String; means no arguments and a java.lang.String result, and
		/// (Ljava/lang/String;)V means one String argument and no result.
		/// </summary>
		public virtual unsafe string? CardValidation {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getCardValidation' and count(parameter)=0]"
			[Register ("getCardValidation", "()Ljava/lang/String;", "GetGetCardValidationHandler")]
			get {
				const string __id = "getCardValidation.()Ljava/lang/String;";
				// Like every getter here, it passes null as the argument pointer because the Java
				// method takes no parameters.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setCardValidation' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setCardValidation", "(Ljava/lang/String;)V", "GetSetCardValidation_Ljava_lang_String_Handler")]
			set {
				const string __id = "setCardValidation.(Ljava/lang/String;)V";
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate? cb_getCountryCode;
#pragma warning disable 0169
		static Delegate GetGetCountryCodeHandler ()
		{
			if (cb_getCountryCode == null)
				cb_getCountryCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCountryCode);
			return cb_getCountryCode;
		}

		static IntPtr n_GetCountryCode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.CountryCode);
		}
#pragma warning restore 0169
		static Delegate? cb_setCountryCode_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCountryCode_Ljava_lang_String_Handler ()
		{
			if (cb_setCountryCode_Ljava_lang_String_ == null)
				cb_setCountryCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCountryCode_Ljava_lang_String_);
			return cb_setCountryCode_Ljava_lang_String_;
		}

		/// <summary>
		/// When Java passes null, native_countryCode is a null reference and the override receives
		/// null, because GetString makes no substitution.
		/// </summary>
		static void n_SetCountryCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_countryCode)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var countryCode = JNIEnv.GetString (native_countryCode, JniHandleOwnership.DoNotTransfer);
			__this.CountryCode = countryCode;
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps getCountryCode and setCountryCode. To this class the value is plain text: neither
		/// accessor checks format or length before or after the Java call.
		/// </summary>
		public virtual unsafe string? CountryCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getCountryCode' and count(parameter)=0]"
			[Register ("getCountryCode", "()Ljava/lang/String;", "GetGetCountryCodeHandler")]
			get {
				const string __id = "getCountryCode.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setCountryCode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setCountryCode", "(Ljava/lang/String;)V", "GetSetCountryCode_Ljava_lang_String_Handler")]
			set {
				const string __id = "setCountryCode.(Ljava/lang/String;)V";
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate? cb_getCustomerId;
#pragma warning disable 0169
		static Delegate GetGetCustomerIdHandler ()
		{
			if (cb_getCustomerId == null)
				cb_getCustomerId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCustomerId);
			return cb_getCustomerId;
		}

		static IntPtr n_GetCustomerId (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.CustomerId);
		}
#pragma warning restore 0169
		static Delegate? cb_setCustomerId_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCustomerId_Ljava_lang_String_Handler ()
		{
			if (cb_setCustomerId_Ljava_lang_String_ == null)
				cb_setCustomerId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCustomerId_Ljava_lang_String_);
			return cb_setCustomerId_Ljava_lang_String_;
		}

		static void n_SetCustomerId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_customerId)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var customerId = JNIEnv.GetString (native_customerId, JniHandleOwnership.DoNotTransfer);
			__this.CustomerId = customerId;
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps getCustomerId and setCustomerId. The setter's argument slot is allocated with
		/// stackalloc inside the try and is freed when the setter returns; only the Java string's
		/// local reference needs explicit cleanup in finally.
		/// </summary>
		public virtual unsafe string? CustomerId {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getCustomerId' and count(parameter)=0]"
			[Register ("getCustomerId", "()Ljava/lang/String;", "GetGetCustomerIdHandler")]
			get {
				const string __id = "getCustomerId.()Ljava/lang/String;";
				// Each read creates a separate managed string, so two reads of an unchanged Java
				// value give equal but possibly distinct string objects.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setCustomerId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setCustomerId", "(Ljava/lang/String;)V", "GetSetCustomerId_Ljava_lang_String_Handler")]
			set {
				const string __id = "setCustomerId.(Ljava/lang/String;)V";
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate? cb_getICCGroupId;
#pragma warning disable 0169
		static Delegate GetGetICCGroupIdHandler ()
		{
			if (cb_getICCGroupId == null)
				cb_getICCGroupId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetICCGroupId);
			return cb_getICCGroupId;
		}

		static IntPtr n_GetICCGroupId (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ICCGroupId);
		}
#pragma warning restore 0169
		static Delegate? cb_setICCGroupId_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetICCGroupId_Ljava_lang_String_Handler ()
		{
			if (cb_setICCGroupId_Ljava_lang_String_ == null)
				cb_setICCGroupId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetICCGroupId_Ljava_lang_String_);
			return cb_setICCGroupId_Ljava_lang_String_;
		}

		/// <summary>
		/// The ICCGroupId callback follows the same order as the other setters: first resolve the
		/// peer, then copy the string, then assign the property.
		/// </summary>
		static void n_SetICCGroupId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_iccGroupId)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var iccGroupId = JNIEnv.GetString (native_iccGroupId, JniHandleOwnership.DoNotTransfer);
			__this.ICCGroupId = iccGroupId;
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps getICCGroupId and setICCGroupId, keeping the Java capitalisation after the get or
		/// set prefix as the managed property name.
		/// </summary>
		public virtual unsafe string? ICCGroupId {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getICCGroupId' and count(parameter)=0]"
			[Register ("getICCGroupId", "()Ljava/lang/String;", "GetGetICCGroupIdHandler")]
			get {
				const string __id = "getICCGroupId.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setICCGroupId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setICCGroupId", "(Ljava/lang/String;)V", "GetSetICCGroupId_Ljava_lang_String_Handler")]
			set {
				const string __id = "setICCGroupId.(Ljava/lang/String;)V";
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate? cb_getInformationField1;
#pragma warning disable 0169
		static Delegate GetGetInformationField1Handler ()
		{
			if (cb_getInformationField1 == null)
				cb_getInformationField1 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInformationField1);
			return cb_getInformationField1;
		}

		static IntPtr n_GetInformationField1 (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.InformationField1);
		}
#pragma warning restore 0169
		static Delegate? cb_setInformationField1_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetInformationField1_Ljava_lang_String_Handler ()
		{
			if (cb_setInformationField1_Ljava_lang_String_ == null)
				cb_setInformationField1_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetInformationField1_Ljava_lang_String_);
			return cb_setInformationField1_Ljava_lang_String_;
		}

		static void n_SetInformationField1_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_informationField1)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var informationField1 = JNIEnv.GetString (native_informationField1, JniHandleOwnership.DoNotTransfer);
			__this.InformationField1 = informationField1;
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps getInformationField1 and setInformationField1. This property and InformationField2
		/// use separate Java methods, separate cached method IDs and separate handler delegates, so
		/// each access touches only its own field.
		/// </summary>
		public virtual unsafe string? InformationField1 {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getInformationField1' and count(parameter)=0]"
			[Register ("getInformationField1", "()Ljava/lang/String;", "GetGetInformationField1Handler")]
			get {
				const string __id = "getInformationField1.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setInformationField1' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setInformationField1", "(Ljava/lang/String;)V", "GetSetInformationField1_Ljava_lang_String_Handler")]
			set {
				const string __id = "setInformationField1.(Ljava/lang/String;)V";
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate? cb_getInformationField2;
#pragma warning disable 0169
		static Delegate GetGetInformationField2Handler ()
		{
			if (cb_getInformationField2 == null)
				cb_getInformationField2 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInformationField2);
			return cb_getInformationField2;
		}

		static IntPtr n_GetInformationField2 (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.InformationField2);
		}
#pragma warning restore 0169
		static Delegate? cb_setInformationField2_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetInformationField2_Ljava_lang_String_Handler ()
		{
			if (cb_setInformationField2_Ljava_lang_String_ == null)
				cb_setInformationField2_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetInformationField2_Ljava_lang_String_);
			return cb_setInformationField2_Ljava_lang_String_;
		}

		static void n_SetInformationField2_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_informationField2)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var informationField2 = JNIEnv.GetString (native_informationField2, JniHandleOwnership.DoNotTransfer);
			__this.InformationField2 = informationField2;
		}
#pragma warning restore 0169

		/// <summary>
		/// Counterpart of InformationField1 for getInformationField2 and setInformationField2, with
		/// the same string marshaling and dispatch rules.
		/// </summary>
		public virtual unsafe string? InformationField2 {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getInformationField2' and count(parameter)=0]"
			[Register ("getInformationField2", "()Ljava/lang/String;", "GetGetInformationField2Handler")]
			get {
				const string __id = "getInformationField2.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setInformationField2' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setInformationField2", "(Ljava/lang/String;)V", "GetSetInformationField2_Ljava_lang_String_Handler")]
			set {
				const string __id = "setInformationField2.(Ljava/lang/String;)V";
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate? cb_getIssuerId;
#pragma warning disable 0169
		/// <summary>
		/// Uses the _JniMarshal_PP_I delegate type because this callback returns a primitive int
		/// rather than an object reference.
		/// </summary>
		static Delegate GetGetIssuerIdHandler ()
		{
			if (cb_getIssuerId == null)
				cb_getIssuerId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetIssuerId);
			return cb_getIssuerId;
		}

		/// <summary>
		/// Returns the int by value, so unlike the string callbacks it creates no local reference
		/// for the Java caller to own.
		/// </summary>
		static int n_GetIssuerId (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IssuerId;
		}
#pragma warning restore 0169
		static Delegate? cb_setIssuerId_I;
#pragma warning disable 0169
		static Delegate GetSetIssuerId_IHandler ()
		{
			if (cb_setIssuerId_I == null)
				cb_setIssuerId_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetIssuerId_I);
			return cb_setIssuerId_I;
		}

		/// <summary>
		/// issuerId arrives as a plain int, so nothing needs converting or releasing before it is
		/// assigned.
		/// </summary>
		static void n_SetIssuerId_I (IntPtr jnienv, IntPtr native__this, int issuerId)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.IssuerId = issuerId;
		}
#pragma warning restore 0169

		public virtual unsafe int IssuerId {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getIssuerId' and count(parameter)=0]"
			[Register ("getIssuerId", "()I", "GetGetIssuerIdHandler")]
			get {
				const string __id = "getIssuerId.()I";
				// InvokeVirtualInt32Method returns the primitive directly, so there is no
				// GetString step and no local reference to hand over.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setIssuerId' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setIssuerId", "(I)V", "GetSetIssuerId_IHandler")]
			set {
				const string __id = "setIssuerId.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		static Delegate? cb_getPAN;
#pragma warning disable 0169
		static Delegate GetGetPANHandler ()
		{
			if (cb_getPAN == null)
				cb_getPAN = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPAN);
			return cb_getPAN;
		}

		static IntPtr n_GetPAN (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.PAN);
		}
#pragma warning restore 0169
		static Delegate? cb_setPAN_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetPAN_Ljava_lang_String_Handler ()
		{
			if (cb_setPAN_Ljava_lang_String_ == null)
				cb_setPAN_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPAN_Ljava_lang_String_);
			return cb_setPAN_Ljava_lang_String_;
		}

		static void n_SetPAN_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pan)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var pan = JNIEnv.GetString (native_pan, JniHandleOwnership.DoNotTransfer);
			__this.PAN = pan;
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps getPAN and setPAN with the same string marshaling as the other text properties. A
		/// read returns a copied managed string; a write passes a temporary Java string that is
		/// deleted once setPAN returns.
		/// </summary>
		public virtual unsafe string? PAN {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getPAN' and count(parameter)=0]"
			[Register ("getPAN", "()Ljava/lang/String;", "GetGetPANHandler")]
			get {
				const string __id = "getPAN.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setPAN' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setPAN", "(Ljava/lang/String;)V", "GetSetPAN_Ljava_lang_String_Handler")]
			set {
				const string __id = "setPAN.(Ljava/lang/String;)V";
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate? cb_getPspCommand;
#pragma warning disable 0169
		static Delegate GetGetPspCommandHandler ()
		{
			if (cb_getPspCommand == null)
				cb_getPspCommand = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPspCommand);
			return cb_getPspCommand;
		}

		static IntPtr n_GetPspCommand (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.PspCommand);
		}
#pragma warning restore 0169
		static Delegate? cb_setPspCommand_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetPspCommand_Ljava_lang_String_Handler ()
		{
			if (cb_setPspCommand_Ljava_lang_String_ == null)
				cb_setPspCommand_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPspCommand_Ljava_lang_String_);
			return cb_setPspCommand_Ljava_lang_String_;
		}

		static void n_SetPspCommand_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pspCommand)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var pspCommand = JNIEnv.GetString (native_pspCommand, JniHandleOwnership.DoNotTransfer);
			__this.PspCommand = pspCommand;
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps getPspCommand and setPspCommand. A subclass that overrides this property answers
		/// Java callers through n_GetPspCommand and n_SetPspCommand_Ljava_lang_String_.
		/// </summary>
		public virtual unsafe string? PspCommand {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getPspCommand' and count(parameter)=0]"
			[Register ("getPspCommand", "()Ljava/lang/String;", "GetGetPspCommandHandler")]
			get {
				const string __id = "getPspCommand.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setPspCommand' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setPspCommand", "(Ljava/lang/String;)V", "GetSetPspCommand_Ljava_lang_String_Handler")]
			set {
				const string __id = "setPspCommand.(Ljava/lang/String;)V";
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate? cb_getPspVasId;
#pragma warning disable 0169
		static Delegate GetGetPspVasIdHandler ()
		{
			if (cb_getPspVasId == null)
				cb_getPspVasId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPspVasId);
			return cb_getPspVasId;
		}

		static IntPtr n_GetPspVasId (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.PspVasId);
		}
#pragma warning restore 0169
		static Delegate? cb_setPspVasId_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetPspVasId_Ljava_lang_String_Handler ()
		{
			if (cb_setPspVasId_Ljava_lang_String_ == null)
				cb_setPspVasId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPspVasId_Ljava_lang_String_);
			return cb_setPspVasId_Ljava_lang_String_;
		}

		static void n_SetPspVasId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pspVasId)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var pspVasId = JNIEnv.GetString (native_pspVasId, JniHandleOwnership.DoNotTransfer);
			__this.PspVasId = pspVasId;
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps getPspVasId and setPspVasId. It is a separate Java method pair from PspCommand,
		/// with its own cached delegates and method IDs.
		/// </summary>
		public virtual unsafe string? PspVasId {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getPspVasId' and count(parameter)=0]"
			[Register ("getPspVasId", "()Ljava/lang/String;", "GetGetPspVasIdHandler")]
			get {
				const string __id = "getPspVasId.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setPspVasId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setPspVasId", "(Ljava/lang/String;)V", "GetSetPspVasId_Ljava_lang_String_Handler")]
			set {
				const string __id = "setPspVasId.(Ljava/lang/String;)V";
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate? cb_getStatusCode;
#pragma warning disable 0169
		static Delegate GetGetStatusCodeHandler ()
		{
			if (cb_getStatusCode == null)
				cb_getStatusCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStatusCode);
			return cb_getStatusCode;
		}

		static IntPtr n_GetStatusCode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.StatusCode);
		}
#pragma warning restore 0169
		static Delegate? cb_setStatusCode_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetStatusCode_Ljava_lang_String_Handler ()
		{
			if (cb_setStatusCode_Ljava_lang_String_ == null)
				cb_setStatusCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetStatusCode_Ljava_lang_String_);
			return cb_setStatusCode_Ljava_lang_String_;
		}

		static void n_SetStatusCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_statusCode)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var statusCode = JNIEnv.GetString (native_statusCode, JniHandleOwnership.DoNotTransfer);
			__this.StatusCode = statusCode;
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps getStatusCode and setStatusCode. The value travels as text, so any numeric meaning
		/// has to be parsed by the code that reads it.
		/// </summary>
		public virtual unsafe string? StatusCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getStatusCode' and count(parameter)=0]"
			[Register ("getStatusCode", "()Ljava/lang/String;", "GetGetStatusCodeHandler")]
			get {
				const string __id = "getStatusCode.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setStatusCode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setStatusCode", "(Ljava/lang/String;)V", "GetSetStatusCode_Ljava_lang_String_Handler")]
			set {
				const string __id = "setStatusCode.(Ljava/lang/String;)V";
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate? cb_getTCC;
#pragma warning disable 0169
		static Delegate GetGetTCCHandler ()
		{
			if (cb_getTCC == null)
				cb_getTCC = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTCC);
			return cb_getTCC;
		}

		static IntPtr n_GetTCC (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.TCC);
		}
#pragma warning restore 0169
		static Delegate? cb_setTCC_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTCC_Ljava_lang_String_Handler ()
		{
			if (cb_setTCC_Ljava_lang_String_ == null)
				cb_setTCC_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTCC_Ljava_lang_String_);
			return cb_setTCC_Ljava_lang_String_;
		}

		static void n_SetTCC_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tcc)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var tcc = JNIEnv.GetString (native_tcc, JniHandleOwnership.DoNotTransfer);
			__this.TCC = tcc;
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps getTCC and setTCC. The managed name keeps the Java spelling after the get or set
		/// prefix.
		/// </summary>
		public virtual unsafe string? TCC {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getTCC' and count(parameter)=0]"
			[Register ("getTCC", "()Ljava/lang/String;", "GetGetTCCHandler")]
			get {
				const string __id = "getTCC.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setTCC' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setTCC", "(Ljava/lang/String;)V", "GetSetTCC_Ljava_lang_String_Handler")]
			set {
				const string __id = "setTCC.(Ljava/lang/String;)V";
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate? cb_getTrack2;
#pragma warning disable 0169
		static Delegate GetGetTrack2Handler ()
		{
			if (cb_getTrack2 == null)
				cb_getTrack2 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTrack2);
			return cb_getTrack2;
		}

		static IntPtr n_GetTrack2 (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Track2);
		}
#pragma warning restore 0169
		static Delegate? cb_setTrack2_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTrack2_Ljava_lang_String_Handler ()
		{
			if (cb_setTrack2_Ljava_lang_String_ == null)
				cb_setTrack2_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTrack2_Ljava_lang_String_);
			return cb_setTrack2_Ljava_lang_String_;
		}

		static void n_SetTrack2_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_track2)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var track2 = JNIEnv.GetString (native_track2, JniHandleOwnership.DoNotTransfer);
			__this.Track2 = track2;
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps getTrack2 and setTrack2 with the usual string round trip: copy on read, temporary
		/// local reference on write.
		/// </summary>
		public virtual unsafe string? Track2 {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getTrack2' and count(parameter)=0]"
			[Register ("getTrack2", "()Ljava/lang/String;", "GetGetTrack2Handler")]
			get {
				const string __id = "getTrack2.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setTrack2' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setTrack2", "(Ljava/lang/String;)V", "GetSetTrack2_Ljava_lang_String_Handler")]
			set {
				const string __id = "setTrack2.(Ljava/lang/String;)V";
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate? cb_getVAS;
#pragma warning disable 0169
		static Delegate GetGetVASHandler ()
		{
			if (cb_getVAS == null)
				cb_getVAS = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetVAS);
			return cb_getVAS;
		}

		static IntPtr n_GetVAS (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.VAS);
		}
#pragma warning restore 0169
		static Delegate? cb_setVAS_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetVAS_Ljava_lang_String_Handler ()
		{
			if (cb_setVAS_Ljava_lang_String_ == null)
				cb_setVAS_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetVAS_Ljava_lang_String_);
			return cb_setVAS_Ljava_lang_String_;
		}

		static void n_SetVAS_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_vas)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.EF.CardInfoAllArgs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var vas = JNIEnv.GetString (native_vas, JniHandleOwnership.DoNotTransfer);
			__this.VAS = vas;
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps getVAS and setVAS. It is the last string property and follows the same getter,
		/// setter and callback pattern as BankAgent.
		/// </summary>
		public virtual unsafe string? VAS {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='getVAS' and count(parameter)=0]"
			[Register ("getVAS", "()Ljava/lang/String;", "GetGetVASHandler")]
			get {
				const string __id = "getVAS.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='CardInfoAllArgs']/method[@name='setVAS' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setVAS", "(Ljava/lang/String;)V", "GetSetVAS_Ljava_lang_String_Handler")]
			set {
				const string __id = "setVAS.(Ljava/lang/String;)V";
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The single member cache shared by every accessor, callback handler and threshold
		/// property above. It holds the jclass for the registered JNI class name and looks up
		/// method IDs by their __id strings when first used. Java also receives typeof
		/// (CardInfoAllArgs), which ThresholdType reports and the virtual-or-nonvirtual choice is
		/// compared against.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/ef/CardInfoAllArgs", typeof (CardInfoAllArgs));
	}
}
