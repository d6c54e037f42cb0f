/*
 * Exposes a Java class to managed code as a thin wrapper. Each public string method turns its
 * managed argument into a JNI local reference, calls the Java method with the same name and
 * signature through the static `_members` table, then copies the returned Java string back into a
 * managed string. Each of the four string methods also has a reverse path. A cached delegate lets
 * Java dispatch into a managed override: the static `n_` method unwraps the Java receiver and
 * argument, calls the virtual C# method, and returns a new Java string. Every lookup uses a
 * "name.signature" key.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Ini4j.Spi;

// Metadata.xml XPath class reference: path="/api/package[@name='org.ini4j.spi']/class[@name='EscapeTool']"
[global::Android.Runtime.Register ("org/ini4j/spi/EscapeTool", DoNotGenerateAcw=true)]
public class EscapeTool : global::Java.Lang.Object {
	/// <summary>
	/// Raw JNI handle of the Java class, taken from the same peer-member table that backs every
	/// call in this class.
	/// </summary>
	internal static nint class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Hands the shared `_members` table to the base `Java.Lang.Object` machinery, so inherited
	/// calls resolve against this Java class.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// Together with `ThresholdType`, this gives the runtime the class and managed type it compares
	/// a call's receiver against.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override nint ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps a Java object that already exists; `transfer` says whether this wrapper takes over the
	/// given reference.
	/// </summary>
	protected EscapeTool (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	/// <summary>
	/// Created once per type and keyed by the JNI class name; every invocation below resolves its
	/// method ID here.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("org/ini4j/spi/EscapeTool", typeof (EscapeTool));
	// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j.spi']/class[@name='EscapeTool']/constructor[@name='EscapeTool' and count(parameter)=0]"
	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe EscapeTool () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A handle that is already set means the Java object exists, so a second instance must not
		// be created.
		if (Handle != IntPtr.Zero)
			return;

		JniObjectReference o;

		// Allocates the Java object through the no-argument constructor `()V`, passing the actual
		// runtime type rather than `EscapeTool` itself.
		o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
		// The wrapper must own the handle before `FinishCreateInstance` runs, because that step
		// works on this already-bound object.
		SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);

		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='EscapeTool']/method[@name='getInstance' and count(parameter)=0]"
	public static unsafe global::Org.Ini4j.Spi.EscapeTool? Instance {
		[global::Android.Runtime.Register ("getInstance", "()Lorg/ini4j/spi/EscapeTool;", "")]
		get {
			// Key for the static `getInstance` method; it is looked up again on each property
			// read, and nothing is cached on the managed side.
			const string __id = "getInstance.()Lorg/ini4j/spi/EscapeTool;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// `TransferLocalRef` lets the wrapper take the returned local reference instead of
			// copying it.
			return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.EscapeTool> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Cached marshalling delegate for `escape`; it is filled on first request and reused
	/// afterwards.
	/// </summary>
	static Delegate? cb_escape_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// The runtime finds this method through the name in the `Register` attribute on `Escape`, and
	/// calls it when Java dispatches `escape` to a managed override.
	/// </summary>
	static Delegate GetEscape_Ljava_lang_String_Handler ()
	{
		if (cb_escape_Ljava_lang_String_ == null)
			cb_escape_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Escape_Ljava_lang_String_);
		return cb_escape_Ljava_lang_String_;
	}

	/// <summary>
	/// Entry point from Java. `DoNotTransfer` is used because the receiver and argument references
	/// still belong to the calling JNI frame.
	/// </summary>
	static IntPtr n_Escape_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_line)
	{
		global::Org.Ini4j.Spi.EscapeTool __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.EscapeTool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		string? line = JNIEnv.GetString (native_line, JniHandleOwnership.DoNotTransfer)!;
		// Calls the virtual `Escape`, so a managed override runs. The result goes back to Java as
		// a new local reference.
		IntPtr __ret = JNIEnv.NewString (__this.Escape (line!));
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='EscapeTool']/method[@name='escape' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[global::Android.Runtime.Register ("escape", "(Ljava/lang/String;)Ljava/lang/String;", "GetEscape_Ljava_lang_String_Handler")]
	public virtual unsafe string? Escape (string? line)
	{
		const string __id = "escape.(Ljava/lang/String;)Ljava/lang/String;";
		// Creates a local reference that must be deleted in the `finally` block even when the call
		// throws; otherwise local references pile up in the current frame.
		IntPtr native_line = JNIEnv.NewString (line);
		try {
			// One stack-allocated argument slot matches the single `String` parameter in the
			// signature.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_line);
			// Dispatches virtually on the Java side, so a Java subclass's `escape` is the one that
			// runs.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// `GetString` copies the result and takes ownership of the returned local reference
			// through `TransferLocalRef`.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_line);
		}
	}

	/// <summary>
	/// Cached delegate for `quote`, built lazily in the same way as the `escape` one.
	/// </summary>
	static Delegate? cb_quote_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Referenced by name from the `Register` attribute on `Quote`.
	/// </summary>
	static Delegate GetQuote_Ljava_lang_String_Handler ()
	{
		if (cb_quote_Ljava_lang_String_ == null)
			cb_quote_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Quote_Ljava_lang_String_);
		return cb_quote_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed path for `quote`; it unwraps the receiver and argument without taking
	/// ownership of either.
	/// </summary>
	static IntPtr n_Quote_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
	{
		global::Org.Ini4j.Spi.EscapeTool __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.EscapeTool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		string? value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer)!;
		IntPtr __ret = JNIEnv.NewString (__this.Quote (value!));
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='EscapeTool']/method[@name='quote' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[global::Android.Runtime.Register ("quote", "(Ljava/lang/String;)Ljava/lang/String;", "GetQuote_Ljava_lang_String_Handler")]
	public virtual unsafe string? Quote (string? value)
	{
		const string __id = "quote.(Ljava/lang/String;)Ljava/lang/String;";
		// Freed in `finally` for the same reason as in `Escape`.
		IntPtr native_value = JNIEnv.NewString (value);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_value);
			// Same invocation pattern as `Escape`, but keyed to the Java `quote` method.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_value);
		}
	}

	/// <summary>
	/// Cached delegate for `unescape`, filled on first request.
	/// </summary>
	static Delegate? cb_unescape_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Referenced by name from the `Register` attribute on `Unescape`.
	/// </summary>
	static Delegate GetUnescape_Ljava_lang_String_Handler ()
	{
		if (cb_unescape_Ljava_lang_String_ == null)
			cb_unescape_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Unescape_Ljava_lang_String_);
		return cb_unescape_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed path: copies the Java argument, calls the virtual `Unescape` and returns a
	/// new Java string.
	/// </summary>
	static IntPtr n_Unescape_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_line)
	{
		global::Org.Ini4j.Spi.EscapeTool __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.EscapeTool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		string? line = JNIEnv.GetString (native_line, JniHandleOwnership.DoNotTransfer)!;
		IntPtr __ret = JNIEnv.NewString (__this.Unescape (line!));
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='EscapeTool']/method[@name='unescape' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[global::Android.Runtime.Register ("unescape", "(Ljava/lang/String;)Ljava/lang/String;", "GetUnescape_Ljava_lang_String_Handler")]
	public virtual unsafe string? Unescape (string? line)
	{
		const string __id = "unescape.(Ljava/lang/String;)Ljava/lang/String;";
		// Local reference released in `finally` whatever the outcome of the call.
		IntPtr native_line = JNIEnv.NewString (line);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_line);
			// Invokes Java `unescape` with the single string argument.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_line);
		}
	}

	/// <summary>
	/// Cached delegate for `unquote`, built once it is first requested.
	/// </summary>
	static Delegate? cb_unquote_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Referenced by name from the `Register` attribute on `Unquote`.
	/// </summary>
	static Delegate GetUnquote_Ljava_lang_String_Handler ()
	{
		if (cb_unquote_Ljava_lang_String_ == null)
			cb_unquote_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Unquote_Ljava_lang_String_);
		return cb_unquote_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-managed path for `unquote`, matching the other three handlers.
	/// </summary>
	static IntPtr n_Unquote_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
	{
		global::Org.Ini4j.Spi.EscapeTool __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.EscapeTool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		string? value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer)!;
		IntPtr __ret = JNIEnv.NewString (__this.Unquote (value!));
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='EscapeTool']/method[@name='unquote' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[global::Android.Runtime.Register ("unquote", "(Ljava/lang/String;)Ljava/lang/String;", "GetUnquote_Ljava_lang_String_Handler")]
	public virtual unsafe string? Unquote (string? value)
	{
		const string __id = "unquote.(Ljava/lang/String;)Ljava/lang/String;";
		// Released in `finally` so an exception from Java does not leave the local reference
		// behind.
		IntPtr native_value = JNIEnv.NewString (value);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_value);
			// Invokes Java `unquote`; the result is copied and its reference freed on the next
			// line.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_value);
		}
	}

}
