/*
 * Exposes the Java class org/ini4j/spi/IniParser to managed code. It creates instances, reads and
 * writes the parser's Config, builds parsers through the static newInstance factories, and parses
 * an INI source (a .NET Stream, a Java Reader or a Java URL) while passing an IIniHandler to Java.
 * Every call into Java goes through the static _members table, which finds the target Java method
 * from the name-and-signature string in each __id. Each overridable Java method has a static n_
 * callback with a lazily built delegate, and the method's Register attribute names the method that
 * returns that delegate. That lets Java reach a managed subclass that overrides Config, Parse or
 * ParseError. Object arguments are passed by handle and held with GC.KeepAlive until the Java call
 * returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Ini4j.Spi {
	[global::Android.Runtime.Register ("org/ini4j/spi/IniParser", DoNotGenerateAcw=true)]
	public class IniParser : global::Java.Lang.Object {
		/// <summary>
		/// Handle of the Java IniParser class, read from _members on each access rather than kept
		/// in a field.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("org/ini4j/spi/IniParser", typeof (IniParser));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Uses the static IniParser class handle for every instance, whereas IIniHandlerInvoker
		/// uses each object's own runtime class.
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
		/// Wraps an existing Java object; transfer says whether this wrapper takes over
		/// javaReference.
		/// </summary>
		protected IniParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniParser']/constructor[@name='IniParser' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe IniParser () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor receives no handle. If a handle is already set when control
			// reaches here, a Java object already exists for this peer, and no second one is
			// created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Passing the runtime type lets a managed subclass create an instance of its own
				// registered Java class rather than plain IniParser.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// SetHandle takes over the local reference from StartCreateInstance, so the object
				// has its handle before FinishCreateInstance runs the Java ()V constructor.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to getConfig, created once and kept in this static field; the
		/// Register attribute on the Config getter names GetGetConfigHandler as its source.
		/// </summary>
		static Delegate cb_getConfig;
		static Delegate GetGetConfigHandler ()
		{
			if (cb_getConfig == null)
				cb_getConfig = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetConfig));
			return cb_getConfig;
		}

		/// <summary>
		/// Reads Config on the managed peer, so an override in a subclass is used, and hands the
		/// result back to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetConfig (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Ini4j.Spi.IniParser __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Config);
		}

		static Delegate cb_setConfig_Lorg_ini4j_Config_;
		static Delegate GetSetConfig_Lorg_ini4j_Config_Handler ()
		{
			if (cb_setConfig_Lorg_ini4j_Config_ == null)
				cb_setConfig_Lorg_ini4j_Config_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetConfig_Lorg_ini4j_Config_));
			return cb_setConfig_Lorg_ini4j_Config_;
		}

		/// <summary>
		/// The incoming config is wrapped without taking ownership, because the reference belongs
		/// to the Java caller; a null handle becomes null and is assigned as is.
		/// </summary>
		static void n_SetConfig_Lorg_ini4j_Config_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Org.Ini4j.Spi.IniParser __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Org.Ini4j.Config? value = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Config> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Config = value;
		}

		protected virtual unsafe global::Org.Ini4j.Config? Config {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniParser']/method[@name='getConfig' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getConfig", "()Lorg/ini4j/Config;", "GetGetConfigHandler")]
			get {
				// __id joins the Java method name and its JNI signature with a dot; _members uses
				// this string to find the method.
				const string __id = "getConfig.()Lorg/ini4j/Config;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The Java result is a local reference that the returned wrapper takes over; a
				// null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Config> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniParser']/method[@name='setConfig' and count(parameter)=1 and parameter[1][@type='org.ini4j.Config']]"
			[global::Android.Runtime.Register ("setConfig", "(Lorg/ini4j/Config;)V", "GetSetConfig_Lorg_ini4j_Config_Handler")]
			set {
				const string __id = "setConfig.(Lorg/ini4j/Config;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is passed as a zero handle, which is Java null. KeepAlive in
					// the finally block stops value from being collected, and its handle from
					// being released, before the Java call has finished.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniParser']/method[@name='newInstance' and count(parameter)=0]"
		[global::Android.Runtime.Register ("newInstance", "()Lorg/ini4j/spi/IniParser;", "")]
		public static unsafe global::Org.Ini4j.Spi.IniParser? NewInstance ()
		{
			const string __id = "newInstance.()Lorg/ini4j/spi/IniParser;";
			// A static call with no arguments, so null is passed for the argument array; the
			// returned local reference is taken over, and a null result gives null.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniParser> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniParser']/method[@name='newInstance' and count(parameter)=1 and parameter[1][@type='org.ini4j.Config']]"
		[global::Android.Runtime.Register ("newInstance", "(Lorg/ini4j/Config;)Lorg/ini4j/spi/IniParser;", "")]
		public static unsafe global::Org.Ini4j.Spi.IniParser? NewInstance (global::Org.Ini4j.Config? config)
		{
			// Same as the no-argument factory, except that config is passed by its handle, or as
			// Java null when config is null, and is kept alive until the call returns.
			const string __id = "newInstance.(Lorg/ini4j/Config;)Lorg/ini4j/spi/IniParser;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (config == null ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniParser> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (config);
			}
		}

		static Delegate cb_parse_Ljava_io_InputStream_Lorg_ini4j_spi_IniHandler_;
		static Delegate GetParse_Ljava_io_InputStream_Lorg_ini4j_spi_IniHandler_Handler ()
		{
			if (cb_parse_Ljava_io_InputStream_Lorg_ini4j_spi_IniHandler_ == null)
				cb_parse_Ljava_io_InputStream_Lorg_ini4j_spi_IniHandler_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_Parse_Ljava_io_InputStream_Lorg_ini4j_spi_IniHandler_));
			return cb_parse_Ljava_io_InputStream_Lorg_ini4j_spi_IniHandler_;
		}

		/// <summary>
		/// Java passes a java.io.InputStream. FromJniHandle wraps it as a .NET Stream, so the
		/// managed Parse(Stream) overload, overridden or not, receives it. Neither wrapper takes
		/// ownership of the incoming references.
		/// </summary>
		static void n_Parse_Ljava_io_InputStream_Lorg_ini4j_spi_IniHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_input, IntPtr native_handler)
		{
			global::Org.Ini4j.Spi.IniParser __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.IO.Stream? input = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_input, JniHandleOwnership.DoNotTransfer);
			global::Org.Ini4j.Spi.IIniHandler? handler = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IIniHandler> (native_handler, JniHandleOwnership.DoNotTransfer);
			__this.Parse (input, handler);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniParser']/method[@name='parse' and count(parameter)=2 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='org.ini4j.spi.IniHandler']]"
		[global::Android.Runtime.Register ("parse", "(Ljava/io/InputStream;Lorg/ini4j/spi/IniHandler;)V", "GetParse_Ljava_io_InputStream_Lorg_ini4j_spi_IniHandler_Handler")]
		public virtual unsafe void Parse (global::System.IO.Stream? input, global::Org.Ini4j.Spi.IIniHandler? handler)
		{
			const string __id = "parse.(Ljava/io/InputStream;Lorg/ini4j/spi/IniHandler;)V";
			// The .NET stream is exposed to Java as an InputStream through a local reference
			// created here; the finally block deletes that reference even if the Java call throws.
			IntPtr native_input = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (input);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_input);
				// handler is cast to Java.Lang.Object to read its handle, so an implementation
				// that does not derive from that class fails with InvalidCastException before Java
				// is called.
				__args [1] = new JniArgumentValue (handler == null ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_input);
				GC.KeepAlive (input);
				GC.KeepAlive (handler);
			}
		}

		static Delegate cb_parse_Ljava_io_Reader_Lorg_ini4j_spi_IniHandler_;
		static Delegate GetParse_Ljava_io_Reader_Lorg_ini4j_spi_IniHandler_Handler ()
		{
			if (cb_parse_Ljava_io_Reader_Lorg_ini4j_spi_IniHandler_ == null)
				cb_parse_Ljava_io_Reader_Lorg_ini4j_spi_IniHandler_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_Parse_Ljava_io_Reader_Lorg_ini4j_spi_IniHandler_));
			return cb_parse_Ljava_io_Reader_Lorg_ini4j_spi_IniHandler_;
		}

		static void n_Parse_Ljava_io_Reader_Lorg_ini4j_spi_IniHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_input, IntPtr native_handler)
		{
			global::Org.Ini4j.Spi.IniParser __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java Reader is wrapped as Java.IO.Reader without taking ownership, then passed
			// on together with the handler.
			global::Java.IO.Reader? input = global::Java.Lang.Object.GetObject<global::Java.IO.Reader> (native_input, JniHandleOwnership.DoNotTransfer);
			global::Org.Ini4j.Spi.IIniHandler? handler = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IIniHandler> (native_handler, JniHandleOwnership.DoNotTransfer);
			__this.Parse (input, handler);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniParser']/method[@name='parse' and count(parameter)=2 and parameter[1][@type='java.io.Reader'] and parameter[2][@type='org.ini4j.spi.IniHandler']]"
		[global::Android.Runtime.Register ("parse", "(Ljava/io/Reader;Lorg/ini4j/spi/IniHandler;)V", "GetParse_Ljava_io_Reader_Lorg_ini4j_spi_IniHandler_Handler")]
		public virtual unsafe void Parse (global::Java.IO.Reader? input, global::Org.Ini4j.Spi.IIniHandler? handler)
		{
			// Reader and URL are already Java objects, so unlike the Stream overload no conversion
			// or extra local reference is needed; only their handles are passed.
			const string __id = "parse.(Ljava/io/Reader;Lorg/ini4j/spi/IniHandler;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (input == null ? IntPtr.Zero : ((global::Java.Lang.Object) input).Handle);
				__args [1] = new JniArgumentValue (handler == null ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (input);
				GC.KeepAlive (handler);
			}
		}

		static Delegate cb_parse_Ljava_net_URL_Lorg_ini4j_spi_IniHandler_;
		static Delegate GetParse_Ljava_net_URL_Lorg_ini4j_spi_IniHandler_Handler ()
		{
			if (cb_parse_Ljava_net_URL_Lorg_ini4j_spi_IniHandler_ == null)
				cb_parse_Ljava_net_URL_Lorg_ini4j_spi_IniHandler_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_Parse_Ljava_net_URL_Lorg_ini4j_spi_IniHandler_));
			return cb_parse_Ljava_net_URL_Lorg_ini4j_spi_IniHandler_;
		}

		static void n_Parse_Ljava_net_URL_Lorg_ini4j_spi_IniHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_input, IntPtr native_handler)
		{
			global::Org.Ini4j.Spi.IniParser __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The java.net.URL reference is wrapped as Java.Net.URL without taking ownership.
			global::Java.Net.URL? input = global::Java.Lang.Object.GetObject<global::Java.Net.URL> (native_input, JniHandleOwnership.DoNotTransfer);
			global::Org.Ini4j.Spi.IIniHandler? handler = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IIniHandler> (native_handler, JniHandleOwnership.DoNotTransfer);
			__this.Parse (input, handler);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniParser']/method[@name='parse' and count(parameter)=2 and parameter[1][@type='java.net.URL'] and parameter[2][@type='org.ini4j.spi.IniHandler']]"
		[global::Android.Runtime.Register ("parse", "(Ljava/net/URL;Lorg/ini4j/spi/IniHandler;)V", "GetParse_Ljava_net_URL_Lorg_ini4j_spi_IniHandler_Handler")]
		public virtual unsafe void Parse (global::Java.Net.URL? input, global::Org.Ini4j.Spi.IIniHandler? handler)
		{
			// Same pattern as the Reader overload; only the first parameter's type in the
			// signature differs.
			const string __id = "parse.(Ljava/net/URL;Lorg/ini4j/spi/IniHandler;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (input == null ? IntPtr.Zero : ((global::Java.Lang.Object) input).Handle);
				__args [1] = new JniArgumentValue (handler == null ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (input);
				GC.KeepAlive (handler);
			}
		}

		/// <summary>
		/// Delegate for Java calls to parseError, built on first request and named in the Register
		/// attribute of ParseError.
		/// </summary>
		static Delegate cb_parseError_Ljava_lang_String_I;
		static Delegate GetParseError_Ljava_lang_String_IHandler ()
		{
			if (cb_parseError_Ljava_lang_String_I == null)
				cb_parseError_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_V (n_ParseError_Ljava_lang_String_I));
			return cb_parseError_Ljava_lang_String_I;
		}

		/// <summary>
		/// lineNumber arrives as a plain int and needs no conversion. line is read without taking
		/// ownership, and because no ! is applied here its nullable type carries through.
		/// </summary>
		static void n_ParseError_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_line, int lineNumber)
		{
			global::Org.Ini4j.Spi.IniParser __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? line = JNIEnv.GetString (native_line, JniHandleOwnership.DoNotTransfer);
			__this.ParseError (line, lineNumber);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniParser']/method[@name='parseError' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("parseError", "(Ljava/lang/String;I)V", "GetParseError_Ljava_lang_String_IHandler")]
		protected virtual unsafe void ParseError (string? line, int lineNumber)
		{
			// Protected, so it can be reached from managed subclasses and from the n_ callback
			// above. For ParseError("x", 3), slot 0 holds the new Java string's reference and slot
			// 1 holds 3. The finally block deletes that reference whether or not the Java call
			// throws.
			const string __id = "parseError.(Ljava/lang/String;I)V";
			IntPtr native_line = JNIEnv.NewString (line);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_line);
				__args [1] = new JniArgumentValue (lineNumber);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_line);
			}
		}
	}
}
