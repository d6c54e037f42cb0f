/*
 * Exposes the Java class org.ini4j.spi.IniBuilder to managed code through a peer wrapper that
 * implements IIniHandler. Managed calls (the constructor, StartIni, StartSection, HandleOption,
 * HandleComment, EndSection, EndIni, SetIni and the static NewInstance) go through the shared
 * _members table. That table finds each Java method by its name-and-signature string and invokes
 * it over JNI. In the other direction, each Get…Handler builds and caches a delegate around an n_
 * method. The n_ method recovers the managed instance from its JNI handle, converts the arguments
 * and calls the matching virtual method, so a managed override is what Java reaches. Strings cross
 * as local references that are freed after each call, and objects are kept alive until the call
 * returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Ini4j.Spi {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniBuilder']"
	[global::Android.Runtime.Register ("org/ini4j/spi/IniBuilder", DoNotGenerateAcw=true)]
	public partial class IniBuilder : global::Java.Lang.Object, global::Org.Ini4j.Spi.IIniHandler {

		/// <summary>
		/// Cached callback delegate for endIni. It stays null until GetEndIniHandler first runs,
		/// and is reused after that.
		/// </summary>
		static Delegate? cb_endIni;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on EndIni. It wraps n_EndIni once and returns
		/// the same delegate on every later call.
		/// </summary>
		static Delegate GetEndIniHandler ()
		{
			if (cb_endIni is null)
				cb_endIni = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EndIni);
			return cb_endIni;
		}

		/// <summary>
		/// Entry point from Java. native__this is the Java object whose endIni was invoked, and it
		/// is mapped back to its managed IniBuilder.
		/// </summary>
		static void n_EndIni (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the reference owned by the JNI caller, so the wrapper must not
			// free it.
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EndIni ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback delegate for endSection. It is filled lazily, in the same way as
		/// cb_endIni.
		/// </summary>
		static Delegate? cb_endSection;
#pragma warning disable 0169
		static Delegate GetEndSectionHandler ()
		{
			if (cb_endSection is null)
				cb_endSection = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EndSection);
			return cb_endSection;
		}

		/// <summary>
		/// Maps the Java receiver back to its managed peer and calls EndSection. The call is
		/// virtual, so a subclass override runs.
		/// </summary>
		static void n_EndSection (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EndSection ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for handleComment(String). It uses the one-reference-argument marshal
		/// shape _JniMarshal_PPL_V.
		/// </summary>
		static Delegate? cb_handleComment_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetHandleComment_Ljava_lang_String_Handler ()
		{
			if (cb_handleComment_Ljava_lang_String_ is null)
				cb_handleComment_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_HandleComment_Ljava_lang_String_);
			return cb_handleComment_Ljava_lang_String_;
		}

		/// <summary>
		/// native_x0 is a Java string reference that is converted to a managed string before the
		/// virtual call.
		/// </summary>
		static void n_HandleComment_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_x0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Builds a managed copy of the Java string without taking ownership of the caller's
			// reference.
			string x0 = JNIEnv.GetString (native_x0, JniHandleOwnership.DoNotTransfer)!;
			__this.HandleComment (x0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for handleOption(String, String). It uses the two-reference-argument
		/// shape _JniMarshal_PPLL_V.
		/// </summary>
		static Delegate? cb_handleOption_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetHandleOption_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_handleOption_Ljava_lang_String_Ljava_lang_String_ is null)
				cb_handleOption_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_HandleOption_Ljava_lang_String_Ljava_lang_String_);
			return cb_handleOption_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts both Java string arguments to managed strings, keeping their order, and then
		/// calls HandleOption.
		/// </summary>
		static void n_HandleOption_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_x0, IntPtr native_x1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string x0 = JNIEnv.GetString (native_x0, JniHandleOwnership.DoNotTransfer)!;
			string x1 = JNIEnv.GetString (native_x1, JniHandleOwnership.DoNotTransfer)!;
			__this.HandleOption (x0, x1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for setIni(Ini).
		/// </summary>
		static Delegate? cb_setIni_Lorg_ini4j_Ini_;
#pragma warning disable 0169
		static Delegate GetSetIni_Lorg_ini4j_Ini_Handler ()
		{
			if (cb_setIni_Lorg_ini4j_Ini_ is null)
				cb_setIni_Lorg_ini4j_Ini_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetIni_Lorg_ini4j_Ini_);
			return cb_setIni_Lorg_ini4j_Ini_;
		}

		/// <summary>
		/// Wraps the Java Ini argument as the managed Org.Ini4j.Ini peer before calling SetIni, so
		/// an override receives a typed object.
		/// </summary>
		static void n_SetIni_Lorg_ini4j_Ini_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var value = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Ini> (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.SetIni (value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for startIni.
		/// </summary>
		static Delegate? cb_startIni;
#pragma warning disable 0169
		static Delegate GetStartIniHandler ()
		{
			if (cb_startIni is null)
				cb_startIni = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartIni);
			return cb_startIni;
		}

		/// <summary>
		/// Maps the Java receiver to its managed peer and calls StartIni.
		/// </summary>
		static void n_StartIni (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StartIni ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for startSection(String).
		/// </summary>
		static Delegate? cb_startSection_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetStartSection_Ljava_lang_String_Handler ()
		{
			if (cb_startSection_Ljava_lang_String_ is null)
				cb_startSection_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_StartSection_Ljava_lang_String_);
			return cb_startSection_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java section-name string to a managed string and calls StartSection.
		/// </summary>
		static void n_StartSection_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_x0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string x0 = JNIEnv.GetString (native_x0, JniHandleOwnership.DoNotTransfer)!;
			__this.StartSection (x0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Java class handle for org/ini4j/spi/IniBuilder, read from _members. It is declared new,
		/// so it hides the base class's class_ref.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "XAPeer only used when Trimming is disabled.")]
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
		/// The single member table for this type. It binds the JNI class name to the managed type,
		/// and every constructor and method call below goes through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/ini4j/spi/IniBuilder", typeof (IniBuilder));

		/// <summary>
		/// Wraps an existing Java reference. The transfer argument decides whether the wrapper
		/// takes ownership of that reference.
		/// </summary>
		protected IniBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniBuilder']/constructor[@name='IniBuilder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe IniBuilder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle at zero. A non-zero Handle here means a Java object is
			// already attached, so no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Passing GetType() rather than typeof(IniBuilder) lets instance creation account for
			// a managed subclass.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// The handle must be set before FinishCreateInstance, because that step receives this.
			// TransferLocalRef hands the new local reference over to the wrapper.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor "()V" on the object just attached.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniBuilder']/method[@name='endIni' and count(parameter)=0]"
		[Register ("endIni", "()V", "GetEndIniHandler")]
		public virtual unsafe void EndIni ()
		{
			// The id is the method name and JNI signature joined by a dot, and _members uses it to
			// look up the Java method.
			const string __id = "endIni.()V";
			// Virtual dispatch, so a Java subclass's endIni runs if one exists. There are no
			// arguments, so null is passed.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniBuilder']/method[@name='endSection' and count(parameter)=0]"
		[Register ("endSection", "()V", "GetEndSectionHandler")]
		public virtual unsafe void EndSection ()
		{
			const string __id = "endSection.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniBuilder']/method[@name='handleComment' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("handleComment", "(Ljava/lang/String;)V", "GetHandleComment_Ljava_lang_String_Handler")]
		public virtual unsafe void HandleComment (string? x0)
		{
			// Calls Java handleComment with one string argument.
			const string __id = "handleComment.(Ljava/lang/String;)V";
			// Creates a JNI local reference for the argument string. The finally block releases
			// it.
			IntPtr native_x0 = JNIEnv.NewString (x0);
			try {
				// Argument buffer on the stack. It lives only for this call, which is why the
				// method is unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_x0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Runs even when the Java call throws, so the local reference is never left
				// behind.
				JNIEnv.DeleteLocalRef (native_x0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniBuilder']/method[@name='handleOption' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("handleOption", "(Ljava/lang/String;Ljava/lang/String;)V", "GetHandleOption_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void HandleOption (string? x0, string? x1)
		{
			// Calls Java handleOption with two strings passed in the same order as x0 and x1.
			const string __id = "handleOption.(Ljava/lang/String;Ljava/lang/String;)V";
			IntPtr native_x0 = JNIEnv.NewString (x0);
			// Both strings are created before the try block, and both are deleted in its finally.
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

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniBuilder']/method[@name='newInstance' and count(parameter)=1 and parameter[1][@type='org.ini4j.Ini']]"
		[Register ("newInstance", "(Lorg/ini4j/Ini;)Lorg/ini4j/spi/IniBuilder;", "")]
		public static unsafe global::Org.Ini4j.Spi.IniBuilder? NewInstance (global::Org.Ini4j.Ini? ini)
		{
			const string __id = "newInstance.(Lorg/ini4j/Ini;)Lorg/ini4j/spi/IniBuilder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null ini is passed to Java as a zero handle, which is a Java null. Otherwise
				// the peer's handle is used.
				__args [0] = new JniArgumentValue ((ini == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ini).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef makes the returned wrapper own the local reference the call
				// returned, so no separate delete is needed.
				return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IniBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed ini wrapper reachable until the Java call finishes, so its
				// handle stays valid during the call.
				global::System.GC.KeepAlive (ini);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniBuilder']/method[@name='setIni' and count(parameter)=1 and parameter[1][@type='org.ini4j.Ini']]"
		[Register ("setIni", "(Lorg/ini4j/Ini;)V", "GetSetIni_Lorg_ini4j_Ini_Handler")]
		public virtual unsafe void SetIni (global::Org.Ini4j.Ini? value)
		{
			const string __id = "setIni.(Lorg/ini4j/Ini;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniBuilder']/method[@name='startIni' and count(parameter)=0]"
		[Register ("startIni", "()V", "GetStartIniHandler")]
		public virtual unsafe void StartIni ()
		{
			// Calls Java startIni with no arguments through virtual dispatch.
			const string __id = "startIni.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='IniBuilder']/method[@name='startSection' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("startSection", "(Ljava/lang/String;)V", "GetStartSection_Ljava_lang_String_Handler")]
		public virtual unsafe void StartSection (string? x0)
		{
			const string __id = "startSection.(Ljava/lang/String;)V";
			// The section name becomes a local Java string, which is deleted in finally after
			// startSection returns or throws.
			IntPtr native_x0 = JNIEnv.NewString (x0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_x0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_x0);
			}
		}
	}
}
