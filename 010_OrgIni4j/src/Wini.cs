/*
 * Wraps the Java class org.ini4j.Wini, a subclass of the Ini binding, for managed callers. Each
 * constructor builds the Java object either empty or from a File, Stream, Reader or URL. It does
 * so by starting instance creation through _members, attaching the new handle, and then running
 * the Java constructor with the same argument buffer. Escape and Unescape send a string to Java
 * and convert the returned string back. Their n_ callbacks take the reverse path, so a Java call
 * reaches a managed override and gets a new Java string as the result.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Ini4j {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.ini4j']/class[@name='Wini']"
	[global::Android.Runtime.Register ("org/ini4j/Wini", DoNotGenerateAcw=true)]
	public partial class Wini : global::Org.Ini4j.Ini {
		// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Wini']/field[@name='PATH_SEPARATOR']"
		[Register ("PATH_SEPARATOR")]
		public const char PathSeparator = '\\';

		/// <summary>
		/// Cached delegate for escape(String). Its marshal shape _JniMarshal_PPL_L takes one
		/// reference and returns one.
		/// </summary>
		static Delegate? cb_escape_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in Escape's Register attribute. It creates the delegate once and reuses
		/// it.
		/// </summary>
		static Delegate GetEscape_Ljava_lang_String_Handler ()
		{
			if (cb_escape_Ljava_lang_String_ is null)
				cb_escape_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Escape_Ljava_lang_String_);
			return cb_escape_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point from Java. It returns a handle instead of void because escape produces a
		/// string.
		/// </summary>
		static IntPtr n_Escape_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Wini> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Unlike the IniBuilder callbacks, this keeps the value nullable, so a Java null
			// arrives as a managed null.
			string? value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			string? __ret = __this.Escape (value);
			// Creates a new Java string from the managed result and returns its local reference to
			// the Java caller.
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		static Delegate? cb_unescape_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetUnescape_Ljava_lang_String_Handler ()
		{
			if (cb_unescape_Ljava_lang_String_ is null)
				cb_unescape_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Unescape_Ljava_lang_String_);
			return cb_unescape_Ljava_lang_String_;
		}

		/// <summary>
		/// Reverse-path entry for unescape. It mirrors n_Escape but calls Unescape.
		/// </summary>
		static IntPtr n_Unescape_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Wini> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			string? __ret = __this.Unescape (value);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Java class handle for org/ini4j/Wini, read from this type's own _members.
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
		/// Member table for Wini. The constructors, Escape and Unescape all resolve through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/ini4j/Wini", typeof (Wini));

		/// <summary>
		/// Wraps an existing Java reference, with ownership decided by transfer.
		/// </summary>
		protected Wini (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j']/class[@name='Wini']/constructor[@name='Wini' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Wini () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already non-zero means a Java object is attached, so construction
			// stops here.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Starts creation using the runtime type, attaches the local reference, and only then
			// runs the Java "()V" constructor.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j']/class[@name='Wini']/constructor[@name='Wini' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register (".ctor", "(Ljava/io/File;)V", "")]
		public unsafe Wini (global::Java.IO.File? input) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the other constructors. The File overload is reached only when no
			// handle is attached yet.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Ljava/io/File;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The File peer is passed straight in as an argument value. A null input becomes a
				// Java null.
				__args [0] = new JniArgumentValue (input);
				var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the File wrapper alive across both creation steps, because the argument
				// buffer holds only its raw handle.
				global::System.GC.KeepAlive (input);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j']/class[@name='Wini']/constructor[@name='Wini' and count(parameter)=1 and parameter[1][@type='java.io.InputStream']]"
		[Register (".ctor", "(Ljava/io/InputStream;)V", "")]
		public unsafe Wini (global::System.IO.Stream? input) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Ljava/io/InputStream;)V";
			// A managed Stream has no Java peer, so the adapter creates a local Java InputStream
			// reference for it.
			IntPtr native_input = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (input);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_input);
				var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Deletes the adapter's local reference after construction, whether or not
				// construction succeeded.
				JNIEnv.DeleteLocalRef (native_input);
				// Keeps the managed stream reachable until the Java constructor has finished.
				global::System.GC.KeepAlive (input);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j']/class[@name='Wini']/constructor[@name='Wini' and count(parameter)=1 and parameter[1][@type='java.io.Reader']]"
		[Register (".ctor", "(Ljava/io/Reader;)V", "")]
		public unsafe Wini (global::Java.IO.Reader? input) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Ljava/io/Reader;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The Reader is already a Java peer, so no adapter or local reference is needed.
				__args [0] = new JniArgumentValue (input);
				var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (input);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j']/class[@name='Wini']/constructor[@name='Wini' and count(parameter)=1 and parameter[1][@type='java.net.URL']]"
		[Register (".ctor", "(Ljava/net/URL;)V", "")]
		public unsafe Wini (global::Java.Net.URL? input) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Ljava/net/URL;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The URL peer is passed directly, and it is kept alive in finally as with the
				// File overload.
				__args [0] = new JniArgumentValue (input);
				var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (input);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Wini']/method[@name='escape' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("escape", "(Ljava/lang/String;)Ljava/lang/String;", "GetEscape_Ljava_lang_String_Handler")]
		public virtual unsafe string? Escape (string? value)
		{
			// Sends a string to Java escape and returns the converted result.
			const string __id = "escape.(Ljava/lang/String;)Ljava/lang/String;";
			// Creates a local Java string for the input, which is released in finally.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Uses the object-returning virtual call, because escape returns a Java string.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef converts the result and releases the returned local reference
				// in one step.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the input string's local reference even when the Java call throws.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Wini']/method[@name='unescape' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("unescape", "(Ljava/lang/String;)Ljava/lang/String;", "GetUnescape_Ljava_lang_String_Handler")]
		public virtual unsafe string? Unescape (string? value)
		{
			// Sends a string to Java unescape and converts the returned Java string back to a
			// managed string.
			const string __id = "unescape.(Ljava/lang/String;)Ljava/lang/String;";
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Takes over and releases the returned local reference while converting it to a
				// managed string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
}
