/*
 * Lets managed code create and drive instances of the Java class org/ini4j/Reg through JNI, along
 * with any managed subclass of it. Every constructor, property and method builds a JNI signature
 * string and hands it to the shared _members table, which finds the matching Java constructor or
 * method and invokes it. Object arguments travel as JNI handles. Strings and streams are first
 * converted into temporary local references that the call deletes in a finally block. The other
 * way round, each overridable Java method has a lazily cached delegate and a static n_ callback,
 * so Java code calling that method on a managed subclass lands in the managed override.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.IO;
using Java.Lang;
using Java.Net;
using Org.Ini4j.Spi;

namespace Org.Ini4j
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']"
	[global::Android.Runtime.Register ("org/ini4j/Reg", DoNotGenerateAcw=true)]
	public class Reg : global::Org.Ini4j.BasicRegistry, global::Org.Ini4j.IConfigurable
	{

		/// <summary>
		/// The Register attribute ties this constant to the Java field DEFAULT_SUFFIX, but as a C#
		/// const its value is inlined into callers at build time, so no call ever reads the Java
		/// field.
		/// </summary>
		[global::Android.Runtime.Register ("DEFAULT_SUFFIX")]
		protected const string DefaultSuffix = ".reg";

		/// <summary>
		/// Like DefaultSuffix, this is a compile-time copy bound to the Java field TMP_PREFIX by
		/// attribute only, so editing it here does not change the Java side.
		/// </summary>
		[global::Android.Runtime.Register ("TMP_PREFIX")]
		protected const string TmpPrefix = "reg-";

		/// <summary>
		/// A single static table keyed by the JNI class name and the managed type. Every
		/// constructor and method in this class resolves its Java member through it, so all
		/// instances share the cached class reference and method IDs.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/ini4j/Reg", typeof (Reg));

		/// <summary>
		/// The `new` modifier hides the base class's class_ref, so code that names Reg.class_ref
		/// gets the Java class for org/ini4j/Reg rather than the base type's class.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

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
		/// Used when the runtime wraps a Java object that already exists. No Java constructor runs
		/// here, and transfer decides whether the wrapper takes over the given reference or leaves
		/// it with the caller.
		/// </summary>
		protected Reg (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/constructor[@name='Reg' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Reg () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The JNI signature of the Java no-argument constructor. Start and Finish below use it
			// to pick the same Java constructor.
			const string __id = "()V";

			// A non-zero handle means the Java object already exists and this managed peer is
			// being attached to it, so creating another Java object here would leave two Java
			// instances for one wrapper.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passing the actual runtime type rather than typeof(Reg) lets a managed subclass get
			// an instance of its own Java class, so Java calls on it can reach the subclass's
			// overrides.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// Ownership of the local reference returned by Start passes to this wrapper, so
			// nothing here deletes it. The handle is recorded before Finish so the wrapper is
			// bound to the Java object before construction completes.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same signature and the same arguments that were
			// given to Start. The arguments must still be valid here, which is why cleanup in the
			// other constructors waits for the finally block.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/constructor[@name='Reg' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register (".ctor", "(Ljava/io/File;)V", "")]
		public unsafe Reg (global::Java.IO.File? input) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Selects the Java constructor that takes a java.io.File.
			const string __id = "(Ljava/io/File;)V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null input is passed as handle zero, so the Java constructor receives null and
				// decides what to do with it.
				__args [0] = new JniArgumentValue (input == null ? IntPtr.Zero : ((global::Java.Lang.Object) input).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the managed File wrapper reachable until the Java call has returned, so
				// its finalizer cannot release the underlying Java reference while the constructor
				// is still using it.
				global::System.GC.KeepAlive (input);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/constructor[@name='Reg' and count(parameter)=1 and parameter[1][@type='java.io.InputStream']]"
		[Register (".ctor", "(Ljava/io/InputStream;)V", "")]
		public unsafe Reg (global::System.IO.Stream? input) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Selects the Java constructor that takes a java.io.InputStream. The .NET Stream
			// argument has to be adapted to that Java type first.
			const string __id = "(Ljava/io/InputStream;)V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Wraps the .NET Stream in a Java InputStream and returns a local reference that
			// belongs to this constructor alone, so it has to be deleted below.
			IntPtr native_input = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (input);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_input);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Frees the adapter's local reference whether construction succeeds or throws.
				// Only the reference is released, so the Java side can still hold on to the stream
				// object it was given.
				JNIEnv.DeleteLocalRef (native_input);
				global::System.GC.KeepAlive (input);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/constructor[@name='Reg' and count(parameter)=1 and parameter[1][@type='java.io.Reader']]"
		[Register (".ctor", "(Ljava/io/Reader;)V", "")]
		public unsafe Reg (global::Java.IO.Reader? input) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Selects the Java constructor that takes a java.io.Reader. The Reader is already a
			// Java peer, so its handle is passed directly.
			const string __id = "(Ljava/io/Reader;)V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (input == null ? IntPtr.Zero : ((global::Java.Lang.Object) input).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (input);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/constructor[@name='Reg' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe Reg (string? registryKey) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Selects the Java constructor that takes a java.lang.String.
			const string __id = "(Ljava/lang/String;)V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Copies the .NET string into a new Java string and returns a local reference that
			// this constructor owns.
			IntPtr native_registryKey = JNIEnv.NewString (registryKey);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_registryKey);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// The Java string copy is released here. No KeepAlive is needed, because a .NET
				// string has no Java peer whose finalizer could run early.
				JNIEnv.DeleteLocalRef (native_registryKey);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/constructor[@name='Reg' and count(parameter)=1 and parameter[1][@type='java.net.URL']]"
		[Register (".ctor", "(Ljava/net/URL;)V", "")]
		public unsafe Reg (global::Java.Net.URL? input) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Selects the Java constructor that takes a java.net.URL. The marshalling is the same
			// as for the File and Reader overloads.
			const string __id = "(Ljava/net/URL;)V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (input == null ? IntPtr.Zero : ((global::Java.Lang.Object) input).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (input);
			}
		}

		/// <summary>
		/// Holds the delegate that routes Java calls to getConfig into n_GetConfig. It stays null
		/// until the handler below is first requested, and is then reused.
		/// </summary>
		static Delegate? cb_getConfig;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on the Config getter names this method. The runtime calls it when
		/// it registers native methods for a Java class that backs a managed subclass.
		/// </summary>
		static Delegate? GetGetConfigHandler ()
		{
			// The delegate is created only on the first request, so every later registration gets
			// the same instance.
			if (cb_getConfig is null)
				cb_getConfig = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetConfig);
			return cb_getConfig;
		}

		/// <summary>
		/// Entry point for Java calls. It looks up the managed Reg behind native__this without
		/// taking that reference, reads the virtual Config property so any managed override runs,
		/// and returns a fresh local reference to the result.
		/// </summary>
		static IntPtr n_GetConfig (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Ini4j.Reg __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The returned local reference is owned by the JNI caller. That is why this side does
			// not delete it.
			return JNIEnv.ToLocalJniHandle (__this.Config);
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the delegate for setConfig calls arriving from Java. It is filled on first use,
		/// like cb_getConfig.
		/// </summary>
		static Delegate? cb_setConfig_Lorg_ini4j_Config_;
#pragma warning disable 0169
		static Delegate? GetSetConfig_Lorg_ini4j_Config_Handler ()
		{
			if (cb_setConfig_Lorg_ini4j_Config_ is null)
				cb_setConfig_Lorg_ini4j_Config_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetConfig_Lorg_ini4j_Config_);
			return cb_setConfig_Lorg_ini4j_Config_;
		}

		/// <summary>
		/// Turns both handles into managed objects, using DoNotTransfer because the references
		/// belong to the JNI caller, and then assigns the virtual Config setter so a managed
		/// override receives the value.
		/// </summary>
		static void n_SetConfig_Lorg_ini4j_Config_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Org.Ini4j.Reg __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var value = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Config> (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.Config = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Both accessors go through Java's getConfig and setConfig rather than a managed field.
		/// The value therefore lives on the Java object, and a Java subclass override is honoured.
		/// </summary>
		public virtual unsafe global::Org.Ini4j.Config? Config {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/method[@name='getConfig' and count(parameter)=0]"
			[Register ("getConfig", "()Lorg/ini4j/Config;", "GetGetConfigHandler")]
			get {
				const string __id = "getConfig.()Lorg/ini4j/Config;";
		
				// Invokes getConfig virtually in Java, so a Java subclass's override runs instead
				// of Reg's own method.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the wrapper. The ! only
				// silences the nullable warning and performs no check at runtime.
				return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Config> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			[Register ("setConfig", "(Lorg/ini4j/Config;)V", "GetSetConfig_Lorg_ini4j_Config_Handler")]
			set {
				// A null value is sent to setConfig as handle zero. KeepAlive then holds the
				// wrapper reachable until the Java call returns.
				const string __id = "setConfig.(Lorg/ini4j/Config;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Caches the delegate for getFile calls arriving from Java. It follows the same lazy
		/// pattern as the Config pair.
		/// </summary>
		static Delegate? cb_getFile;
#pragma warning disable 0169
		static Delegate? GetGetFileHandler ()
		{
			if (cb_getFile is null)
				cb_getFile = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFile);
			return cb_getFile;
		}

		/// <summary>
		/// Resolves the managed Reg and reads the virtual File property, so a managed override
		/// supplies what Java receives as a new local reference.
		/// </summary>
		static IntPtr n_GetFile (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Ini4j.Reg __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.File);
		}
#pragma warning restore 0169

		static Delegate? cb_setFile_Ljava_io_File_;
#pragma warning disable 0169
		static Delegate? GetSetFile_Ljava_io_File_Handler ()
		{
			if (cb_setFile_Ljava_io_File_ is null)
				cb_setFile_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetFile_Ljava_io_File_);
			return cb_setFile_Ljava_io_File_;
		}

		/// <summary>
		/// Wraps the incoming File handle without taking ownership and passes it through the
		/// virtual File setter.
		/// </summary>
		static void n_SetFile_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Org.Ini4j.Reg __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var value = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.File = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Like Config, this property is stored on the Java object. Its getter and setter call
		/// getFile and setFile.
		/// </summary>
		public virtual unsafe global::Java.IO.File? File {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/method[@name='getFile' and count(parameter)=0]"
			[Register ("getFile", "()Ljava/io/File;", "GetGetFileHandler")]
			get {
				const string __id = "getFile.()Ljava/io/File;";
		
				// The call is virtual, so an override of getFile on the Java side wins. The local
				// reference it returns is then adopted by the wrapper with TransferLocalRef.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.IO.File> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			[Register ("setFile", "(Ljava/io/File;)V", "GetSetFile_Ljava_io_File_Handler")]
			set {
				const string __id = "setFile.(Ljava/io/File;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// A static Java method is called through StaticMethods, so no Reg instance or handle is
		/// needed. It has no callback pair, because a static method cannot be overridden by a
		/// subclass.
		/// </summary>
		public static unsafe bool IsWindows {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/method[@name='isWindows' and count(parameter)=0]"
			[Register ("isWindows", "()Z", "")]
			get {
				const string __id = "isWindows.()Z";
		
				// The Java boolean comes back directly as a bool, with no object wrapping.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
				return __rm;
			}
		}

		/// <summary>
		/// Caches the delegate for the no-argument load. It is created on first use by
		/// GetLoadHandler.
		/// </summary>
		static Delegate? cb_load;
#pragma warning disable 0169
		static Delegate? GetLoadHandler ()
		{
			if (cb_load is null)
				cb_load = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Load);
			return cb_load;
		}

		/// <summary>
		/// Lets Java's load() on a managed subclass instance run the managed Load() override.
		/// </summary>
		static void n_Load (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Ini4j.Reg __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Load ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/method[@name='load' and count(parameter)=0]"
		[Register ("load", "()V", "GetLoadHandler")]
		public virtual unsafe void Load ()
		{
			// Signature of the no-argument load. It takes no arguments, so nothing has to be freed
			// or kept alive afterwards.
			const string __id = "load.()V";
		
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Caches the delegate for load(File) calls arriving from Java.
		/// </summary>
		static Delegate? cb_load_Ljava_io_File_;
#pragma warning disable 0169
		static Delegate? GetLoad_Ljava_io_File_Handler ()
		{
			if (cb_load_Ljava_io_File_ is null)
				cb_load_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Load_Ljava_io_File_);
			return cb_load_Ljava_io_File_;
		}

		/// <summary>
		/// Wraps the Java File handle without taking ownership and dispatches to the virtual
		/// Load(File) overload.
		/// </summary>
		static void n_Load_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_input)
		{
			global::Org.Ini4j.Reg __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var input = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_input, JniHandleOwnership.DoNotTransfer)!;
			__this.Load (input);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/method[@name='load' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("load", "(Ljava/io/File;)V", "GetLoad_Ljava_io_File_Handler")]
		public virtual unsafe void Load (global::Java.IO.File? input)
		{
			// Passes the File handle, or zero for null, to Java's load(File) and keeps the wrapper
			// alive until that call returns.
			const string __id = "load.(Ljava/io/File;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (input == null ? IntPtr.Zero : ((global::Java.Lang.Object) input).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (input);
			}
		}

		/// <summary>
		/// Caches the delegate for load(InputStream) calls arriving from Java.
		/// </summary>
		static Delegate? cb_load_Ljava_io_InputStream_;
#pragma warning disable 0169
		static Delegate? GetLoad_Ljava_io_InputStream_Handler ()
		{
			if (cb_load_Ljava_io_InputStream_ is null)
				cb_load_Ljava_io_InputStream_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Load_Ljava_io_InputStream_);
			return cb_load_Ljava_io_InputStream_;
		}

		/// <summary>
		/// Java passes a java.io.InputStream, so the managed override needs a .NET Stream instead.
		/// </summary>
		static void n_Load_Ljava_io_InputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_input)
		{
			global::Org.Ini4j.Reg __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java stream as a .NET Stream without taking the reference, so the managed
			// Load(Stream) override can read it.
			var input = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_input, JniHandleOwnership.DoNotTransfer)!;
			__this.Load (input);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/method[@name='load' and count(parameter)=1 and parameter[1][@type='java.io.InputStream']]"
		[Register ("load", "(Ljava/io/InputStream;)V", "GetLoad_Ljava_io_InputStream_Handler")]
		public virtual unsafe void Load (global::System.IO.Stream? input)
		{
			// Mirrors the InputStream constructor. The Stream is adapted to a Java InputStream
			// whose local reference is deleted in finally once load returns.
			const string __id = "load.(Ljava/io/InputStream;)V";
			IntPtr native_input = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (input);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_input);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The local reference is deleted first, and then KeepAlive holds the .NET Stream
				// until this point, so the adapter's source cannot be collected during the Java
				// call.
				JNIEnv.DeleteLocalRef (native_input);
				global::System.GC.KeepAlive (input);
			}
		}

		/// <summary>
		/// Caches the delegate for load(Reader) calls arriving from Java.
		/// </summary>
		static Delegate? cb_load_Ljava_io_Reader_;
#pragma warning disable 0169
		static Delegate? GetLoad_Ljava_io_Reader_Handler ()
		{
			if (cb_load_Ljava_io_Reader_ is null)
				cb_load_Ljava_io_Reader_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Load_Ljava_io_Reader_);
			return cb_load_Ljava_io_Reader_;
		}

		/// <summary>
		/// Wraps the Reader handle without taking ownership and calls the virtual Load(Reader)
		/// overload.
		/// </summary>
		static void n_Load_Ljava_io_Reader_ (IntPtr jnienv, IntPtr native__this, IntPtr native_input)
		{
			global::Org.Ini4j.Reg __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var input = global::Java.Lang.Object.GetObject<global::Java.IO.Reader> (native_input, JniHandleOwnership.DoNotTransfer)!;
			__this.Load (input);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/method[@name='load' and count(parameter)=1 and parameter[1][@type='java.io.Reader']]"
		[Register ("load", "(Ljava/io/Reader;)V", "GetLoad_Ljava_io_Reader_Handler")]
		public virtual unsafe void Load (global::Java.IO.Reader? input)
		{
			// The Reader is already a Java peer, so its handle is passed directly and no local
			// reference has to be freed.
			const string __id = "load.(Ljava/io/Reader;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (input == null ? IntPtr.Zero : ((global::Java.Lang.Object) input).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (input);
			}
		}

		/// <summary>
		/// Caches the delegate for load(URL) calls arriving from Java.
		/// </summary>
		static Delegate? cb_load_Ljava_net_URL_;
#pragma warning disable 0169
		static Delegate? GetLoad_Ljava_net_URL_Handler ()
		{
			if (cb_load_Ljava_net_URL_ is null)
				cb_load_Ljava_net_URL_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Load_Ljava_net_URL_);
			return cb_load_Ljava_net_URL_;
		}

		/// <summary>
		/// Wraps the URL handle without ownership and dispatches to Load(URL).
		/// </summary>
		static void n_Load_Ljava_net_URL_ (IntPtr jnienv, IntPtr native__this, IntPtr native_input)
		{
			global::Org.Ini4j.Reg __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var input = global::Java.Lang.Object.GetObject<global::Java.Net.URL> (native_input, JniHandleOwnership.DoNotTransfer)!;
			__this.Load (input);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/method[@name='load' and count(parameter)=1 and parameter[1][@type='java.net.URL']]"
		[Register ("load", "(Ljava/net/URL;)V", "GetLoad_Ljava_net_URL_Handler")]
		public virtual unsafe void Load (global::Java.Net.URL? input)
		{
			// Signature of load(URL). The marshalling matches the File and Reader overloads: a
			// handle or zero, guarded by KeepAlive.
			const string __id = "load.(Ljava/net/URL;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (input == null ? IntPtr.Zero : ((global::Java.Lang.Object) input).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (input);
			}
		}

		/// <summary>
		/// Caches the delegate for newBuilder. That lets a managed subclass supply the handler
		/// object that Java's Reg asks for.
		/// </summary>
		static Delegate? cb_newBuilder;
#pragma warning disable 0169
		static Delegate? GetNewBuilderHandler ()
		{
			if (cb_newBuilder is null)
				cb_newBuilder = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_NewBuilder);
			return cb_newBuilder;
		}

		/// <summary>
		/// Calls the virtual NewBuilder so a managed override's IIniHandler is returned to Java as
		/// a new local reference.
		/// </summary>
		static IntPtr n_NewBuilder (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Ini4j.Reg __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.NewBuilder ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/method[@name='newBuilder' and count(parameter)=0]"
		[Register ("newBuilder", "()Lorg/ini4j/spi/IniHandler;", "GetNewBuilderHandler")]
		protected virtual unsafe global::Org.Ini4j.Spi.IIniHandler? NewBuilder ()
		{
			// Protected, so only subclasses call it or override it. Java code reaches the override
			// through n_NewBuilder.
			const string __id = "newBuilder.()Lorg/ini4j/spi/IniHandler;";
		
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Unlike the property getters, there is no ! here, so the declared nullable result
			// reaches callers as it is.
			return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IIniHandler> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Caches the delegate for read(String) calls arriving from Java.
		/// </summary>
		static Delegate? cb_read_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate? GetRead_Ljava_lang_String_Handler ()
		{
			if (cb_read_Ljava_lang_String_ is null)
				cb_read_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Read_Ljava_lang_String_);
			return cb_read_Ljava_lang_String_;
		}

		/// <summary>
		/// Java hands over a string handle, so it has to become a .NET string before the managed
		/// override sees it.
		/// </summary>
		static void n_Read_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_registryKey)
		{
			global::Org.Ini4j.Reg __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a .NET string without taking the reference, which stays
			// owned by the JNI caller.
			var registryKey = JNIEnv.GetString (native_registryKey, JniHandleOwnership.DoNotTransfer)!;
			__this.Read (registryKey);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/method[@name='read' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("read", "(Ljava/lang/String;)V", "GetRead_Ljava_lang_String_Handler")]
		public virtual unsafe void Read (string? registryKey)
		{
			// Like the String constructor, the key is copied into a Java string whose local
			// reference exists only for this call.
			const string __id = "read.(Ljava/lang/String;)V";
			IntPtr native_registryKey = JNIEnv.NewString (registryKey);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_registryKey);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Released whether read succeeds or throws. A .NET string has no finalizer-backed
				// peer, so no KeepAlive is needed.
				JNIEnv.DeleteLocalRef (native_registryKey);
			}
		}

		/// <summary>
		/// Caches the delegate for the no-argument store.
		/// </summary>
		static Delegate? cb_store;
#pragma warning disable 0169
		static Delegate? GetStoreHandler ()
		{
			if (cb_store is null)
				cb_store = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Store);
			return cb_store;
		}

		/// <summary>
		/// Routes Java's store() on a managed subclass instance to the managed Store() override.
		/// </summary>
		static void n_Store (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Ini4j.Reg __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Store ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/method[@name='store' and count(parameter)=0]"
		[Register ("store", "()V", "GetStoreHandler")]
		public virtual unsafe void Store ()
		{
			// The no-argument store passes nothing, so no cleanup is needed.
			const string __id = "store.()V";
		
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Caches the delegate for store(File) calls arriving from Java.
		/// </summary>
		static Delegate? cb_store_Ljava_io_File_;
#pragma warning disable 0169
		static Delegate? GetStore_Ljava_io_File_Handler ()
		{
			if (cb_store_Ljava_io_File_ is null)
				cb_store_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Store_Ljava_io_File_);
			return cb_store_Ljava_io_File_;
		}

		/// <summary>
		/// Wraps the Java File handle without ownership and calls the virtual Store(File) overload.
		/// </summary>
		static void n_Store_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_output)
		{
			global::Org.Ini4j.Reg __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var output = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_output, JniHandleOwnership.DoNotTransfer)!;
			__this.Store (output);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/method[@name='store' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("store", "(Ljava/io/File;)V", "GetStore_Ljava_io_File_Handler")]
		public virtual unsafe void Store (global::Java.IO.File? output)
		{
			// The File handle, or zero for null, is passed to Java's store(File), and KeepAlive
			// holds the wrapper until the call returns.
			const string __id = "store.(Ljava/io/File;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (output == null ? IntPtr.Zero : ((global::Java.Lang.Object) output).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (output);
			}
		}

		/// <summary>
		/// Caches the delegate for store(OutputStream) calls arriving from Java.
		/// </summary>
		static Delegate? cb_store_Ljava_io_OutputStream_;
#pragma warning disable 0169
		static Delegate? GetStore_Ljava_io_OutputStream_Handler ()
		{
			if (cb_store_Ljava_io_OutputStream_ is null)
				cb_store_Ljava_io_OutputStream_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Store_Ljava_io_OutputStream_);
			return cb_store_Ljava_io_OutputStream_;
		}

		/// <summary>
		/// The Java OutputStream has to reach the managed override as a .NET Stream.
		/// </summary>
		static void n_Store_Ljava_io_OutputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_output)
		{
			global::Org.Ini4j.Reg __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java output stream as a .NET Stream without taking the reference, so a
			// managed Store(Stream) override can write to it.
			var output = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_output, JniHandleOwnership.DoNotTransfer)!;
			__this.Store (output);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/method[@name='store' and count(parameter)=1 and parameter[1][@type='java.io.OutputStream']]"
		[Register ("store", "(Ljava/io/OutputStream;)V", "GetStore_Ljava_io_OutputStream_Handler")]
		public virtual unsafe void Store (global::System.IO.Stream? output)
		{
			// Store(Stream) shares its managed parameter type with Load(Stream). The JNI signature
			// is what sends this call to Java's OutputStream overload.
			const string __id = "store.(Ljava/io/OutputStream;)V";
			// Adapts the .NET Stream into a Java OutputStream and returns a local reference that
			// this method deletes in finally.
			IntPtr native_output = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (output);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_output);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The local reference is freed and the .NET Stream is kept alive until here. The
				// order matches Load(Stream).
				JNIEnv.DeleteLocalRef (native_output);
				global::System.GC.KeepAlive (output);
			}
		}

		/// <summary>
		/// Caches the delegate for store(Writer) calls arriving from Java.
		/// </summary>
		static Delegate? cb_store_Ljava_io_Writer_;
#pragma warning disable 0169
		static Delegate? GetStore_Ljava_io_Writer_Handler ()
		{
			if (cb_store_Ljava_io_Writer_ is null)
				cb_store_Ljava_io_Writer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Store_Ljava_io_Writer_);
			return cb_store_Ljava_io_Writer_;
		}

		/// <summary>
		/// Wraps the Writer handle without ownership and dispatches to Store(Writer).
		/// </summary>
		static void n_Store_Ljava_io_Writer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_output)
		{
			global::Org.Ini4j.Reg __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var output = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_output, JniHandleOwnership.DoNotTransfer)!;
			__this.Store (output);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/method[@name='store' and count(parameter)=1 and parameter[1][@type='java.io.Writer']]"
		[Register ("store", "(Ljava/io/Writer;)V", "GetStore_Ljava_io_Writer_Handler")]
		public virtual unsafe void Store (global::Java.IO.Writer? output)
		{
			// The Writer is a Java peer, so only its handle is passed, with zero standing for
			// null.
			const string __id = "store.(Ljava/io/Writer;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (output == null ? IntPtr.Zero : ((global::Java.Lang.Object) output).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (output);
			}
		}

		/// <summary>
		/// Caches the delegate for the no-argument write.
		/// </summary>
		static Delegate? cb_write;
#pragma warning disable 0169
		static Delegate? GetWriteHandler ()
		{
			if (cb_write is null)
				cb_write = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Write);
			return cb_write;
		}

		/// <summary>
		/// Routes Java's write() on a managed subclass instance to the managed Write() override.
		/// </summary>
		static void n_Write (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Ini4j.Reg __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Reg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Write ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Reg']/method[@name='write' and count(parameter)=0]"
		[Register ("write", "()V", "GetWriteHandler")]
		public virtual unsafe void Write ()
		{
			// Invokes write() virtually with no arguments. As with Load() and Store(), the Java
			// subclass's version runs when one exists.
			const string __id = "write.()V";
		
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

	}
}
