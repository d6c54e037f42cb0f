/*
 * Exposes a Java INI formatter object to .NET as a peer object, and forwards each managed call
 * over JNI to the matching Java method. Java methods are found by the name-and-signature strings
 * held in each __id constant and invoked through the shared _members table on this peer's handle.
 * Calls in the other direction arrive through the static n_ methods. A Java-side call reaches a
 * managed subclass override through these n_ methods, using the delegates that the Get...Handler
 * connectors named in the Register attributes hand out. Strings are passed as short-lived Java
 * local references, and object arguments are kept alive until each call returns.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Org.Ini4j;
using System;
using System.ComponentModel;
using System.Diagnostics;
namespace Org.Ini4j.Spi
{
	/// <summary>
	/// DoNotGenerateAcw=true binds this type to the existing Java class instead of creating a Java
	/// callable wrapper for it; a managed subclass still gets its own Java class extending this
	/// one.
	/// </summary>
	[global::Android.Runtime.Register ("org/ini4j/spi/IniFormatter", DoNotGenerateAcw=true)]
	public class IniFormatter : global::Java.Lang.Object, global::Org.Ini4j.Spi.IIniHandler {

		/// <summary>
		/// Shared by every instance: holds the Java class reference and caches the method IDs
		/// resolved from the __id strings, so each Java method is looked up once, not on every
		/// call.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/ini4j/spi/IniFormatter", typeof (IniFormatter));

		/// <summary>
		/// Raw handle of the bound Java class, the same value ThresholdClass returns, for other
		/// binding code in this assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Tells the runtime which Java class this binding level corresponds to.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type matching ThresholdClass; a subclass instance reports the same value.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer decides whether this peer takes over
		/// the given reference or makes its own. GetObject uses this constructor when it must build
		/// a managed peer for a Java reference.
		/// </summary>
		protected IniFormatter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe IniFormatter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// When Java itself constructs an instance of a managed subclass, the peer arrives with
			// its handle already set; returning here prevents a second Java object from being
			// created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passing the runtime type means a managed subclass gets an instance of its own Java
			// class, not of the base Java class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// TransferLocalRef hands the local reference to this peer, which replaces it with a
			// global reference that outlives the current JNI frame.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor only after the handle is attached, so
			// callbacks made during construction can find this peer.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Built once, on first request, and held in a static so the delegate that Java calls
		/// through is never collected.
		/// </summary>
		static Delegate? cb_getConfig;
		/// <summary>
		/// Named as the connector in the Register attribute on the Config getter; the runtime asks
		/// for it when registering native methods for a managed subclass.
		/// </summary>
		static Delegate GetGetConfigHandler ()
		{
			if (cb_getConfig == null)
				cb_getConfig = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConfig);
			return cb_getConfig;
		}

		static IntPtr n_GetConfig (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the JNI caller still owns native__this; this only looks up or
			// creates the managed peer.
			global::Org.Ini4j.Spi.IniFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed result into a new local reference, which Java receives as the
			// method's return value.
			return JNIEnv.ToLocalJniHandle (__this.Config);
		}

		static Delegate? cb_setConfig_Lorg_ini4j_Config_;
		static Delegate GetSetConfig_Lorg_ini4j_Config_Handler ()
		{
			if (cb_setConfig_Lorg_ini4j_Config_ == null)
				cb_setConfig_Lorg_ini4j_Config_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetConfig_Lorg_ini4j_Config_);
			return cb_setConfig_Lorg_ini4j_Config_;
		}

		static void n_SetConfig_Lorg_ini4j_Config_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Org.Ini4j.Spi.IniFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetObject yields null for a null Java reference, so a Java-side setConfig(null)
			// reaches the setter as null.
			global::Org.Ini4j.Config? value = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Config> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Config = value;
		}

		protected virtual unsafe global::Org.Ini4j.Config Config {
			[Register ("getConfig", "()Lorg/ini4j/Config;", "GetGetConfigHandler")]
			get {
				const string __id = "getConfig.()Lorg/ini4j/Config;";
				// TransferLocalRef lets the wrapper own and release the returned local reference;
				// the ! only silences nullability analysis, so a Java null still comes back as
				// null.
				return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Config> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			[Register ("setConfig", "(Lorg/ini4j/Config;)V", "GetSetConfig_Lorg_ini4j_Config_Handler")]
			set {
				const string __id = "setConfig.(Lorg/ini4j/Config;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is sent as a zero handle, which Java sees as null.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps value reachable until the JNI call returns; otherwise its peer could
					// be collected and its handle released while Java is still using the argument.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		static Delegate? cb_getOutput;
		static Delegate GetGetOutputHandler ()
		{
			if (cb_getOutput == null)
				cb_getOutput = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOutput);
			return cb_getOutput;
		}

		static IntPtr n_GetOutput (IntPtr jnienv, IntPtr native__this)
		{
			// Same path as n_GetConfig, returning the PrintWriter as a fresh local reference.
			global::Org.Ini4j.Spi.IniFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Output);
		}

		static Delegate? cb_setOutput_Ljava_io_PrintWriter_;
		static Delegate GetSetOutput_Ljava_io_PrintWriter_Handler ()
		{
			if (cb_setOutput_Ljava_io_PrintWriter_ == null)
				cb_setOutput_Ljava_io_PrintWriter_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOutput_Ljava_io_PrintWriter_);
			return cb_setOutput_Ljava_io_PrintWriter_;
		}

		static void n_SetOutput_Ljava_io_PrintWriter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Org.Ini4j.Spi.IniFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java writer becomes a null value here.
			global::Java.IO.PrintWriter? value = global::Java.Lang.Object.GetObject<global::Java.IO.PrintWriter> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Output = value;
		}

		/// <summary>
		/// Marshaled exactly like Config: a virtual Java call for the getter, and a one-argument
		/// call with KeepAlive for the setter.
		/// </summary>
		protected virtual unsafe global::Java.IO.PrintWriter Output {
			[Register ("getOutput", "()Ljava/io/PrintWriter;", "GetGetOutputHandler")]
			get {
				const string __id = "getOutput.()Ljava/io/PrintWriter;";
				return global::Java.Lang.Object.GetObject<global::Java.IO.PrintWriter> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			[Register ("setOutput", "(Ljava/io/PrintWriter;)V", "GetSetOutput_Ljava_io_PrintWriter_Handler")]
			set {
				const string __id = "setOutput.(Ljava/io/PrintWriter;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Holds the writer's peer alive for the duration of the Java call.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		static Delegate? cb_endIni;
		static Delegate GetEndIniHandler ()
		{
			if (cb_endIni == null)
				cb_endIni = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_EndIni);
			return cb_endIni;
		}

		static void n_EndIni (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Ini4j.Spi.IniFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches virtually, so a managed override of EndIni runs when Java calls endIni on
			// a subclass instance.
			__this.EndIni ();
		}

		[Register ("endIni", "()V", "GetEndIniHandler")]
		public virtual unsafe void EndIni ()
		{
			const string __id = "endIni.()V";
			// The call is virtual when this is exactly IniFormatter and non-virtual for a managed
			// subclass, so base.EndIni() inside an override reaches the Java code instead of
			// looping back through n_EndIni.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate? cb_endSection;
		static Delegate GetEndSectionHandler ()
		{
			if (cb_endSection == null)
				cb_endSection = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_EndSection);
			return cb_endSection;
		}

		static void n_EndSection (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Ini4j.Spi.IniFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards Java's endSection to the possibly overridden managed method.
			__this.EndSection ();
		}

		[Register ("endSection", "()V", "GetEndSectionHandler")]
		public virtual unsafe void EndSection ()
		{
			const string __id = "endSection.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate? cb_handleComment_Ljava_lang_String_;
		static Delegate GetHandleComment_Ljava_lang_String_Handler ()
		{
			if (cb_handleComment_Ljava_lang_String_ == null)
				cb_handleComment_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_HandleComment_Ljava_lang_String_);
			return cb_handleComment_Ljava_lang_String_;
		}

		static void n_HandleComment_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_x0)
		{
			global::Org.Ini4j.Spi.IniFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed string; DoNotTransfer leaves the reference
			// with the caller.
			string? x0 = JNIEnv.GetString (native_x0, JniHandleOwnership.DoNotTransfer);
			__this.HandleComment (x0);
		}

		[Register ("handleComment", "(Ljava/lang/String;)V", "GetHandleComment_Ljava_lang_String_Handler")]
		public virtual unsafe void HandleComment (string? x0)
		{
			const string __id = "handleComment.(Ljava/lang/String;)V";
			// Creates a Java string as a local reference that lives only for this call.
			IntPtr native_x0 = JNIEnv.NewString (x0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_x0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Freed in finally, so the local reference is released even when the Java method
				// throws; local reference slots per JNI frame are limited.
				JNIEnv.DeleteLocalRef (native_x0);
			}
		}

		static Delegate? cb_handleOption_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetHandleOption_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_handleOption_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_handleOption_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_HandleOption_Ljava_lang_String_Ljava_lang_String_);
			return cb_handleOption_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_HandleOption_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_x0, IntPtr native_x1)
		{
			global::Org.Ini4j.Spi.IniFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both string arguments are copied to managed strings in parameter order before the
			// managed method runs.
			string? x0 = JNIEnv.GetString (native_x0, JniHandleOwnership.DoNotTransfer);
			string? x1 = JNIEnv.GetString (native_x1, JniHandleOwnership.DoNotTransfer);
			__this.HandleOption (x0, x1);
		}

		[Register ("handleOption", "(Ljava/lang/String;Ljava/lang/String;)V", "GetHandleOption_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void HandleOption (string? x0, string? x1)
		{
			const string __id = "handleOption.(Ljava/lang/String;Ljava/lang/String;)V";
			IntPtr native_x0 = JNIEnv.NewString (x0);
			// Each argument gets its own local reference, both released in the finally block
			// below.
			IntPtr native_x1 = JNIEnv.NewString (x1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_x0);
				__args [1] = new JniArgumentValue (native_x1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_x0);
				JNIEnv.DeleteLocalRef (native_x1);
			}
		}

		[Register ("newInstance", "(Ljava/io/Writer;Lorg/ini4j/Config;)Lorg/ini4j/spi/IniFormatter;", "")]
		public static unsafe global::Org.Ini4j.Spi.IniFormatter NewInstance (global::Java.IO.Writer @out, global::Org.Ini4j.Config config)
		{
			const string __id = "newInstance.(Ljava/io/Writer;Lorg/ini4j/Config;)Lorg/ini4j/spi/IniFormatter;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((@out == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @out).Handle);
				__args [1] = new JniArgumentValue ((config == null) ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniFormatter> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Both arguments stay alive until the static call completes, since only their raw
				// handles were passed.
				global::System.GC.KeepAlive (@out);
				global::System.GC.KeepAlive (config);
			}
		}

		static Delegate? cb_startIni;
		static Delegate GetStartIniHandler ()
		{
			if (cb_startIni == null)
				cb_startIni = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartIni);
			return cb_startIni;
		}

		static void n_StartIni (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Ini4j.Spi.IniFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java's startIni call lands here and reaches the managed, possibly overridden,
			// StartIni.
			__this.StartIni ();
		}

		[Register ("startIni", "()V", "GetStartIniHandler")]
		public virtual unsafe void StartIni ()
		{
			const string __id = "startIni.()V";
			// No arguments, so null is passed in place of an argument buffer.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate? cb_startSection_Ljava_lang_String_;
		static Delegate GetStartSection_Ljava_lang_String_Handler ()
		{
			if (cb_startSection_Ljava_lang_String_ == null)
				cb_startSection_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StartSection_Ljava_lang_String_);
			return cb_startSection_Ljava_lang_String_;
		}

		static void n_StartSection_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sectionName)
		{
			global::Org.Ini4j.Spi.IniFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java section name becomes a null managed string.
			string? sectionName = JNIEnv.GetString (native_sectionName, JniHandleOwnership.DoNotTransfer);
			__this.StartSection (sectionName);
		}

		[Register ("startSection", "(Ljava/lang/String;)V", "GetStartSection_Ljava_lang_String_Handler")]
		public virtual unsafe void StartSection (string? sectionName)
		{
			const string __id = "startSection.(Ljava/lang/String;)V";
			// The section name is converted to a Java local reference, and the finally block below
			// releases it.
			IntPtr native_sectionName = JNIEnv.NewString (sectionName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_sectionName);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_sectionName);
			}
		}
	}
}
