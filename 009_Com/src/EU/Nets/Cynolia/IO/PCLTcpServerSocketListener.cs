/*
 * Managed wrappers for three Java classes, all reached through JNI. The two enum wrappers read
 * their constants from Java static fields, and they call the Java `valueOf` and `values` methods.
 * The listener wrapper creates its Java object from a socket, a server object and an Android
 * context, and it forwards `Run` and `StartListening` to the Java methods. When Java calls `run`
 * or `startListening` on an object backed by a managed subclass, the call enters through `n_Run`
 * or `n_StartListening` and reaches the managed override. Each class keeps one static `_members`
 * table, and every field, method and constructor lookup in that class goes through it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.IO {
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpErrorReason']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/io/PCLTcpErrorReason", DoNotGenerateAcw=true)]
	public sealed class PCLTcpErrorReason : global::Java.Lang.Enum {
		/// <summary>
		/// Binds this wrapper to its Java enum class; the static field reads, `valueOf` and
		/// `values` in this class resolve against it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/io/PCLTcpErrorReason", typeof (PCLTcpErrorReason));

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpErrorReason']/field[@name='Close']"
		[Register ("Close")]
		public static global::EU.Nets.Cynolia.IO.PCLTcpErrorReason Close {
			get {
				// The id is the Java field name, a dot, then the field's JNI type signature; the
				// lookup fails at run time unless both match the Java class.
				const string __id = "Close.Leu/nets/cynolia/io/PCLTcpErrorReason;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// `TransferLocalRef` hands the local reference from the field read to the wrapper,
				// so nothing here deletes it; the field is read again on every get, not cached.
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.IO.PCLTcpErrorReason>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpErrorReason']/field[@name='Init']"
		[Register ("Init")]
		public static global::EU.Nets.Cynolia.IO.PCLTcpErrorReason Init {
			get {
				const string __id = "Init.Leu/nets/cynolia/io/PCLTcpErrorReason;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// Same lookup as `Close`, differing only in the field name inside the id string.
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.IO.PCLTcpErrorReason>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpErrorReason']/field[@name='MessageLength']"
		[Register ("MessageLength")]
		public static global::EU.Nets.Cynolia.IO.PCLTcpErrorReason MessageLength {
			get {
				const string __id = "MessageLength.Leu/nets/cynolia/io/PCLTcpErrorReason;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// Each constant getter builds its id from its own field name; a copy-paste slip in
				// the name would return a different constant or fail the lookup.
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.IO.PCLTcpErrorReason>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpErrorReason']/field[@name='Receive']"
		[Register ("Receive")]
		public static global::EU.Nets.Cynolia.IO.PCLTcpErrorReason Receive {
			get {
				const string __id = "Receive.Leu/nets/cynolia/io/PCLTcpErrorReason;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// The returned wrapper stands for the Java enum constant, so comparing two gets of
				// the same constant compares the same Java object.
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.IO.PCLTcpErrorReason>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpErrorReason']/field[@name='Send']"
		[Register ("Send")]
		public static global::EU.Nets.Cynolia.IO.PCLTcpErrorReason Send {
			get {
				const string __id = "Send.Leu/nets/cynolia/io/PCLTcpErrorReason;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// Reads the Java static field each time; no managed copy of the value is kept
				// between calls.
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.IO.PCLTcpErrorReason>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpErrorReason']/field[@name='SocketListenError']"
		[Register ("SocketListenError")]
		public static global::EU.Nets.Cynolia.IO.PCLTcpErrorReason SocketListenError {
			get {
				const string __id = "SocketListenError.Leu/nets/cynolia/io/PCLTcpErrorReason;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// Field name and signature here must match the Java enum exactly, including case.
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.IO.PCLTcpErrorReason>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpErrorReason']/field[@name='Timeout']"
		[Register ("Timeout")]
		public static global::EU.Nets.Cynolia.IO.PCLTcpErrorReason Timeout {
			get {
				const string __id = "Timeout.Leu/nets/cynolia/io/PCLTcpErrorReason;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// Last constant of this enum; adding a Java constant needs a matching getter here
				// to be reachable by name.
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.IO.PCLTcpErrorReason>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Raw JNI class handle owned by `_members`; callers borrow it and must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Makes inherited `Java.Lang.Enum` machinery resolve members against this class rather
			// than the base class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Hands the Java class handle and managed type below to the base `Java.Lang.Object`
			// machinery for this wrapper.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only wraps an existing Java reference; being internal on a sealed class, it means
		/// instances come from Java, never from `new`.
		/// </summary>
		internal PCLTcpErrorReason (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpErrorReason']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Leu/nets/cynolia/io/PCLTcpErrorReason;", "")]
		public static unsafe global::EU.Nets.Cynolia.IO.PCLTcpErrorReason ValueOf (string name)
		{
			// Static method id: name, a dot, then the JNI signature taking one String and
			// returning this enum.
			const string __id = "valueOf.(Ljava/lang/String;)Leu/nets/cynolia/io/PCLTcpErrorReason;";
			// Creates a Java string local reference; the `finally` deletes it whether `valueOf`
			// returns or throws.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// One-slot argument buffer on the stack, valid only for the duration of this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// Java's enum `valueOf` throws for a name matching no constant, and that exception
				// surfaces from this call; for example `"Timeout"` matches, while `"timeout"` does
				// not, since matching is case-sensitive.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.IO.PCLTcpErrorReason> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpErrorReason']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Leu/nets/cynolia/io/PCLTcpErrorReason;", "")]
		public static unsafe global::EU.Nets.Cynolia.IO.PCLTcpErrorReason[] Values ()
		{
			const string __id = "values.()[Leu/nets/cynolia/io/PCLTcpErrorReason;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// `GetArray` turns the returned Java array into a managed array of wrappers and takes
			// ownership of its local reference; the order follows the Java declaration order.
			return (global::EU.Nets.Cynolia.IO.PCLTcpErrorReason[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::EU.Nets.Cynolia.IO.PCLTcpErrorReason));
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpNotificationType']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/io/PCLTcpNotificationType", DoNotGenerateAcw=true)]
	public sealed class PCLTcpNotificationType : global::Java.Lang.Enum {
		/// <summary>
		/// Separate peer table for the notification enum; it follows the same lookup pattern as the
		/// error enum above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/io/PCLTcpNotificationType", typeof (PCLTcpNotificationType));

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpNotificationType']/field[@name='SOCKET_CLIENT_CONNECTED']"
		[Register ("SOCKET_CLIENT_CONNECTED")]
		public static global::EU.Nets.Cynolia.IO.PCLTcpNotificationType SocketClientConnected {
			get {
				const string __id = "SOCKET_CLIENT_CONNECTED.Leu/nets/cynolia/io/PCLTcpNotificationType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// Reads the Java static field on every get, with ownership of the local reference
				// passed to the wrapper.
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.IO.PCLTcpNotificationType>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpNotificationType']/field[@name='SOCKET_CLIENT_DISCONNECTED']"
		[Register ("SOCKET_CLIENT_DISCONNECTED")]
		public static global::EU.Nets.Cynolia.IO.PCLTcpNotificationType SocketClientDisconnected {
			get {
				const string __id = "SOCKET_CLIENT_DISCONNECTED.Leu/nets/cynolia/io/PCLTcpNotificationType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// Same as the connected getter, with a different field name in the id.
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.IO.PCLTcpNotificationType>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				// Borrowed class handle from `_members`; not to be released by callers.
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Wraps an existing Java reference only; instances cannot be created from managed code.
		/// </summary>
		internal PCLTcpNotificationType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpNotificationType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Leu/nets/cynolia/io/PCLTcpNotificationType;", "")]
		public static unsafe global::EU.Nets.Cynolia.IO.PCLTcpNotificationType ValueOf (string name)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Leu/nets/cynolia/io/PCLTcpNotificationType;";
			// The string's local reference is freed in the `finally` below even if `valueOf`
			// throws for an unknown name.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.IO.PCLTcpNotificationType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpNotificationType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Leu/nets/cynolia/io/PCLTcpNotificationType;", "")]
		public static unsafe global::EU.Nets.Cynolia.IO.PCLTcpNotificationType[] Values ()
		{
			const string __id = "values.()[Leu/nets/cynolia/io/PCLTcpNotificationType;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Converts the Java array of constants into a managed array, taking the returned local
			// reference.
			return (global::EU.Nets.Cynolia.IO.PCLTcpNotificationType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::EU.Nets.Cynolia.IO.PCLTcpNotificationType));
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpServerSocketListener']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/io/PCLTcpServerSocketListener", DoNotGenerateAcw=true)]
	public class PCLTcpServerSocketListener : global::Java.Lang.Object, global::Java.Lang.IRunnable {
		/// <summary>
		/// Peer table for the listener class, used by the constructor and both instance method
		/// calls.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/io/PCLTcpServerSocketListener", typeof (PCLTcpServerSocketListener));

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
		/// Used when a Java listener object already exists and needs a managed wrapper, and by
		/// subclasses with the same needs.
		/// </summary>
		protected PCLTcpServerSocketListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached delegate for the Java-to-managed `run` callback; it stays null until
		/// `GetRunHandler` is first called.
		/// </summary>
		static Delegate cb_run;
#pragma warning disable 0169
		/// <summary>
		/// Named in the `Register` attribute on `Run`, so the runtime calls it when registering a
		/// managed subclass that overrides `Run`.
		/// </summary>
		static Delegate GetRunHandler ()
		{
			// Built once and reused; the cast fixes the native shape as (env, this) with a void
			// return.
			if (cb_run == null)
				cb_run = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Run);
			return cb_run;
		}

		/// <summary>
		/// Entry point when Java invokes `run` on an object whose managed type overrides it.
		/// </summary>
		static void n_Run (IntPtr jnienv, IntPtr native__this)
		{
			// `DoNotTransfer` because the reference belongs to the Java caller's frame; the
			// wrapper must not delete it.
			global::EU.Nets.Cynolia.IO.PCLTcpServerSocketListener __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.IO.PCLTcpServerSocketListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so a managed override of `Run` is what executes.
			__this.Run ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback delegate for `startListening`, filled lazily like `cb_run`.
		/// </summary>
		static Delegate cb_startListening;
#pragma warning disable 0169
		/// <summary>
		/// Referenced from the `Register` attribute on `StartListening` and used when a subclass
		/// overrides it.
		/// </summary>
		static Delegate GetStartListeningHandler ()
		{
			if (cb_startListening == null)
				cb_startListening = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartListening);
			return cb_startListening;
		}

		/// <summary>
		/// Java-to-managed entry for `startListening`, mirroring `n_Run`.
		/// </summary>
		static void n_StartListening (IntPtr jnienv, IntPtr native__this)
		{
			// Borrows the caller's reference without taking ownership.
			global::EU.Nets.Cynolia.IO.PCLTcpServerSocketListener __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.IO.PCLTcpServerSocketListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartListening ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpServerSocketListener']/constructor[@name='PCLTcpServerSocketListener' and count(parameter)=3 and parameter[1][@type='java.net.Socket'] and parameter[2][@type='eu.nets.cynolia.io.PCLTcpServerWrapper'] and parameter[3][@type='android.content.Context']]"
		[Register (".ctor", "(Ljava/net/Socket;Leu/nets/cynolia/io/PCLTcpServerWrapper;Landroid/content/Context;)V", "")]
		public unsafe PCLTcpServerSocketListener (global::Java.Net.Socket clientSocket, global::EU.Nets.Cynolia.IO.PCLTcpServerWrapper serverIO, global::Android.Content.Context applicationContext) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// `Handle` is already set when a Java object exists and this managed peer is being
			// attached to it; returning here avoids creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null managed argument is passed to Java as null, with `IntPtr.Zero`; whether
				// that is accepted depends on the Java constructor.
				__args [0] = new JniArgumentValue ((clientSocket == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clientSocket).Handle);
				__args [1] = new JniArgumentValue ((serverIO == null) ? IntPtr.Zero : ((global::Java.Lang.Object) serverIO).Handle);
				__args [2] = new JniArgumentValue ((applicationContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) applicationContext).Handle);
				// Passing `GetType()` lets a managed subclass be created as its own Java type
				// instead of the base Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/net/Socket;Leu/nets/cynolia/io/PCLTcpServerWrapper;Landroid/content/Context;)V", GetType (), __args);
				// The handle is bound before the Java constructor runs, so callbacks made during
				// construction can find this managed peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same signature and arguments on the object
				// allocated above.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/net/Socket;Leu/nets/cynolia/io/PCLTcpServerWrapper;Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the managed wrappers alive until the JNI call has finished using their
				// handles.
				global::System.GC.KeepAlive (clientSocket);
				global::System.GC.KeepAlive (serverIO);
				global::System.GC.KeepAlive (applicationContext);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpServerSocketListener']/method[@name='run' and count(parameter)=0]"
		[Register ("run", "()V", "GetRunHandler")]
		public virtual unsafe void Run ()
		{
			// `run` takes no arguments, hence the null argument pointer; a managed override in a
			// subclass runs when Java calls `run`, for example when this object is handed to a
			// Java thread.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("run.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.io']/class[@name='PCLTcpServerSocketListener']/method[@name='startListening' and count(parameter)=0]"
		[Register ("startListening", "()V", "GetStartListeningHandler")]
		public virtual unsafe void StartListening ()
		{
			// Calls the Java `startListening` on this object; overrides in managed subclasses are
			// reached from Java through `n_StartListening`.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("startListening.()V", this, null);
		}

	}
}
