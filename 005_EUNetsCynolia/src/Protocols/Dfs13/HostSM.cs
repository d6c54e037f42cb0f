/*
 * Exposes the Java class HostSM, a subclass of java.lang.Thread, to managed code, and keeps no
 * state of its own on the managed side. Every member forwards through the shared _members table to
 * a Java field or method, found by a "name.signature" string. A caller builds the peer from a
 * NetsMessageQueueMap and then drives the Java object through its start, loop and stop methods.
 * The ExitThread and FileAccessHostCtrl properties read and write the Java object's fields
 * directly. Each virtual method also has a cached delegate and an n_ callback, so a call made from
 * Java reaches a managed override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Protocols.Dfs13
{
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='HostSM']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/HostSM", DoNotGenerateAcw=true)]
	public class HostSM : global::Java.Lang.Thread {
		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='HostSM']/field[@name='APPLICATION_TIMEOUT']"
		[Register ("APPLICATION_TIMEOUT")]
		public const int ApplicationTimeout = (int) (60000);

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='HostSM']/field[@name='MAX_SIZE_HOST_RECEIVE_BUF']"
		[Register ("MAX_SIZE_HOST_RECEIVE_BUF")]
		public const int MaxSizeHostReceiveBuf = (int) (1024);

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='HostSM']/field[@name='fileAccessHostCtrl']"
		[Register ("fileAccessHostCtrl")]
		protected global::EU.Nets.Cynolia.Log.FileAccess FileAccessHostCtrl {
			// Each read fetches a local reference from the Java field and wraps it.
			// TransferLocalRef hands that reference to the wrapper, which releases it, so repeated
			// reads leave no JNI local references behind.
			get {
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Log.FileAccess> (_members.InstanceFields.GetObjectValue ("fileAccessHostCtrl.Leu/nets/cynolia/log/FileAccess;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The value gets a local reference only for the length of the store. The finally
				// block deletes it whether or not SetValue throws, while the Java field itself
				// goes on referring to the object.
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("fileAccessHostCtrl.Leu/nets/cynolia/log/FileAccess;", this, new JniObjectReference (__v));
				} finally {
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='HostSM']/field[@name='_exitThread']"
		[Register ("_exitThread")]
		public bool ExitThread {
			// Reads and writes go straight to the Java boolean field _exitThread with no managed
			// copy, so the managed and Java views of the flag cannot drift apart.
			get {
				return _members.InstanceFields.GetBooleanValue ("_exitThread.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("_exitThread.Z", this, value);
			}
		}

		/// <summary>
		/// Binds this type to the Java class by its JNI name, and every field and method string
		/// below is resolved through it. A string that does not match the Java declaration fails
		/// only when that member is used at run time, not at build time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/HostSM", typeof (HostSM));

		/// <summary>
		/// JNI class reference for other bindings in the assembly that need this Java class.
		/// </summary>
		internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		/// <summary>
		/// Returning _members lets the runtime resolve inherited and base calls against this Java
		/// class rather than java.lang.Thread.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "jnimemberof identifiers are never trimmed.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
		/// <summary>
		/// ThresholdClass and ThresholdType let the runtime tell a call on this exact type from a
		/// call on a managed subclass. That choice decides between virtual and non-virtual Java
		/// dispatch.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Used when the runtime wraps a HostSM that already exists in Java. The transfer value
		/// says whether this wrapper takes over the given JNI reference.
		/// </summary>
		protected HostSM (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='HostSM']/constructor[@name='HostSM' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.threadIO.message.NetsMessageQueueMap']]"
		[Register (".ctor", "(Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;)V", "")]
		public unsafe HostSM (global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueMap queueMap) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached to this peer, so a second
			// Java instance must not be created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (queueMap == null ? IntPtr.Zero : ((global::Java.Lang.Object) queueMap).Handle);
				// StartCreateInstance allocates the Java object, picking the Java class from
				// GetType() so that a managed subclass gets its own Java counterpart. SetHandle
				// registers the peer before FinishCreateInstance runs the Java constructor, so any
				// overridden virtual the constructor calls can find this managed instance.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;)V", this, __args);
			} finally {
				// Keeps queueMap reachable until the Java constructor is done with its handle.
				// Without this the wrapper could be collected and its Java reference released in
				// the middle of the call.
				global::System.GC.KeepAlive (queueMap);
			}
		}

		/// <summary>
		/// This is a static property with no cache: every get and set crosses into the Java static
		/// accessors, so there is no per-instance value on this side.
		/// </summary>
		public static unsafe int TimeoutInMilliSeconds {
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='HostSM']/method[@name='getTimeoutInMilliSeconds' and count(parameter)=0]"
			[Register ("getTimeoutInMilliSeconds", "()I", "")]
			get {
				return _members.StaticMethods.InvokeInt32Method ("getTimeoutInMilliSeconds.()I", null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='HostSM']/method[@name='setTimeoutInMilliSeconds' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setTimeoutInMilliSeconds", "(I)V", "")]
			set {
				// The int goes by value in a one-slot argument array, so nothing needs releasing
				// afterwards.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.StaticMethods.InvokeVoidMethod ("setTimeoutInMilliSeconds.(I)V", __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='HostSM']/method[@name='bytesToHex' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("bytesToHex", "([B)Ljava/lang/String;", "")]
		public static unsafe string? BytesToHex (byte[]? bytes)
		{
			const string __id = "bytesToHex.([B)Ljava/lang/String;";

			// Java cannot read a managed array, so the bytes are first copied into a new Java
			// byte[] held as a local reference.
			var native_bytes = global::Android.Runtime.JNIEnv.NewArray (bytes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_bytes);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetString copies the returned text into a managed string and, because of
				// TransferLocalRef, frees the Java string's local reference.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The Java array is copied back into bytes, so any change Java made to its
				// argument shows up in the caller's array, and then the temporary Java array is
				// released. Both steps are skipped when bytes is null.
				if (bytes != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_bytes, bytes);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_bytes);
				}

				// Keeps the caller's array alive until the copy-back has finished.
				global::System.GC.KeepAlive (bytes);
			}
		}

		/// <summary>
		/// Cached so that the delegate stays reachable for as long as Java may call through the
		/// native function built from it. A collected delegate would leave Java calling into freed
		/// code.
		/// </summary>
		static Delegate? cb_doMainHostSMLoop;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on DoMainHostSMLoop. The runtime calls it when a managed
		/// subclass overrides that method, to bind the Java method to n_DoMainHostSMLoop.
		/// </summary>
		static Delegate GetDoMainHostSMLoopHandler ()
		{
			if (cb_doMainHostSMLoop == null)
				cb_doMainHostSMLoop = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_DoMainHostSMLoop));
			return cb_doMainHostSMLoop;
		}
#pragma warning restore 0169

		/// <summary>
		/// Entry point from Java: finds the managed peer for the Java this and calls the virtual
		/// method, so a managed override runs.
		/// </summary>
		static void n_DoMainHostSMLoop (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the JNI references passed in belong to the calling
			// Java frame, not to this wrapper.
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Protocols.Dfs13.HostSM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.DoMainHostSMLoop ();
		}

#pragma warning disable CA1416, CA1422 // This call site is reachable on: 'android', 'ios', 'maccatalyst' 10.0 and later. 'Runtime.RegisterAttribute.set' is unsupported on: 'ios', 'maccatalyst'
		[global::Android.Runtime.Register ("doMainHostSMLoop", "()V", "GetDoMainHostSMLoopHandler")]
		public virtual unsafe void DoMainHostSMLoop ()
		{
			const string __id = "doMainHostSMLoop.()V";

			try {
				// On a managed subclass, for example through base.DoMainHostSMLoop() inside an
				// override, the peer members dispatch non-virtually to the Java code. This keeps
				// the call from looping back through n_DoMainHostSMLoop.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}
#pragma warning restore CA1416, CA1422

#pragma warning disable CA1416, CA1422 // This call site is reachable on: 'android', 'ios', 'maccatalyst' 10.0 and later. 'Runtime.RegisterAttribute.set' is unsupported on: 'ios', 'maccatalyst'
		/// <summary>
		/// Same caching and registration scheme as cb_doMainHostSMLoop, here for StartHostSM.
		/// </summary>
		static Delegate? cb_startHostSM_ILjava_lang_String_ILeu_nets_cynolia_log_FileAccess_;
#pragma warning restore CA1416, CA1422
		static Delegate GetStartHostSM_ILjava_lang_String_ILeu_nets_cynolia_log_FileAccess_Handler ()
		{
			if (cb_startHostSM_ILjava_lang_String_ILeu_nets_cynolia_log_FileAccess_ == null)
				cb_startHostSM_ILjava_lang_String_ILeu_nets_cynolia_log_FileAccess_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPILIL_V (n_StartHostSM_ILjava_lang_String_ILeu_nets_cynolia_log_FileAccess_));
			return cb_startHostSM_ILjava_lang_String_ILeu_nets_cynolia_log_FileAccess_;
		}

		/// <summary>
		/// Converts each JNI argument for the managed override. The Java string becomes a managed
		/// copy, the FileAccess gets its wrapper, and the two ints pass through unchanged.
		/// </summary>
		static void n_StartHostSM_ILjava_lang_String_ILeu_nets_cynolia_log_FileAccess_ (IntPtr jnienv, IntPtr native__this, int port, IntPtr native_ipAddress, int receiveTimeout, IntPtr native_fileAccess)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Protocols.Dfs13.HostSM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? ipAddress = global::Android.Runtime.JNIEnv.GetString (native_ipAddress, JniHandleOwnership.DoNotTransfer);
			global::EU.Nets.Cynolia.Log.FileAccess? fileAccess = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Log.FileAccess> (native_fileAccess, JniHandleOwnership.DoNotTransfer)!;
			__this.StartHostSM (port, ipAddress, receiveTimeout, fileAccess);
		}

#pragma warning disable CA1416, CA1422 // This call site is reachable on: 'android', 'ios', 'maccatalyst' 10.0 and later. 'Runtime.RegisterAttribute.set' is unsupported on: 'ios', 'maccatalyst'
		[global::Android.Runtime.Register ("startHostSM", "(ILjava/lang/String;ILeu/nets/cynolia/log/FileAccess;)V", "GetStartHostSM_ILjava_lang_String_ILeu_nets_cynolia_log_FileAccess_Handler")]
		public virtual unsafe void StartHostSM (int port, string? ipAddress, int receiveTimeout, global::EU.Nets.Cynolia.Log.FileAccess? fileAccess)
		{
			const string __id = "startHostSM.(ILjava/lang/String;ILeu/nets/cynolia/log/FileAccess;)V";

			// The IP address becomes a Java string local reference that lives only for this call.
			var native_ipAddress = global::Android.Runtime.JNIEnv.NewString (ipAddress);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// The slots follow the Java signature order: port, ipAddress, receiveTimeout,
				// fileAccess. Reordering them would hand values to the wrong Java parameters.
				__args [0] = new JniArgumentValue (port);
				__args [1] = new JniArgumentValue (native_ipAddress);
				__args [2] = new JniArgumentValue (receiveTimeout);
				__args [3] = new JniArgumentValue ((fileAccess == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fileAccess).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleting the string reference and keeping fileAccess alive both happen even if
				// the Java method throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_ipAddress);
				global::System.GC.KeepAlive (fileAccess);
			}
		}
#pragma warning restore CA1416, CA1422

		/// <summary>
		/// Cached handler for StopHostSM, kept for the same reason as cb_doMainHostSMLoop.
		/// </summary>
		static Delegate? cb_stopHostSM;
		static Delegate GetStopHostSMHandler ()
		{
			if (cb_stopHostSM == null)
				cb_stopHostSM = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_StopHostSM));
			return cb_stopHostSM;
		}

		/// <summary>
		/// Java-to-managed entry for stopHostSM; it resolves the peer and calls the virtual
		/// override.
		/// </summary>
		static void n_StopHostSM (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Protocols.Dfs13.HostSM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StopHostSM ();
		}

#pragma warning disable CA1416, CA1422 // This call site is reachable on: 'android', 'ios', 'maccatalyst' 10.0 and later. 'Runtime.RegisterAttribute.set' is unsupported on: 'ios', 'maccatalyst'
		[global::Android.Runtime.Register ("stopHostSM", "()V", "GetStopHostSMHandler")]
		public virtual unsafe void StopHostSM ()
		{
			const string __id = "stopHostSM.()V";

			try {
				// No arguments and no result, so nothing needs marshalling or releasing.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}
#pragma warning restore CA1416, CA1422

		/// <summary>
		/// Cached handler for StopThread. StopThread and StopHostSM are distinct Java methods, and
		/// this wrapper only forwards to them.
		/// </summary>
		static Delegate? cb_stopThread;
		static Delegate GetStopThreadHandler ()
		{
			if (cb_stopThread == null)
				cb_stopThread = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_StopThread));
			return cb_stopThread;
		}

		/// <summary>
		/// Java-to-managed entry for stopThread, built the same way as n_StopHostSM.
		/// </summary>
		static void n_StopThread (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Protocols.Dfs13.HostSM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StopThread ();
		}

#pragma warning disable CA1416, CA1422 // This call site is reachable on: 'android', 'ios', 'maccatalyst' 10.0 and later. 'Runtime.RegisterAttribute.set' is unsupported on: 'ios', 'maccatalyst'
		[global::Android.Runtime.Register ("stopThread", "()V", "GetStopThreadHandler")]
		public virtual unsafe void StopThread ()
		{
			const string __id = "stopThread.()V";

			try {
				// Whatever stopThread does to the Java thread is done on the Java side. This call
				// blocks only for as long as that Java method runs.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}
#pragma warning restore CA1416, CA1422

	}
}
