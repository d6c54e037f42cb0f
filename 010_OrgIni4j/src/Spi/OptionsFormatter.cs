/*
 * Exposes the Java class org.ini4j.spi.OptionsFormatter to .NET so managed code can create one,
 * set its Config and PrintWriter output, and feed it start, comment, option and end events. Each
 * managed member forwards to the Java method of the same signature through the shared _members
 * table. Each static n_ method runs the other way: Java calls it when the object's Java class is a
 * managed subclass's peer, and it re-enters the matching managed virtual so overrides take effect.
 * The Register attributes link each Java method to the getter that supplies its callback delegate.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Ini4j.Spi {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.ini4j.spi']/class[@name='OptionsFormatter']"
	[global::Android.Runtime.Register ("org/ini4j/spi/OptionsFormatter", DoNotGenerateAcw=true)]
	public class OptionsFormatter : global::Java.Lang.Object, global::Org.Ini4j.Spi.IOptionsHandler {
		/// <summary>
		/// Raw JNI handle of the Java class, read from the peer type held by _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Every JNI method and field lookup for this class goes through this one shared table, so
		/// subclasses reuse the same cached IDs.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the same class handle as class_ref, so it always names OptionsFormatter
			// itself, never a subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reports OptionsFormatter as the managed type bound to the Java class, as distinct
			// from a managed subclass.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. The transfer argument says whether this wrapper takes
		/// over the given JNI reference or leaves it with the caller.
		/// </summary>
		protected OptionsFormatter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the callback delegate after its first creation, so later calls reuse one
		/// instance.
		/// </summary>
		static Delegate? cb_getConfig;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on first call, wrapping n_GetConfig with the
		/// pointer-and-object-to-reference shape.
		/// </summary>
		static Delegate GetGetConfigHandler ()
		{
			if (cb_getConfig == null)
				cb_getConfig = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetConfig);
			return cb_getConfig;
		}

		static IntPtr n_GetConfig (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves ownership of native__this with Java. The ! assumes Java never
			// calls back with a null receiver.
			global::Org.Ini4j.Spi.OptionsFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new local reference, which Java takes over as the method's return value.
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
		/// Runs when Java calls setConfig on a managed subclass's peer. A null native_value becomes
		/// a null value, which is passed on unchanged.
		/// </summary>
		static void n_SetConfig_Lorg_ini4j_Config_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Org.Ini4j.Spi.OptionsFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Org.Ini4j.Config? value = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Config> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Config = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Both accessors call the Java methods virtually, so a Java or managed override of
		/// getConfig or setConfig runs instead of the base code.
		/// </summary>
		protected virtual unsafe global::Org.Ini4j.Config Config {
			[global::Android.Runtime.Register ("getConfig", "()Lorg/ini4j/Config;", "GetGetConfigHandler")]
			get {
				const string __id = "getConfig.()Lorg/ini4j/Config;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef makes the wrapper own the returned local reference and release
				// it. The ! assumes getConfig never returns null.
				return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Config> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			[global::Android.Runtime.Register ("setConfig", "(Lorg/ini4j/Config;)V", "GetSetConfig_Lorg_ini4j_Config_Handler")]
			set {
				const string __id = "setConfig.(Lorg/ini4j/Config;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is sent as IntPtr.Zero, which Java receives as null.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the managed wrapper alive until the Java call returns, so its handle
					// cannot be freed while Java is still using it.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for getOutput callbacks, filled in on first use by GetGetOutputHandler.
		/// </summary>
		static Delegate? cb_getOutput;
#pragma warning disable 0169
		static Delegate GetGetOutputHandler ()
		{
			if (cb_getOutput == null)
				cb_getOutput = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOutput);
			return cb_getOutput;
		}

		static IntPtr n_GetOutput (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Ini4j.Spi.OptionsFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads Output through the managed property, so a managed override supplies the
			// PrintWriter that Java receives.
			return JNIEnv.ToLocalJniHandle (__this.Output);
		}
#pragma warning restore 0169

		static Delegate? cb_setOutput_Ljava_io_PrintWriter_;
#pragma warning disable 0169
		static Delegate GetSetOutput_Ljava_io_PrintWriter_Handler ()
		{
			if (cb_setOutput_Ljava_io_PrintWriter_ == null)
				cb_setOutput_Ljava_io_PrintWriter_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOutput_Ljava_io_PrintWriter_);
			return cb_setOutput_Ljava_io_PrintWriter_;
		}

		/// <summary>
		/// Runs when Java calls setOutput on a managed subclass's peer, wraps the argument without
		/// taking its reference, and assigns it through the virtual setter.
		/// </summary>
		static void n_SetOutput_Ljava_io_PrintWriter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Org.Ini4j.Spi.OptionsFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.IO.PrintWriter? value = global::Java.Lang.Object.GetObject<global::Java.IO.PrintWriter> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Output = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same pattern as Config, but for the java.io.PrintWriter the formatter writes to.
		/// </summary>
		protected virtual unsafe global::Java.IO.PrintWriter Output {
			[global::Android.Runtime.Register ("getOutput", "()Ljava/io/PrintWriter;", "GetGetOutputHandler")]
			get {
				const string __id = "getOutput.()Ljava/io/PrintWriter;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.IO.PrintWriter> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			[global::Android.Runtime.Register ("setOutput", "(Ljava/io/PrintWriter;)V", "GetSetOutput_Ljava_io_PrintWriter_Handler")]
			set {
				const string __id = "setOutput.(Ljava/io/PrintWriter;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for endOptions callbacks from Java.
		/// </summary>
		static Delegate? cb_endOptions;
#pragma warning disable 0169
		static Delegate GetEndOptionsHandler ()
		{
			if (cb_endOptions == null)
				cb_endOptions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EndOptions);
			return cb_endOptions;
		}

		static void n_EndOptions (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Ini4j.Spi.OptionsFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EndOptions ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for handleComment callbacks from Java.
		/// </summary>
		static Delegate? cb_handleComment_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetHandleComment_Ljava_lang_String_Handler ()
		{
			if (cb_handleComment_Ljava_lang_String_ == null)
				cb_handleComment_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_HandleComment_Ljava_lang_String_);
			return cb_handleComment_Ljava_lang_String_;
		}

		static void n_HandleComment_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_x0)
		{
			global::Org.Ini4j.Spi.OptionsFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed string. A null Java reference gives null.
			string? x0 = JNIEnv.GetString (native_x0, JniHandleOwnership.DoNotTransfer);
			__this.HandleComment (x0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for handleOption callbacks, which carry two strings.
		/// </summary>
		static Delegate? cb_handleOption_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetHandleOption_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_handleOption_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_handleOption_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_HandleOption_Ljava_lang_String_Ljava_lang_String_);
			return cb_handleOption_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_HandleOption_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_x0, IntPtr native_x1)
		{
			global::Org.Ini4j.Spi.OptionsFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? x0 = JNIEnv.GetString (native_x0, JniHandleOwnership.DoNotTransfer);
			// Converts both strings before the managed call, so the override receives plain
			// managed strings. For example, Java arguments "a" and "b" arrive as x0 "a" and x1
			// "b".
			string? x1 = JNIEnv.GetString (native_x1, JniHandleOwnership.DoNotTransfer);
			__this.HandleOption (x0, x1);
		}
#pragma warning restore 0169

		/// <summary>
		/// The empty third Register argument means no callback is wired, since a static method
		/// cannot be overridden.
		/// </summary>
		[global::Android.Runtime.Register ("newInstance", "(Ljava/io/Writer;Lorg/ini4j/Config;)Lorg/ini4j/spi/OptionsFormatter;", "")]
		public static unsafe global::Org.Ini4j.Spi.OptionsFormatter NewInstance (global::Java.IO.Writer @out, global::Org.Ini4j.Config config)
		{
			const string __id = "newInstance.(Ljava/io/Writer;Lorg/ini4j/Config;)Lorg/ini4j/spi/OptionsFormatter;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Null writer or config arguments are passed to Java as null references rather
				// than rejected here.
				__args [0] = new JniArgumentValue ((@out == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @out).Handle);
				__args [1] = new JniArgumentValue ((config == null) ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
				// Static call: no instance is involved, only the class looked up through _members.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps whatever formatter Java returns and takes over its local reference.
				return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsFormatter> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Both arguments are kept alive until the static call has returned.
				global::System.GC.KeepAlive (@out);
				global::System.GC.KeepAlive (config);
			}
		}

		/// <summary>
		/// Cached delegate for startOptions callbacks from Java.
		/// </summary>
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
			global::Org.Ini4j.Spi.OptionsFormatter __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.OptionsFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StartOptions ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j.spi']/class[@name='OptionsFormatter']/constructor[@name='OptionsFormatter' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe OptionsFormatter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached, for example because it was created from the
			// Java side, no second Java object is made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
			const string __id = "()V";

			// Passes the runtime type, so a managed subclass creates an instance of its own Java
			// peer class instead of the base class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// Attaches the new Java object to this wrapper before FinishCreateInstance runs the
			// Java constructor, so callbacks made during construction find this instance.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Virtual on both sides: a managed override replaces this forwarding call, and Java
		/// reaches that override through n_EndOptions.
		/// </summary>
		[global::Android.Runtime.Register ("endOptions", "()V", "GetEndOptionsHandler")]
		public virtual unsafe void EndOptions ()
		{
			const string __id = "endOptions.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		[global::Android.Runtime.Register ("handleComment", "(Ljava/lang/String;)V", "GetHandleComment_Ljava_lang_String_Handler")]
		public virtual unsafe void HandleComment (string? x0)
		{
			const string __id = "handleComment.(Ljava/lang/String;)V";
			// Creates a temporary Java string; a null x0 yields a zero handle, which Java receives
			// as null.
			var native_x0 = JNIEnv.NewString (x0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_x0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the temporary string's local reference even when the Java call throws, so
				// repeated calls do not use up the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_x0);
			}
		}

		[global::Android.Runtime.Register ("handleOption", "(Ljava/lang/String;Ljava/lang/String;)V", "GetHandleOption_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void HandleOption (string? x0, string? x1)
		{
			const string __id = "handleOption.(Ljava/lang/String;Ljava/lang/String;)V";
			// Both strings are created before the try, and the finally below deletes both of them.
			var native_x0 = JNIEnv.NewString (x0);
			var native_x1 = JNIEnv.NewString (x1);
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


		/// <summary>
		/// Forwards to the Java startOptions; Java reaches managed overrides through
		/// n_StartOptions.
		/// </summary>
		[global::Android.Runtime.Register ("startOptions", "()V", "GetStartOptionsHandler")]
		public virtual unsafe void StartOptions ()
		{
			const string __id = "startOptions.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Maps the JNI class name to this managed type; every __id signature string above is
		/// resolved through this table.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("org/ini4j/spi/OptionsFormatter", typeof (OptionsFormatter));
	}
}
