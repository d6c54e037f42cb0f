/*
 * Exposes the Java class eu/nets/cynolia/client/InputValidator to C#, so each check runs inside
 * the Java object and C# only moves arguments and results across JNI. A call from C# goes through
 * a public virtual method. That method turns strings into JNI local references and objects into
 * their existing handles, packs them into a stack array, and invokes the Java method by its
 * encoded name and signature through the shared _members table. A call from Java into a managed
 * subclass comes back through a static n_ method, reached via the handler named in each Register
 * attribute, which wraps the raw handles and calls the same virtual method. Boolean checks and the
 * int-returning ValidateFor methods hand the Java result back unchanged.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace EU.Nets.Cynolia.Client; 

//     <package path="/eu.nets.cynolia.client/InputValidator.html" name="eu.nets.cynolia.client.InputValidator">
[global::Android.Runtime.Register("eu/nets/cynolia/client/InputValidator", DoNotGenerateAcw=true)]
public class InputValidator : global::Java.Lang.Object {
	/// <summary>
	/// Raw JNI handle of the Java class, read from the peer-type lookup in _members. The 'new'
	/// hides the base class's class_ref, so code in this class resolves to InputValidator and not
	/// to the base Java type.
	/// </summary>
	internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Hands the base Java.Lang.Object this class's member table, so lookups done by base code are
	/// resolved against InputValidator and its encoded member names.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// ThresholdClass and ThresholdType tell the base runtime code which Java class and managed
	/// type this wrapper declares. Both are read from _members, so they cannot drift from the JNI
	/// name given there.
	/// </summary>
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
	/// Used by the runtime to wrap an existing Java InputValidator. The transfer value says whether
	/// this wrapper takes over the given reference or leaves it with the caller. No public
	/// constructor is declared, so C# code cannot create this class directly; instances wrap Java
	/// objects or come through a subclass.
	/// </summary>
	protected InputValidator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	/// <summary>
	/// Cached delegate for Java-to-managed dispatch of checkOperID. It stays null until the handler
	/// below is first asked for it, and is reused for every later request.
	/// </summary>
	static Delegate? cb_checkOperID_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// The Register attribute names this method, so the runtime calls it by that string when it
	/// binds a managed subclass's override of checkOperID to the Java native method. Renaming it
	/// without updating the attribute breaks that binding.
	/// </summary>
	static Delegate GetCheckOperID_Ljava_lang_String_Handler ()
	{
		// Created lazily through JNINativeWrapper.CreateDelegate. The _JniMarshal_PPL_Z cast fixes
		// the native shape: env pointer, this pointer, one object reference, and a boolean result.
		if (cb_checkOperID_Ljava_lang_String_ == null)
			cb_checkOperID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_CheckOperID_Ljava_lang_String_);
		return cb_checkOperID_Ljava_lang_String_;
	}

	/// <summary>
	/// Entry point when Java calls checkOperID on an object whose managed type overrides
	/// CheckOperID. Plain C# callers never use it.
	/// </summary>
	static bool n_CheckOperID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_OperID)
	{
		// DoNotTransfer because the JNI call frame owns native__this and the wrapper must not
		// delete it. The trailing ! only quiets nullable analysis and performs no null check.
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Copies the Java string into a managed string. The local reference itself stays owned by
		// the calling frame, again through DoNotTransfer.
		var OperID = Android.Runtime.JNIEnv.GetString (native_OperID, JniHandleOwnership.DoNotTransfer)!;
		// Virtual call, so the managed override runs. An override that calls base reaches the Java
		// implementation through CheckOperID below.
		bool __ret = __this.CheckOperID (OperID);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='checkOperID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("checkOperID", "(Ljava/lang/String;)Z", "GetCheckOperID_Ljava_lang_String_Handler")]
	public virtual unsafe bool CheckOperID (string? OperID)
	{
		// Creates a Java string as a JNI local reference. It must be released in the finally
		// below, whether the Java call returns or throws.
		IntPtr native_OperID = JNIEnv.NewString (OperID);
		try {
			// A single argument slot on the stack. No heap allocation is made, and the pointer is
			// valid only until this method returns.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_OperID);
			// The key is the Java method name plus its JNI signature: one String parameter and a
			// boolean (Z) result. If it does not match the Java class, the method lookup fails at
			// call time. For a managed subclass instance, _members calls the Java implementation
			// non-virtually, so a base call from an override does not loop back into the override.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("checkOperID.(Ljava/lang/String;)Z", this, __args);
			return __rm;
		} finally {
			// Releasing the local reference stops repeated calls, such as validating many entries
			// in a loop, from filling the JNI local reference table. It runs even when the Java
			// method throws.
			JNIEnv.DeleteLocalRef (native_OperID);
		}
	}

	/// <summary>
	/// Delegate cache for isAlpha. It is filled on the first handler request and shared afterwards.
	/// </summary>
	static Delegate? cb_isAlpha_B;
#pragma warning disable 0169
	/// <summary>
	/// Named in the Register attribute for isAlpha. Its cast _JniMarshal_PPB_Z passes the byte by
	/// value next to the two pointers and returns a boolean.
	/// </summary>
	static Delegate GetIsAlpha_BHandler ()
	{
		if (cb_isAlpha_B == null)
			cb_isAlpha_B = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPB_Z) n_IsAlpha_B);
		return cb_isAlpha_B;
	}

	/// <summary>
	/// Java byte is signed, so b arrives as an sbyte in the range -128..127 and needs no
	/// conversion.
	/// </summary>
	static bool n_IsAlpha_B (IntPtr jnienv, IntPtr native__this, sbyte b)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Dispatches to the managed override of IsAlpha, if any, with the byte unchanged.
		bool __ret = __this.IsAlpha (b);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='isAlpha' and count(parameter)=1 and parameter[1][@type='byte']]"
	[Register ("isAlpha", "(B)Z", "GetIsAlpha_BHandler")]
	public virtual unsafe bool IsAlpha (sbyte b)
	{
		// The argument is a primitive, so no JNI reference is made. Unlike the string overloads,
		// there is nothing to release and no try/finally.
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (b);
		// Signature (B)Z: one Java byte and a boolean result. A C# caller with an unsigned value
		// such as 200 must cast it; unchecked, 200 becomes 200 - 256 = -56, which is the same bit
		// pattern Java receives.
		var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isAlpha.(B)Z", this, __args);
		return __rm;
	}

	/// <summary>
	/// Delegate cache for isAlphaNumeric. It is filled on first use by the handler below.
	/// </summary>
	static Delegate? cb_isAlphaNumeric_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Looked up by name from the Register attribute when a subclass overrides IsAlphaNumeric. The
	/// PPL_Z shape is the same as for checkOperID.
	/// </summary>
	static Delegate GetIsAlphaNumeric_Ljava_lang_String_Handler ()
	{
		if (cb_isAlphaNumeric_Ljava_lang_String_ == null)
			cb_isAlphaNumeric_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsAlphaNumeric_Ljava_lang_String_);
		return cb_isAlphaNumeric_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-side entry for an overridden isAlphaNumeric. str is a local reference owned by the JNI
	/// frame.
	/// </summary>
	static bool n_IsAlphaNumeric_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_str)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Converts the Java string to managed form without taking ownership of the reference.
		var str = Android.Runtime.JNIEnv.GetString (native_str, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.IsAlphaNumeric (str);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='isAlphaNumeric' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("isAlphaNumeric", "(Ljava/lang/String;)Z", "GetIsAlphaNumeric_Ljava_lang_String_Handler")]
	public virtual unsafe bool IsAlphaNumeric (string? str)
	{
		// Local reference for the string argument, paired with the DeleteLocalRef in the finally.
		IntPtr native_str = JNIEnv.NewString (str);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_str);
			// Signature (Ljava/lang/String;)Z. The boolean comes straight from the Java method.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isAlphaNumeric.(Ljava/lang/String;)Z", this, __args);
			return __rm;
		} finally {
			// Frees the string's local reference on every exit path.
			JNIEnv.DeleteLocalRef (native_str);
		}
	}

	/// <summary>
	/// Delegate cache for validateBaudRate. It stays null until first requested.
	/// </summary>
	static Delegate? cb_validateBaudRate_I;
#pragma warning disable 0169
	/// <summary>
	/// Handler named in the Register attribute. PPI_Z means env, this, one int and a boolean
	/// result.
	/// </summary>
	static Delegate GetValidateBaudRate_IHandler ()
	{
		if (cb_validateBaudRate_I == null)
			cb_validateBaudRate_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_ValidateBaudRate_I);
		return cb_validateBaudRate_I;
	}

	/// <summary>
	/// Java int maps to C# int with the same 32-bit range, so baud is passed through as is.
	/// </summary>
	static bool n_ValidateBaudRate_I (IntPtr jnienv, IntPtr native__this, int baud)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.ValidateBaudRate (baud);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateBaudRate' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("validateBaudRate", "(I)Z", "GetValidateBaudRate_IHandler")]
	public virtual unsafe bool ValidateBaudRate (int baud)
	{
		// A plain int argument needs no reference and no cleanup, so there is no finally here.
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (baud);
		// Signature (I)Z. Any int, including zero or a negative value, reaches Java unchanged, and
		// Java alone decides the result.
		var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("validateBaudRate.(I)Z", this, __args);
		return __rm;
	}

	/// <summary>
	/// Delegate cache for validateBoolean. It is created on first request.
	/// </summary>
	static Delegate? cb_validateBoolean_I;
#pragma warning disable 0169
	/// <summary>
	/// Handler for validateBoolean overrides. It uses the int-to-boolean PPI_Z shape.
	/// </summary>
	static Delegate GetValidateBoolean_IHandler ()
	{
		if (cb_validateBoolean_I == null)
			cb_validateBoolean_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_ValidateBoolean_I);
		return cb_validateBoolean_I;
	}

	/// <summary>
	/// The parameter is an int, not a boolean, so Java may pass any 32-bit value here.
	/// </summary>
	static bool n_ValidateBoolean_I (IntPtr jnienv, IntPtr native__this, int value)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.ValidateBoolean (value);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateBoolean' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("validateBoolean", "(I)Z", "GetValidateBoolean_IHandler")]
	public virtual unsafe bool ValidateBoolean (int value)
	{
		// Forwards the int without narrowing. Values such as 2 or -1 reach Java as they are, not
		// folded to 0 or 1.
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (value);
		// Signature (I)Z: the argument is a Java int even though the method's name suggests a
		// boolean.
		var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("validateBoolean.(I)Z", this, __args);
		return __rm;
	}

	/// <summary>
	/// Delegate cache for validateComPort. It stays null until the handler is first called.
	/// </summary>
	static Delegate? cb_validateComPort_I;
#pragma warning disable 0169
	/// <summary>
	/// Registered handler name for validateComPort. It has the int-in, boolean-out shape.
	/// </summary>
	static Delegate GetValidateComPort_IHandler ()
	{
		if (cb_validateComPort_I == null)
			cb_validateComPort_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_ValidateComPort_I);
		return cb_validateComPort_I;
	}

	/// <summary>
	/// Java-side entry for an overridden validateComPort. portNum is passed by value.
	/// </summary>
	static bool n_ValidateComPort_I (IntPtr jnienv, IntPtr native__this, int portNum)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.ValidateComPort (portNum);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateComPort' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("validateComPort", "(I)Z", "GetValidateComPort_IHandler")]
	public virtual unsafe bool ValidateComPort (int portNum)
	{
		// No reference is created for the primitive portNum, so no cleanup is needed.
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (portNum);
		// Signature (I)Z. The Java method's boolean is returned without change.
		var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("validateComPort.(I)Z", this, __args);
		return __rm;
	}

	/// <summary>
	/// Delegate cache for validateCommunicationDriver. It is filled on first use.
	/// </summary>
	static Delegate? cb_validateCommunicationDriver_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Handler for the String-in, boolean-out callback. Its name must match the Register attribute.
	/// </summary>
	static Delegate GetValidateCommunicationDriver_Ljava_lang_String_Handler ()
	{
		if (cb_validateCommunicationDriver_Ljava_lang_String_ == null)
			cb_validateCommunicationDriver_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ValidateCommunicationDriver_Ljava_lang_String_);
		return cb_validateCommunicationDriver_Ljava_lang_String_;
	}

	/// <summary>
	/// Entry for Java calls into an overriding managed ValidateCommunicationDriver.
	/// </summary>
	static bool n_ValidateCommunicationDriver_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_communicationDriver)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Managed copy of the driver string. The JNI frame still owns the original reference.
		var communicationDriver = Android.Runtime.JNIEnv.GetString (native_communicationDriver, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.ValidateCommunicationDriver (communicationDriver);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateCommunicationDriver' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("validateCommunicationDriver", "(Ljava/lang/String;)Z", "GetValidateCommunicationDriver_Ljava_lang_String_Handler")]
	public virtual unsafe bool ValidateCommunicationDriver (string? communicationDriver)
	{
		// Local reference for communicationDriver, released in the finally below.
		IntPtr native_communicationDriver = JNIEnv.NewString (communicationDriver);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_communicationDriver);
			// Signature (Ljava/lang/String;)Z. The string is the only argument.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("validateCommunicationDriver.(Ljava/lang/String;)Z", this, __args);
			return __rm;
		} finally {
			// Frees the local reference even if Java throws.
			JNIEnv.DeleteLocalRef (native_communicationDriver);
		}
	}

	/// <summary>
	/// Delegate cache for validateDisplayWidth. It is created lazily.
	/// </summary>
	static Delegate? cb_validateDisplayWidth_I;
#pragma warning disable 0169
	/// <summary>
	/// Handler named by Register. It has the int-in, boolean-out shape.
	/// </summary>
	static Delegate GetValidateDisplayWidth_IHandler ()
	{
		if (cb_validateDisplayWidth_I == null)
			cb_validateDisplayWidth_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_ValidateDisplayWidth_I);
		return cb_validateDisplayWidth_I;
	}

	/// <summary>
	/// Entry for Java calls when a subclass overrides ValidateDisplayWidth.
	/// </summary>
	static bool n_ValidateDisplayWidth_I (IntPtr jnienv, IntPtr native__this, int value)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.ValidateDisplayWidth (value);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateDisplayWidth' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("validateDisplayWidth", "(I)Z", "GetValidateDisplayWidth_IHandler")]
	public virtual unsafe bool ValidateDisplayWidth (int value)
	{
		// The primitive width value needs no reference handling.
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (value);
		// Signature (I)Z. The value is forwarded as is and the result is the Java boolean.
		var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("validateDisplayWidth.(I)Z", this, __args);
		return __rm;
	}

	/// <summary>
	/// Delegate cache for validateForAdmin, the first callback here that returns an int rather than
	/// a boolean.
	/// </summary>
	static Delegate? cb_validateForAdmin_ILjava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// The cast _JniMarshal_PPIL_I means env, this, an int, then an object reference, with an int
	/// result. The order must match (ILjava/lang/String;)I.
	/// </summary>
	static Delegate GetValidateForAdmin_ILjava_lang_String_Handler ()
	{
		if (cb_validateForAdmin_ILjava_lang_String_ == null)
			cb_validateForAdmin_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_I) n_ValidateForAdmin_ILjava_lang_String_);
		return cb_validateForAdmin_ILjava_lang_String_;
	}

	/// <summary>
	/// Java passes AdmCode by value and OperID as a frame-owned string reference.
	/// </summary>
	static int n_ValidateForAdmin_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int AdmCode, IntPtr native_OperID)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Only the string needs conversion. AdmCode is already a managed int.
		var OperID = Android.Runtime.JNIEnv.GetString (native_OperID, JniHandleOwnership.DoNotTransfer)!;
		// Returns the override's int to Java unchanged.
		int __ret = __this.ValidateForAdmin (AdmCode, OperID);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateForAdmin' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
	[Register ("validateForAdmin", "(ILjava/lang/String;)I", "GetValidateForAdmin_ILjava_lang_String_Handler")]
	public virtual unsafe int ValidateForAdmin (int AdmCode, string? OperID)
	{
		// Only OperID needs a JNI reference. AdmCode goes into its slot directly.
		IntPtr native_OperID = JNIEnv.NewString (OperID);
		try {
			// Two slots, filled in the Java parameter order: slot 0 is the int and slot 1 is the
			// String. Swapping them would send a reference where Java expects an int.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (AdmCode);
			__args [1] = new JniArgumentValue (native_OperID);
			// InvokeVirtualInt32Method returns the Java int as is. What each value means is set by
			// the Java method.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("validateForAdmin.(ILjava/lang/String;)I", this, __args);
			return __rm;
		} finally {
			// Releases only the string reference, the one resource this method created.
			JNIEnv.DeleteLocalRef (native_OperID);
		}
	}

	/// <summary>
	/// Delegate cache for validateForBibAdmin, with the same int-and-String-to-int shape as
	/// validateForAdmin.
	/// </summary>
	static Delegate? cb_validateForBibAdmin_ILjava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Registered handler using the PPIL_I shape.
	/// </summary>
	static Delegate GetValidateForBibAdmin_ILjava_lang_String_Handler ()
	{
		if (cb_validateForBibAdmin_ILjava_lang_String_ == null)
			cb_validateForBibAdmin_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_I) n_ValidateForBibAdmin_ILjava_lang_String_);
		return cb_validateForBibAdmin_ILjava_lang_String_;
	}

	/// <summary>
	/// Entry for Java calls into an overriding ValidateForBibAdmin.
	/// </summary>
	static int n_ValidateForBibAdmin_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int AdmCode, IntPtr native_OperID)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Managed copy of OperID. The reference stays with the JNI frame.
		var OperID = Android.Runtime.JNIEnv.GetString (native_OperID, JniHandleOwnership.DoNotTransfer)!;
		int __ret = __this.ValidateForBibAdmin (AdmCode, OperID);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateForBibAdmin' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
	[Register ("validateForBibAdmin", "(ILjava/lang/String;)I", "GetValidateForBibAdmin_ILjava_lang_String_Handler")]
	public virtual unsafe int ValidateForBibAdmin (int AdmCode, string? OperID)
	{
		// Local reference for OperID, paired with the finally below.
		IntPtr native_OperID = JNIEnv.NewString (OperID);
		try {
			// Slot order follows the signature: AdmCode first, then OperID.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (AdmCode);
			__args [1] = new JniArgumentValue (native_OperID);
			// Signature (ILjava/lang/String;)I. The int result is passed back untouched.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("validateForBibAdmin.(ILjava/lang/String;)I", this, __args);
			return __rm;
		} finally {
			// Frees the OperID reference on every exit.
			JNIEnv.DeleteLocalRef (native_OperID);
		}
	}

	/// <summary>
	/// Delegate cache for validateForBibTransaction, which takes a BiBTransactionArgs object.
	/// </summary>
	static Delegate? cb_validateForBibTransaction_Leu_nets_cynolia_client_BiBTransactionArgs_;
#pragma warning disable 0169
	/// <summary>
	/// Handler using PPL_I: one object reference in, an int out.
	/// </summary>
	static Delegate GetValidateForBibTransaction_Leu_nets_cynolia_client_BiBTransactionArgs_Handler ()
	{
		if (cb_validateForBibTransaction_Leu_nets_cynolia_client_BiBTransactionArgs_ == null)
			cb_validateForBibTransaction_Leu_nets_cynolia_client_BiBTransactionArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_ValidateForBibTransaction_Leu_nets_cynolia_client_BiBTransactionArgs_);
		return cb_validateForBibTransaction_Leu_nets_cynolia_client_BiBTransactionArgs_;
	}

	/// <summary>
	/// Entry for Java calls when a subclass overrides ValidateForBibTransaction.
	/// </summary>
	static int n_ValidateForBibTransaction_Leu_nets_cynolia_client_BiBTransactionArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_args)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// GetObject maps the Java reference to a managed BiBTransactionArgs wrapper, without
		// taking ownership of the reference.
		var args = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.BiBTransactionArgs> (native_args, JniHandleOwnership.DoNotTransfer)!;
		int __ret = __this.ValidateForBibTransaction (args);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateForBibTransaction' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.client.BiBTransactionArgs']]"
	[Register ("validateForBibTransaction", "(Leu/nets/cynolia/client/BiBTransactionArgs;)I", "GetValidateForBibTransaction_Leu_nets_cynolia_client_BiBTransactionArgs_Handler")]
	public virtual unsafe int ValidateForBibTransaction (global::EU.Nets.Cynolia.Client.BiBTransactionArgs? args)
	{
		// No new reference is created here, so the finally only has to keep args reachable.
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null args is passed as IntPtr.Zero, which Java receives as null. Otherwise the
			// wrapper's existing handle is passed and no new reference is made.
			__args [0] = new JniArgumentValue (args == null ? IntPtr.Zero : ((global::Java.Lang.Object) args).Handle);
			// The signature names the class by its JNI path,
			// eu/nets/cynolia/client/BiBTransactionArgs. That must match the Java package for the
			// lookup to succeed.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("validateForBibTransaction.(Leu/nets/cynolia/client/BiBTransactionArgs;)I", this, __args);
			return __rm;
		} finally {
			// GC.KeepAlive keeps the wrapper, and so its handle, from being collected while Java
			// is still using it during the call.
			global::System.GC.KeepAlive (args);
		}
	}

	/// <summary>
	/// Delegate cache for validateForOpen, the only method here with no arguments.
	/// </summary>
	static Delegate? cb_validateForOpen;
#pragma warning disable 0169
	/// <summary>
	/// The PP_I shape carries only env and this, with an int result.
	/// </summary>
	static Delegate GetValidateForOpenHandler ()
	{
		if (cb_validateForOpen == null)
			cb_validateForOpen = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ValidateForOpen);
		return cb_validateForOpen;
	}

	/// <summary>
	/// Entry for Java calls into an overriding ValidateForOpen. It converts nothing besides the
	/// instance.
	/// </summary>
	static int n_ValidateForOpen (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		int __ret = __this.ValidateForOpen ();
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateForOpen' and count(parameter)=0]"
	[Register ("validateForOpen", "()I", "GetValidateForOpenHandler")]
	public virtual unsafe int ValidateForOpen ()
	{
		// "()I" is an empty parameter list with an int result.
		const string __id = "validateForOpen.()I";
		// With no parameters, the argument pointer is null instead of a stack array.
		var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		return __rm;
	}

	/// <summary>
	/// Delegate cache for validateForTransferAmount, whose argument is a GuiCommand from another
	/// package.
	/// </summary>
	static Delegate? cb_validateForTransferAmount_Leu_nets_cynolia_threadIO_GuiCommand_;
#pragma warning disable 0169
	/// <summary>
	/// Handler using PPL_I: one GuiCommand reference in, an int out.
	/// </summary>
	static Delegate GetValidateForTransferAmount_Leu_nets_cynolia_threadIO_GuiCommand_Handler ()
	{
		if (cb_validateForTransferAmount_Leu_nets_cynolia_threadIO_GuiCommand_ == null)
			cb_validateForTransferAmount_Leu_nets_cynolia_threadIO_GuiCommand_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_ValidateForTransferAmount_Leu_nets_cynolia_threadIO_GuiCommand_);
		return cb_validateForTransferAmount_Leu_nets_cynolia_threadIO_GuiCommand_;
	}

	/// <summary>
	/// Entry for Java calls when a subclass overrides ValidateForTransferAmount.
	/// </summary>
	static int n_ValidateForTransferAmount_Leu_nets_cynolia_threadIO_GuiCommand_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cmd)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// GuiCommand lives in a different Java package, eu.nets.cynolia.threadIO. Its signature
		// string must use that package path.
		var cmd = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommand> (native_cmd, JniHandleOwnership.DoNotTransfer)!;
		int __ret = __this.ValidateForTransferAmount (cmd);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateForTransferAmount' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.threadIO.GuiCommand']]"
	[Register ("validateForTransferAmount", "(Leu/nets/cynolia/threadIO/GuiCommand;)I", "GetValidateForTransferAmount_Leu_nets_cynolia_threadIO_GuiCommand_Handler")]
	public virtual unsafe int ValidateForTransferAmount (global::EU.Nets.Cynolia.ThreadIO.GuiCommand? cmd)
	{
		// The command's existing handle is reused, so cleanup only keeps cmd alive.
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null cmd becomes IntPtr.Zero, which is Java null. Otherwise the wrapper's current
			// handle is passed.
			__args [0] = new JniArgumentValue (cmd == null ? IntPtr.Zero : ((global::Java.Lang.Object) cmd).Handle);
			// The JNI path eu/nets/cynolia/threadIO/GuiCommand must match the parameter's real
			// Java package, not this class's package.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("validateForTransferAmount.(Leu/nets/cynolia/threadIO/GuiCommand;)I", this, __args);
			return __rm;
		} finally {
			// Keeps cmd reachable until the Java call has finished with its handle.
			global::System.GC.KeepAlive (cmd);
		}
	}

	/// <summary>
	/// Delegate cache for validateForTransferCardData, with an int-and-String-to-int shape.
	/// </summary>
	static Delegate? cb_validateForTransferCardData_ILjava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Registered handler using PPIL_I. Its argument order must match (ILjava/lang/String;)I.
	/// </summary>
	static Delegate GetValidateForTransferCardData_ILjava_lang_String_Handler ()
	{
		if (cb_validateForTransferCardData_ILjava_lang_String_ == null)
			cb_validateForTransferCardData_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_I) n_ValidateForTransferCardData_ILjava_lang_String_);
		return cb_validateForTransferCardData_ILjava_lang_String_;
	}

	/// <summary>
	/// trackType arrives by value, and trackData arrives as a frame-owned string reference.
	/// </summary>
	static int n_ValidateForTransferCardData_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int trackType, IntPtr native_trackData)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Only trackData needs converting to a managed string.
		var trackData = Android.Runtime.JNIEnv.GetString (native_trackData, JniHandleOwnership.DoNotTransfer)!;
		int __ret = __this.ValidateForTransferCardData (trackType, trackData);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateForTransferCardData' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
	[Register ("validateForTransferCardData", "(ILjava/lang/String;)I", "GetValidateForTransferCardData_ILjava_lang_String_Handler")]
	public virtual unsafe int ValidateForTransferCardData (int trackType, string? trackData)
	{
		// Local reference for trackData, released in the finally.
		IntPtr native_trackData = JNIEnv.NewString (trackData);
		try {
			// Slot 0 holds trackType and slot 1 holds trackData, in Java parameter order.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (trackType);
			__args [1] = new JniArgumentValue (native_trackData);
			// The Java int result is returned unchanged.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("validateForTransferCardData.(ILjava/lang/String;)I", this, __args);
			return __rm;
		} finally {
			// Frees the trackData reference whatever the outcome.
			JNIEnv.DeleteLocalRef (native_trackData);
		}
	}

	/// <summary>
	/// Delegate cache for validateHostIpAddress. It is created on first request.
	/// </summary>
	static Delegate? cb_validateHostIpAddress_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Handler for the String-in, boolean-out callback.
	/// </summary>
	static Delegate GetValidateHostIpAddress_Ljava_lang_String_Handler ()
	{
		if (cb_validateHostIpAddress_Ljava_lang_String_ == null)
			cb_validateHostIpAddress_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ValidateHostIpAddress_Ljava_lang_String_);
		return cb_validateHostIpAddress_Ljava_lang_String_;
	}

	/// <summary>
	/// Entry for Java calls into an overriding ValidateHostIpAddress.
	/// </summary>
	static bool n_ValidateHostIpAddress_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var value = Android.Runtime.JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.ValidateHostIpAddress (value);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateHostIpAddress' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("validateHostIpAddress", "(Ljava/lang/String;)Z", "GetValidateHostIpAddress_Ljava_lang_String_Handler")]
	public virtual unsafe bool ValidateHostIpAddress (string? value)
	{
		// The address string gets a local reference, which the finally releases.
		IntPtr native_value = JNIEnv.NewString (value);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_value);
			// Signature (Ljava/lang/String;)Z. The string is passed as given; any parsing happens
			// in Java.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("validateHostIpAddress.(Ljava/lang/String;)Z", this, __args);
			return __rm;
		} finally {
			JNIEnv.DeleteLocalRef (native_value);
		}
	}

	/// <summary>
	/// Delegate cache for validateHostIpPort.
	/// </summary>
	static Delegate? cb_validateHostIpPort_I;
#pragma warning disable 0169
	/// <summary>
	/// Handler for int-in, boolean-out dispatch.
	/// </summary>
	static Delegate GetValidateHostIpPort_IHandler ()
	{
		if (cb_validateHostIpPort_I == null)
			cb_validateHostIpPort_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_ValidateHostIpPort_I);
		return cb_validateHostIpPort_I;
	}

	/// <summary>
	/// Entry for Java calls when a subclass overrides ValidateHostIpPort.
	/// </summary>
	static bool n_ValidateHostIpPort_I (IntPtr jnienv, IntPtr native__this, int port)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.ValidateHostIpPort (port);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateHostIpPort' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("validateHostIpPort", "(I)Z", "GetValidateHostIpPort_IHandler")]
	public virtual unsafe bool ValidateHostIpPort (int port)
	{
		// A primitive port value, so no reference and no finally.
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (port);
		// Signature (I)Z. Any int reaches Java unchanged, and Java alone judges the range.
		var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("validateHostIpPort.(I)Z", this, __args);
		return __rm;
	}

	/// <summary>
	/// Delegate cache for validateSybenoTerminalIds.
	/// </summary>
	static Delegate? cb_validateSybenoTerminalIds_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Handler for the String-in, boolean-out callback. Its name must match Register.
	/// </summary>
	static Delegate GetValidateSybenoTerminalIds_Ljava_lang_String_Handler ()
	{
		if (cb_validateSybenoTerminalIds_Ljava_lang_String_ == null)
			cb_validateSybenoTerminalIds_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ValidateSybenoTerminalIds_Ljava_lang_String_);
		return cb_validateSybenoTerminalIds_Ljava_lang_String_;
	}

	/// <summary>
	/// Entry for Java calls into an overriding ValidateSybenoTerminalIds.
	/// </summary>
	static bool n_ValidateSybenoTerminalIds_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_identification)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var identification = Android.Runtime.JNIEnv.GetString (native_identification, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.ValidateSybenoTerminalIds (identification);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateSybenoTerminalIds' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("validateSybenoTerminalIds", "(Ljava/lang/String;)Z", "GetValidateSybenoTerminalIds_Ljava_lang_String_Handler")]
	public virtual unsafe bool ValidateSybenoTerminalIds (string? identification)
	{
		// Local reference for identification, released in the finally below.
		IntPtr native_identification = JNIEnv.NewString (identification);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_identification);
			// Signature (Ljava/lang/String;)Z. The result is the Java boolean.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("validateSybenoTerminalIds.(Ljava/lang/String;)Z", this, __args);
			return __rm;
		} finally {
			// Frees the reference on every exit path.
			JNIEnv.DeleteLocalRef (native_identification);
		}
	}

	/// <summary>
	/// Delegate cache for validateLinkControlTimeout.
	/// </summary>
	static Delegate? cb_validateLinkControlTimeout_I;
#pragma warning disable 0169
	/// <summary>
	/// Handler using the int-in, boolean-out PPI_Z shape.
	/// </summary>
	static Delegate GetValidateLinkControlTimeout_IHandler ()
	{
		if (cb_validateLinkControlTimeout_I == null)
			cb_validateLinkControlTimeout_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_ValidateLinkControlTimeout_I);
		return cb_validateLinkControlTimeout_I;
	}

	/// <summary>
	/// Entry for Java calls when a subclass overrides ValidateLinkControlTimeout.
	/// </summary>
	static bool n_ValidateLinkControlTimeout_I (IntPtr jnienv, IntPtr native__this, int linkControlTimeout)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.ValidateLinkControlTimeout (linkControlTimeout);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateLinkControlTimeout' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("validateLinkControlTimeout", "(I)Z", "GetValidateLinkControlTimeout_IHandler")]
	public virtual unsafe bool ValidateLinkControlTimeout (int linkControlTimeout)
	{
		// The primitive timeout needs no reference cleanup.
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (linkControlTimeout);
		// Signature (I)Z. The int is forwarded without range checks on this side.
		var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("validateLinkControlTimeout.(I)Z", this, __args);
		return __rm;
	}

	/// <summary>
	/// Delegate cache for validateLogAutoDeleteDays.
	/// </summary>
	static Delegate? cb_validateLogAutoDeleteDays_I;
#pragma warning disable 0169
	/// <summary>
	/// Handler for int-in, boolean-out dispatch.
	/// </summary>
	static Delegate GetValidateLogAutoDeleteDays_IHandler ()
	{
		if (cb_validateLogAutoDeleteDays_I == null)
			cb_validateLogAutoDeleteDays_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_ValidateLogAutoDeleteDays_I);
		return cb_validateLogAutoDeleteDays_I;
	}

	/// <summary>
	/// Entry for Java calls into an overriding ValidateLogAutoDeleteDays.
	/// </summary>
	static bool n_ValidateLogAutoDeleteDays_I (IntPtr jnienv, IntPtr native__this, int logAutoDeleteDays)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.ValidateLogAutoDeleteDays (logAutoDeleteDays);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateLogAutoDeleteDays' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("validateLogAutoDeleteDays", "(I)Z", "GetValidateLogAutoDeleteDays_IHandler")]
	public virtual unsafe bool ValidateLogAutoDeleteDays (int logAutoDeleteDays)
	{
		// A plain int argument, so there is no try/finally.
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (logAutoDeleteDays);
		// Signature (I)Z. Zero and negative counts are passed through as is.
		var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("validateLogAutoDeleteDays.(I)Z", this, __args);
		return __rm;
	}

	/// <summary>
	/// Delegate cache for validateLogFilePrefix.
	/// </summary>
	static Delegate? cb_validateLogFilePrefix_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Handler for the String-in, boolean-out callback.
	/// </summary>
	static Delegate GetValidateLogFilePrefix_Ljava_lang_String_Handler ()
	{
		if (cb_validateLogFilePrefix_Ljava_lang_String_ == null)
			cb_validateLogFilePrefix_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ValidateLogFilePrefix_Ljava_lang_String_);
		return cb_validateLogFilePrefix_Ljava_lang_String_;
	}

	/// <summary>
	/// Entry for Java calls when a subclass overrides ValidateLogFilePrefix.
	/// </summary>
	static bool n_ValidateLogFilePrefix_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_prefixStr)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var prefixStr = Android.Runtime.JNIEnv.GetString (native_prefixStr, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.ValidateLogFilePrefix (prefixStr);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateLogFilePrefix' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("validateLogFilePrefix", "(Ljava/lang/String;)Z", "GetValidateLogFilePrefix_Ljava_lang_String_Handler")]
	public virtual unsafe bool ValidateLogFilePrefix (string? prefixStr)
	{
		// Local reference for prefixStr, paired with DeleteLocalRef in the finally.
		IntPtr native_prefixStr = JNIEnv.NewString (prefixStr);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_prefixStr);
			// Signature (Ljava/lang/String;)Z. The prefix is the only argument.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("validateLogFilePrefix.(Ljava/lang/String;)Z", this, __args);
			return __rm;
		} finally {
			// Releases the prefix reference even if Java throws.
			JNIEnv.DeleteLocalRef (native_prefixStr);
		}
	}

	/// <summary>
	/// Delegate cache for validatePrinterWidth.
	/// </summary>
	static Delegate? cb_validatePrinterWidth_I;
#pragma warning disable 0169
	/// <summary>
	/// Handler with the PPI_Z shape.
	/// </summary>
	static Delegate GetValidatePrinterWidth_IHandler ()
	{
		if (cb_validatePrinterWidth_I == null)
			cb_validatePrinterWidth_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_ValidatePrinterWidth_I);
		return cb_validatePrinterWidth_I;
	}

	/// <summary>
	/// Entry for Java calls into an overriding ValidatePrinterWidth.
	/// </summary>
	static bool n_ValidatePrinterWidth_I (IntPtr jnienv, IntPtr native__this, int value)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.ValidatePrinterWidth (value);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validatePrinterWidth' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("validatePrinterWidth", "(I)Z", "GetValidatePrinterWidth_IHandler")]
	public virtual unsafe bool ValidatePrinterWidth (int value)
	{
		// The primitive width needs no reference handling.
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (value);
		// Signature (I)Z. The result comes straight from Java.
		var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("validatePrinterWidth.(I)Z", this, __args);
		return __rm;
	}

	/// <summary>
	/// Delegate cache for validateSocketListenerPort.
	/// </summary>
	static Delegate? cb_validateSocketListenerPort_I;
#pragma warning disable 0169
	/// <summary>
	/// Handler for int-in, boolean-out dispatch.
	/// </summary>
	static Delegate GetValidateSocketListenerPort_IHandler ()
	{
		if (cb_validateSocketListenerPort_I == null)
			cb_validateSocketListenerPort_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_ValidateSocketListenerPort_I);
		return cb_validateSocketListenerPort_I;
	}

	/// <summary>
	/// Entry for Java calls when a subclass overrides ValidateSocketListenerPort.
	/// </summary>
	static bool n_ValidateSocketListenerPort_I (IntPtr jnienv, IntPtr native__this, int socketListenerPort)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.ValidateSocketListenerPort (socketListenerPort);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateSocketListenerPort' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("validateSocketListenerPort", "(I)Z", "GetValidateSocketListenerPort_IHandler")]
	public virtual unsafe bool ValidateSocketListenerPort (int socketListenerPort)
	{
		// No reference is created for the port int, so no cleanup is needed.
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (socketListenerPort);
		// Signature (I)Z. The value is passed unchanged.
		var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("validateSocketListenerPort.(I)Z", this, __args);
		return __rm;
	}

	/// <summary>
	/// Delegate cache for validateTraceLevel.
	/// </summary>
	static Delegate? cb_validateTraceLevel_I;
#pragma warning disable 0169
	/// <summary>
	/// Handler with the int-in, boolean-out shape.
	/// </summary>
	static Delegate GetValidateTraceLevel_IHandler ()
	{
		if (cb_validateTraceLevel_I == null)
			cb_validateTraceLevel_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_ValidateTraceLevel_I);
		return cb_validateTraceLevel_I;
	}

	/// <summary>
	/// Entry for Java calls into an overriding ValidateTraceLevel.
	/// </summary>
	static bool n_ValidateTraceLevel_I (IntPtr jnienv, IntPtr native__this, int value)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.ValidateTraceLevel (value);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateTraceLevel' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("validateTraceLevel", "(I)Z", "GetValidateTraceLevel_IHandler")]
	public virtual unsafe bool ValidateTraceLevel (int value)
	{
		// A primitive argument, so there is no finally block.
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (value);
		// Signature (I)Z. The Java boolean is returned as is.
		var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("validateTraceLevel.(I)Z", this, __args);
		return __rm;
	}

	/// <summary>
	/// Delegate cache for validateVendorInfoExtended.
	/// </summary>
	static Delegate? cb_validateVendorInfoExtended_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Handler for the String-in, boolean-out callback.
	/// </summary>
	static Delegate GetValidateVendorInfoExtended_Ljava_lang_String_Handler ()
	{
		if (cb_validateVendorInfoExtended_Ljava_lang_String_ == null)
			cb_validateVendorInfoExtended_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ValidateVendorInfoExtended_Ljava_lang_String_);
		return cb_validateVendorInfoExtended_Ljava_lang_String_;
	}

	/// <summary>
	/// Entry for Java calls when a subclass overrides ValidateVendorInfoExtended.
	/// </summary>
	static bool n_ValidateVendorInfoExtended_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_vendorInfoExt)
	{
		var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.InputValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var vendorInfoExt = Android.Runtime.JNIEnv.GetString (native_vendorInfoExt, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.ValidateVendorInfoExtended (vendorInfoExt);
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/package[@name='eu.nets.cynolia.client']/class[@name='InputValidator']/method[@name='validateVendorInfoExtended' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("validateVendorInfoExtended", "(Ljava/lang/String;)Z", "GetValidateVendorInfoExtended_Ljava_lang_String_Handler")]
	public virtual unsafe bool ValidateVendorInfoExtended (string? vendorInfoExt)
	{
		// Local reference for vendorInfoExt, released in the finally.
		IntPtr native_vendorInfoExt = JNIEnv.NewString (vendorInfoExt);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_vendorInfoExt);
			// Signature (Ljava/lang/String;)Z, the same shape as the other string checks.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("validateVendorInfoExtended.(Ljava/lang/String;)Z", this, __args);
			return __rm;
		} finally {
			// Frees the local reference on every exit.
			JNIEnv.DeleteLocalRef (native_vendorInfoExt);
		}
	}

	/// <summary>
	/// Shared member table that every method above reads. It is static readonly, so it is set once
	/// when the type is first used. Its JNI name must match the class's Register attribute.
	/// XAPeerMembers resolves the Java class and each encoded method on demand and keeps the
	/// results for later calls.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/client/InputValidator", typeof (InputValidator));
}
