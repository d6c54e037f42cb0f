/*
 * Lets .NET code use the Java ini4j options parser and its OptionsHandler callback contract
 * through JNI. IOptionsHandlerInvoker wraps a Java object that implements
 * org.ini4j.spi.OptionsHandler, so calls such as StartOptions, HandleOption, HandleComment and
 * EndOptions become JNI calls on that object through method IDs cached per instance. OptionsParser
 * wraps the Java parser: Parse passes an input (a stream, a reader or a URL) and a handler to the
 * Java parse method. Each virtual parser member, and each invoker method, has a static n_ callback
 * that Java can call. These callbacks turn JNI handles back into managed objects and strings, so
 * Java can reach overrides in managed code.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;

namespace Org.Ini4j.Spi;

/// <summary>
/// Managed proxy for a Java object known only as an OptionsHandler; DoNotGenerateAcw means no Java
/// wrapper class is produced for it, since the Java object already exists.
/// </summary>
[global::Android.Runtime.Register("org/ini4j/spi/OptionsHandler", DoNotGenerateAcw=true)]
internal class IOptionsHandlerInvoker : global::Java.Lang.Object, global::Org.Ini4j.Spi.IOptionsHandler {
	/// <summary>
	/// Shared JNI metadata for the Java type; its JniPeerType supplies the static class handle used
	/// by Validate.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("org/ini4j/spi/OptionsHandler", typeof (IOptionsHandlerInvoker));

	/// <summary>
	/// Global reference to the runtime class of the wrapped object, which may be a subclass of
	/// OptionsHandler; every method ID in this invoker is looked up against it.
	/// </summary>
	IntPtr class_ref;

	static IntPtr java_class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// Returns the per-instance runtime class rather than the static interface class, so the base
	/// type resolves members against the concrete Java class.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	/// <summary>
	/// Returns the existing managed peer for the handle, or creates one; transfer decides whether
	/// the wrapper takes over the JNI reference.
	/// </summary>
	public static new global::Org.Ini4j.Spi.IOptionsHandler? GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IOptionsHandler> (handle, transfer);
	}

	/// <summary>
	/// Runs before the base constructor, so an invoker is never built around an object of the wrong
	/// Java type.
	/// </summary>
	static IntPtr Validate (IntPtr handle)
	{
		// The exception message names the actual Java class of the handle, for example a plain
		// java.lang.Object would be reported by its class name.
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'org.ini4j.spi.OptionsHandler'.");
		return handle;
	}

	/// <summary>
	/// Frees the global class reference before base disposal; zeroing it afterwards means a second
	/// Dispose call skips the delete.
	/// </summary>
	protected override void Dispose (bool disposing)
	{
		if (this.class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (this.class_ref);
		this.class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}

	/// <summary>
	/// Validate runs first inside the base-constructor argument, then the class of the now-wrapped
	/// object is captured.
	/// </summary>
	public IOptionsHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// GetObjectClass returns a local reference, which is only valid until the current native
		// frame returns.
		IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
		// Promoted to a global reference so class_ref stays usable across later calls on any
		// thread.
		this.class_ref = JNIEnv.NewGlobalRef (local_ref);
		// The local reference is no longer needed once the global one exists, and leaving it would
		// use up a slot in the local reference table.
		JNIEnv.DeleteLocalRef (local_ref);
	}

	/// <summary>
	/// Cached delegate so the JNI marshalling wrapper is built at most once for the whole process.
	/// </summary>
	static Delegate? cb_endOptions;
#pragma warning disable 0169
	/// <summary>
	/// Builds the delegate lazily on the first request and returns the same instance afterwards.
	/// </summary>
	static Delegate GetEndOptionsHandler ()
	{
		if (cb_endOptions == null)
			cb_endOptions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EndOptions);
		return cb_endOptions;
	}

	/// <summary>
	/// Entry point for calls from Java; _JniMarshal_PP_V means it takes only the JNI environment
	/// and this, and returns nothing.
	/// </summary>
	static void n_EndOptions (IntPtr jnienv, IntPtr native__this)
	{
		// DoNotTransfer because Java still owns the reference to this; the wrapper must not delete
		// it.
		global::Org.Ini4j.Spi.IOptionsHandler __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IOptionsHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.EndOptions ();
	}
#pragma warning restore 0169

	/// <summary>
	/// Method ID cache per invoker instance; zero means not yet looked up.
	/// </summary>
	IntPtr id_endOptions;
	public unsafe void EndOptions ()
	{
		// The ()V descriptor names a Java method with no arguments and a void return; the lookup
		// happens only on the first call.
		if (id_endOptions == IntPtr.Zero)
			id_endOptions = JNIEnv.GetMethodID (class_ref, "endOptions", "()V");
		JNIEnv.CallVoidMethod (Handle, id_endOptions);
	}

	static Delegate? cb_handleComment_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetHandleComment_Ljava_lang_String_Handler ()
	{
		if (cb_handleComment_Ljava_lang_String_ == null)
			cb_handleComment_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_HandleComment_Ljava_lang_String_);
		return cb_handleComment_Ljava_lang_String_;
	}

	static void n_HandleComment_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		global::Org.Ini4j.Spi.IOptionsHandler __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IOptionsHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
		__this.HandleComment (p0);
	}
#pragma warning restore 0169

	IntPtr id_handleComment_Ljava_lang_String_;
	/// <summary>
	/// Marshals the string to a Java string, calls the Java method with it as the single argument,
	/// then drops the temporary reference.
	/// </summary>
	public unsafe void HandleComment (string? p0)
	{
		if (id_handleComment_Ljava_lang_String_ == IntPtr.Zero)
			id_handleComment_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "handleComment", "(Ljava/lang/String;)V");
		// Creates a local reference to a new Java string holding p0's text.
		IntPtr native_p0 = JNIEnv.NewString (p0);
		// Argument array lives on the stack for this call only, with one slot per Java parameter.
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (native_p0);
		JNIEnv.CallVoidMethod  (Handle, id_handleComment_Ljava_lang_String_, __args);
		// Deletes the temporary string reference once the Java call has returned, so repeated
		// calls in a loop do not fill the local reference table.
		JNIEnv.DeleteLocalRef (native_p0);
	}

	static Delegate? cb_handleOption_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetHandleOption_Ljava_lang_String_Ljava_lang_String_Handler ()
	{
		if (cb_handleOption_Ljava_lang_String_Ljava_lang_String_ == null)
			cb_handleOption_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_HandleOption_Ljava_lang_String_Ljava_lang_String_);
		return cb_handleOption_Ljava_lang_String_Ljava_lang_String_;
	}

	static void n_HandleOption_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		global::Org.Ini4j.Spi.IOptionsHandler __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IOptionsHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
		string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
		__this.HandleOption (p0, p1);
	}
#pragma warning restore 0169

	IntPtr id_handleOption_Ljava_lang_String_Ljava_lang_String_;
	/// <summary>
	/// Same pattern as HandleComment with two string arguments, passed in order as the two
	/// java.lang.String parameters of handleOption.
	/// </summary>
	public unsafe void HandleOption (string? p0, string? p1)
	{
		if (id_handleOption_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
			id_handleOption_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "handleOption", "(Ljava/lang/String;Ljava/lang/String;)V");
		IntPtr native_p0 = JNIEnv.NewString (p0);
		IntPtr native_p1 = JNIEnv.NewString (p1);
		JValue* __args = stackalloc JValue [2];
		__args [0] = new JValue (native_p0);
		__args [1] = new JValue (native_p1);
		JNIEnv.CallVoidMethod  (Handle, id_handleOption_Ljava_lang_String_Ljava_lang_String_, __args);
		// Both local string references are released after the call, in the order they were
		// created.
		JNIEnv.DeleteLocalRef (native_p0);
		JNIEnv.DeleteLocalRef (native_p1);
	}

	static Delegate? cb_startOptions;
#pragma warning disable 0169
	static Delegate GetStartOptionsHandler ()
	{
		if (cb_startOptions == null)
			cb_startOptions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartOptions);
		return cb_startOptions;
	}

	static void n_StartOptions (IntPtr jnienv, IntPtr native__this)
	{
		global::Org.Ini4j.Spi.IOptionsHandler __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IOptionsHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.StartOptions ();
	}
#pragma warning restore 0169

	IntPtr id_startOptions;
	/// <summary>
	/// Looked up lazily like EndOptions, against the concrete class held in class_ref.
	/// </summary>
	public unsafe void StartOptions ()
	{
		if (id_startOptions == IntPtr.Zero)
			id_startOptions = JNIEnv.GetMethodID (class_ref, "startOptions", "()V");
		JNIEnv.CallVoidMethod (Handle, id_startOptions);
	}

	/// <summary>
	/// The trailing 1 keeps this cache apart from cb_handleComment_Ljava_lang_String_, although
	/// both wrap a Java method with the same name and descriptor.
	/// </summary>
	static Delegate? cb_handleComment_Ljava_lang_String_1;
#pragma warning disable 0169
	static Delegate GetHandlerBaseHandleComment_Ljava_lang_String_Handler ()
	{
		if (cb_handleComment_Ljava_lang_String_1 == null)
			cb_handleComment_Ljava_lang_String_1 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_HandlerBaseHandleComment_Ljava_lang_String_);
		return cb_handleComment_Ljava_lang_String_1;
	}

	static void n_HandlerBaseHandleComment_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		global::Org.Ini4j.Spi.IOptionsHandler __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IOptionsHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
		__this.HandlerBaseHandleComment (p0);
	}
#pragma warning restore 0169

	IntPtr id_handleComment_Ljava_lang_String_1;
	/// <summary>
	/// Resolves the same Java method, handleComment with descriptor (Ljava/lang/String;)V, as
	/// HandleComment, but caches its ID in a separate field.
	/// </summary>
	public unsafe void HandlerBaseHandleComment (string? p0)
	{
		if (id_handleComment_Ljava_lang_String_1 == IntPtr.Zero)
			id_handleComment_Ljava_lang_String_1 = JNIEnv.GetMethodID (class_ref, "handleComment", "(Ljava/lang/String;)V");
		IntPtr native_p0 = JNIEnv.NewString (p0);
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (native_p0);
		JNIEnv.CallVoidMethod  (Handle, id_handleComment_Ljava_lang_String_1, __args);
		JNIEnv.DeleteLocalRef (native_p0);
	}

	static Delegate? cb_handleOption_Ljava_lang_String_Ljava_lang_String_1;
#pragma warning disable 0169
	static Delegate GetHandlerBaseHandleOption_Ljava_lang_String_Ljava_lang_String_Handler ()
	{
		if (cb_handleOption_Ljava_lang_String_Ljava_lang_String_1 == null)
			cb_handleOption_Ljava_lang_String_Ljava_lang_String_1 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_HandlerBaseHandleOption_Ljava_lang_String_Ljava_lang_String_);
		return cb_handleOption_Ljava_lang_String_Ljava_lang_String_1;
	}

	static void n_HandlerBaseHandleOption_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		global::Org.Ini4j.Spi.IOptionsHandler __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IOptionsHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
		string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
		__this.HandlerBaseHandleOption (p0, p1);
	}
#pragma warning restore 0169

	IntPtr id_handleOption_Ljava_lang_String_Ljava_lang_String_1;
	/// <summary>
	/// Resolves handleOption with the same descriptor as HandleOption and marshals both strings the
	/// same way, keeping its method ID in its own field.
	/// </summary>
	public unsafe void HandlerBaseHandleOption (string? p0, string? p1)
	{
		if (id_handleOption_Ljava_lang_String_Ljava_lang_String_1 == IntPtr.Zero)
			id_handleOption_Ljava_lang_String_Ljava_lang_String_1 = JNIEnv.GetMethodID (class_ref, "handleOption", "(Ljava/lang/String;Ljava/lang/String;)V");
		IntPtr native_p0 = JNIEnv.NewString (p0);
		IntPtr native_p1 = JNIEnv.NewString (p1);
		JValue* __args = stackalloc JValue [2];
		__args [0] = new JValue (native_p0);
		__args [1] = new JValue (native_p1);
		JNIEnv.CallVoidMethod  (Handle, id_handleOption_Ljava_lang_String_Ljava_lang_String_1, __args);
		JNIEnv.DeleteLocalRef (native_p0);
		JNIEnv.DeleteLocalRef (native_p1);
	}

}
/// <summary>
/// Managed peer for the Java class org.ini4j.spi.OptionsParser; managed subclasses can override the
/// virtual members, and Java reaches those overrides through the n_ callbacks.
/// </summary>
[global::Android.Runtime.Register ("org/ini4j/spi/OptionsParser", DoNotGenerateAcw=true)]
public class OptionsParser : global::Java.Lang.Object {

	/// <summary>
	/// All instance and static calls below go through this object, keyed by a "name.descriptor"
	/// string.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("org/ini4j/spi/OptionsParser", typeof (OptionsParser));

	/// <summary>
	/// Static handle of the Java OptionsParser class, shared by all instances.
	/// </summary>
	internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// Unlike the invoker, this uses the static class handle, because OptionsParser is bound to one
	/// known Java class.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Used when wrapping an existing Java object; transfer controls who releases the reference.
	/// </summary>
	protected OptionsParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	/// <summary>
	/// Starts with no handle; the Java object is created below unless a handle has already been set
	/// during base construction.
	/// </summary>
	[Register (".ctor", "()V", "")]
	public unsafe OptionsParser () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A non-zero handle here means the Java object already exists, so creating a second one
		// must be skipped.
		if (Handle != IntPtr.Zero)
			return;

		// Passing GetType() lets a managed subclass be created as the matching Java type rather
		// than as plain OptionsParser.
		JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
		// The wrapper takes ownership of the local reference returned by StartCreateInstance.
		SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
		// Runs the Java no-argument constructor on the object now bound to this.
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	/// <summary>
	/// Lazily built delegate that Java calls when it invokes getConfig on a managed subclass.
	/// </summary>
	static Delegate? cb_getConfig;
#pragma warning disable 0169
	static Delegate GetGetConfigHandler ()
	{
		if (cb_getConfig == null)
			cb_getConfig = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetConfig);
		return cb_getConfig;
	}

	/// <summary>
	/// Reads the managed Config property and returns it to Java as a new local reference, which the
	/// JNI caller then owns.
	/// </summary>
	static IntPtr n_GetConfig (IntPtr jnienv, IntPtr native__this)
	{
		global::Org.Ini4j.Spi.OptionsParser __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.ToLocalJniHandle (__this.Config);
	}
#pragma warning restore 0169

	static Delegate? cb_setConfig_Lorg_ini4j_Config_;
#pragma warning disable 0169
	static Delegate GetSetConfig_Lorg_ini4j_Config_Handler ()
	{
		if (cb_setConfig_Lorg_ini4j_Config_ == null)
			cb_setConfig_Lorg_ini4j_Config_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetConfig_Lorg_ini4j_Config_);
		return cb_setConfig_Lorg_ini4j_Config_;
	}

	/// <summary>
	/// Wraps the incoming Java Config handle, or reuses its existing peer, and assigns it through
	/// the virtual setter so overrides run.
	/// </summary>
	static void n_SetConfig_Lorg_ini4j_Config_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
	{
		global::Org.Ini4j.Spi.OptionsParser __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Org.Ini4j.Config? value = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Config> (native_value, JniHandleOwnership.DoNotTransfer)!;
		__this.Config = value;
	}
#pragma warning restore 0169

	/// <summary>
	/// Protected virtual so managed subclasses can override it; the Register attributes connect
	/// each accessor to its Java method and callback.
	/// </summary>
	protected virtual unsafe global::Org.Ini4j.Config? Config {
		[Register ("getConfig", "()Lorg/ini4j/Config;", "GetGetConfigHandler")] get {
			const string __id = "getConfig.()Lorg/ini4j/Config;";
		
			// Virtual dispatch in Java, so an override in a Java subclass is honoured.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The result is a local reference; TransferLocalRef lets the wrapper take it over, and
			// a null Java result gives null.
			return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Config> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
		// Passes the Config handle to Java setConfig, with null sent as a zero handle.
		[Register ("setConfig", "(Lorg/ini4j/Config;)V", "GetSetConfig_Lorg_ini4j_Config_Handler")] set {
			const string __id = "setConfig.(Lorg/ini4j/Config;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps value reachable until the Java call has returned, so its handle cannot be
				// released by a finalizer mid-call.
				GC.KeepAlive (value);
			}
		}
	}

	/// <summary>
	/// Calls the static Java factory with no arguments and wraps the returned object, taking over
	/// its local reference.
	/// </summary>
	[Register ("newInstance", "()Lorg/ini4j/spi/OptionsParser;", "")]
	public static unsafe global::Org.Ini4j.Spi.OptionsParser? NewInstance ()
	{
		const string __id = "newInstance.()Lorg/ini4j/spi/OptionsParser;";
	
		var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
		return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsParser> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	/// <summary>
	/// Static factory taking a Config; a null config is passed to Java as a zero handle.
	/// </summary>
	[Register ("newInstance", "(Lorg/ini4j/Config;)Lorg/ini4j/spi/OptionsParser;", "")]
	public static unsafe global::Org.Ini4j.Spi.OptionsParser? NewInstance (global::Org.Ini4j.Config? config)
	{
		const string __id = "newInstance.(Lorg/ini4j/Config;)Lorg/ini4j/spi/OptionsParser;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((config == null) ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsParser> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps config alive until after the Java call, since only its raw handle went into
			// the argument array.
			GC.KeepAlive (config);
		}
	}

	static Delegate? cb_parse_Ljava_io_InputStream_Lorg_ini4j_spi_OptionsHandler_;
#pragma warning disable 0169
	static Delegate GetParse_Ljava_io_InputStream_Lorg_ini4j_spi_OptionsHandler_Handler ()
	{
		if (cb_parse_Ljava_io_InputStream_Lorg_ini4j_spi_OptionsHandler_ == null)
			cb_parse_Ljava_io_InputStream_Lorg_ini4j_spi_OptionsHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Parse_Ljava_io_InputStream_Lorg_ini4j_spi_OptionsHandler_);
		return cb_parse_Ljava_io_InputStream_Lorg_ini4j_spi_OptionsHandler_;
	}

	/// <summary>
	/// Called from Java with a Java InputStream and handler; both are turned into managed objects
	/// before the virtual Parse is called.
	/// </summary>
	static void n_Parse_Ljava_io_InputStream_Lorg_ini4j_spi_OptionsHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_input, IntPtr native_handler)
	{
		global::Org.Ini4j.Spi.OptionsParser __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Presents the Java InputStream as a .NET Stream so the managed overload can accept it.
		global::System.IO.Stream? input = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_input, JniHandleOwnership.DoNotTransfer)!;
		global::Org.Ini4j.Spi.IOptionsHandler? handler = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IOptionsHandler> (native_handler, JniHandleOwnership.DoNotTransfer)!;
		__this.Parse (input, handler);
	}
#pragma warning restore 0169

	/// <summary>
	/// Overload for a .NET Stream, which is adapted to a Java InputStream for the duration of the
	/// call.
	/// </summary>
	[Register ("parse", "(Ljava/io/InputStream;Lorg/ini4j/spi/OptionsHandler;)V", "GetParse_Ljava_io_InputStream_Lorg_ini4j_spi_OptionsHandler_Handler")]
	public virtual unsafe void Parse (global::System.IO.Stream? input, global::Org.Ini4j.Spi.IOptionsHandler? handler)
	{
		const string __id = "parse.(Ljava/io/InputStream;Lorg/ini4j/spi/OptionsHandler;)V";
		// Creates a Java InputStream local reference that reads from input; it is deleted in the
		// finally block.
		IntPtr native_input = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (input);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_input);
			__args [1] = new JniArgumentValue ((handler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Both managed arguments are kept reachable until the Java call completes.
			global::System.GC.KeepAlive (input);
			global::System.GC.KeepAlive (handler);
			// Released in finally so the adapter reference is freed even if the Java parse throws.
			JNIEnv.DeleteLocalRef (native_input);
		}
	}

	static Delegate? cb_parse_Ljava_io_Reader_Lorg_ini4j_spi_OptionsHandler_;
#pragma warning disable 0169
	static Delegate GetParse_Ljava_io_Reader_Lorg_ini4j_spi_OptionsHandler_Handler ()
	{
		if (cb_parse_Ljava_io_Reader_Lorg_ini4j_spi_OptionsHandler_ == null)
			cb_parse_Ljava_io_Reader_Lorg_ini4j_spi_OptionsHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Parse_Ljava_io_Reader_Lorg_ini4j_spi_OptionsHandler_);
		return cb_parse_Ljava_io_Reader_Lorg_ini4j_spi_OptionsHandler_;
	}

	/// <summary>
	/// Java Reader arguments already have managed peers, so they are wrapped directly with no
	/// adapter.
	/// </summary>
	static void n_Parse_Ljava_io_Reader_Lorg_ini4j_spi_OptionsHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_input, IntPtr native_handler)
	{
		global::Org.Ini4j.Spi.OptionsParser __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Java.IO.Reader? input = global::Java.Lang.Object.GetObject<global::Java.IO.Reader> (native_input, JniHandleOwnership.DoNotTransfer)!;
		global::Org.Ini4j.Spi.IOptionsHandler? handler = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IOptionsHandler> (native_handler, JniHandleOwnership.DoNotTransfer)!;
		__this.Parse (input, handler);
	}
#pragma warning restore 0169

	/// <summary>
	/// Reader overload: handles of both arguments go straight to Java, with null becoming a zero
	/// handle.
	/// </summary>
	[Register ("parse", "(Ljava/io/Reader;Lorg/ini4j/spi/OptionsHandler;)V", "GetParse_Ljava_io_Reader_Lorg_ini4j_spi_OptionsHandler_Handler")]
	public virtual unsafe void Parse (global::Java.IO.Reader? input, global::Org.Ini4j.Spi.IOptionsHandler? handler)
	{
		const string __id = "parse.(Ljava/io/Reader;Lorg/ini4j/spi/OptionsHandler;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((input == null) ? IntPtr.Zero : ((global::Java.Lang.Object) input).Handle);
			__args [1] = new JniArgumentValue ((handler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (input);
			global::System.GC.KeepAlive (handler);
		}
	}

	static Delegate? cb_parse_Ljava_net_URL_Lorg_ini4j_spi_OptionsHandler_;
#pragma warning disable 0169
	static Delegate GetParse_Ljava_net_URL_Lorg_ini4j_spi_OptionsHandler_Handler ()
	{
		if (cb_parse_Ljava_net_URL_Lorg_ini4j_spi_OptionsHandler_ == null)
			cb_parse_Ljava_net_URL_Lorg_ini4j_spi_OptionsHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Parse_Ljava_net_URL_Lorg_ini4j_spi_OptionsHandler_);
		return cb_parse_Ljava_net_URL_Lorg_ini4j_spi_OptionsHandler_;
	}

	static void n_Parse_Ljava_net_URL_Lorg_ini4j_spi_OptionsHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_input, IntPtr native_handler)
	{
		global::Org.Ini4j.Spi.OptionsParser __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Java.Net.URL? input = global::Java.Lang.Object.GetObject<global::Java.Net.URL> (native_input, JniHandleOwnership.DoNotTransfer)!;
		global::Org.Ini4j.Spi.IOptionsHandler? handler = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IOptionsHandler> (native_handler, JniHandleOwnership.DoNotTransfer)!;
		__this.Parse (input, handler);
	}
#pragma warning restore 0169

	/// <summary>
	/// URL overload: same marshalling as the Reader overload, passing the URL object's handle.
	/// </summary>
	[Register ("parse", "(Ljava/net/URL;Lorg/ini4j/spi/OptionsHandler;)V", "GetParse_Ljava_net_URL_Lorg_ini4j_spi_OptionsHandler_Handler")]
	public virtual unsafe void Parse (global::Java.Net.URL? input, global::Org.Ini4j.Spi.IOptionsHandler? handler)
	{
		const string __id = "parse.(Ljava/net/URL;Lorg/ini4j/spi/OptionsHandler;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((input == null) ? IntPtr.Zero : ((global::Java.Lang.Object) input).Handle);
			__args [1] = new JniArgumentValue ((handler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (input);
			global::System.GC.KeepAlive (handler);
		}
	}

	static Delegate? cb_parseError_Ljava_lang_String_I;
#pragma warning disable 0169
	static Delegate GetParseError_Ljava_lang_String_IHandler ()
	{
		if (cb_parseError_Ljava_lang_String_I == null)
			cb_parseError_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_ParseError_Ljava_lang_String_I);
		return cb_parseError_Ljava_lang_String_I;
	}

	/// <summary>
	/// lineNumber arrives as a plain int, and only the line text needs converting from a JNI string
	/// handle.
	/// </summary>
	static void n_ParseError_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_line, int lineNumber)
	{
		global::Org.Ini4j.Spi.OptionsParser __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		string? line = JNIEnv.GetString (native_line, JniHandleOwnership.DoNotTransfer)!;
		__this.ParseError (line, lineNumber);
	}
#pragma warning restore 0169

	/// <summary>
	/// Protected hook taking the text of a line and its number; managed subclasses can override it,
	/// and the base call goes to the Java method.
	/// </summary>
	[Register ("parseError", "(Ljava/lang/String;I)V", "GetParseError_Ljava_lang_String_IHandler")]
	protected virtual unsafe void ParseError (string? line, int lineNumber)
	{
		const string __id = "parseError.(Ljava/lang/String;I)V";

		// Local reference to the line text, freed in finally even if the Java method throws.
		IntPtr native_line = JNIEnv.NewString (line);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_line);
			// The int is passed by value, so it needs no reference cleanup.
			__args [1] = new JniArgumentValue (lineNumber);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_line);
		}
	}

}
