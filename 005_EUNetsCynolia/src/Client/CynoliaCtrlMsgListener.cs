/*
 * Wraps a Java thread class whose protected fields hold a file access object, a message queue map,
 * an event dispatcher and a running flag. It exposes those fields, msgLoop, stopThread, the
 * getCynolia and getDispatcher getters and a static UTF-8 switch to managed code. Managed calls go
 * through the _members table into Java. For msgLoop, stopThread, getCynolia and getDispatcher
 * there is also a reverse path: a cached delegate plus an n_ method, so that when a managed
 * subclass overrides one of them, Java calls land in the override. The constructor passes four
 * collaborators to the Java constructor in a fixed order and keeps their wrappers alive until it
 * returns.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace EU.Nets.Cynolia.Client {
	/// <include file="Documentation/eu.nets.cynolia.client/CynoliaCtrlMsgListener.xml" path="/docs/summary/doc/format/**[node()[local-name() != 'text']]" />
	/// <java-name>
	/// eu/nets/cynolia/client/CynoliaCtrlMsgListener
	/// </java-name>
	[global::Android.Runtime.Register ("eu/nets/cynolia/client/CynoliaCtrlMsgListener", DoNotGenerateAcw=true)]
	public class CynoliaCtrlMsgListener : global::Java.Lang.Thread {

		/// <summary>
		/// Shared lookup table for this class's fields and methods, keyed by name and JNI
		/// signature, resolved once and reused by every instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/client/CynoliaCtrlMsgListener", typeof (CynoliaCtrlMsgListener));

		/// <summary>
		/// Stays null until the runtime first asks for the getCynolia connector.
		/// </summary>
		static Delegate? cb_getCynolia;
		#pragma warning disable 0169
		/// <summary>
		/// Builds the native callback for getCynolia once and then reuses it. The Register attribute
		/// on the Cynolia getter finds this method by name, so renaming it stops managed overrides of
		/// Cynolia from being reached.
		/// </summary>
		static Delegate GetGetCynoliaHandler ()
		{
			if (cb_getCynolia == null)
				cb_getCynolia = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCynolia);
			return cb_getCynolia;
		}

		/// <summary>
		/// Runs when Java calls getCynolia on an instance whose managed type overrides Cynolia. The
		/// incoming handle stays owned by the Java caller, hence DoNotTransfer. The local reference
		/// returned here goes back to Java.
		/// </summary>
		static IntPtr n_GetCynolia (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlMsgListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Cynolia);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("eventDispatcher")]
		protected global::EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher EventDispatcher {
			get {
				// Reads the Java field directly, not through getDispatcher, so an override of
				// Dispatcher does not change what this property returns. GetObject returns the
				// live managed wrapper for that Java object if there is one, otherwise it makes a
				// new one, and it takes over the local reference.
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (_members.InstanceFields.GetObjectValue ("eventDispatcher.Leu/nets/cynolia/client/CynoliaCtrlEventDispatcher;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle gives a fresh local reference (IntPtr.Zero for null), and the
				// field then keeps its own. Deleting the local one afterwards leaves value's own
				// handle untouched.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("eventDispatcher.Leu/nets/cynolia/client/CynoliaCtrlEventDispatcher;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("fileAccess")]
		protected global::EU.Nets.Cynolia.Log.FileAccess FileAccess {
			get {
				// Same field pattern as EventDispatcher, typed to the file access class.
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Log.FileAccess> (_members.InstanceFields.GetObjectValue ("fileAccess.Leu/nets/cynolia/log/FileAccess;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("fileAccess.Leu/nets/cynolia/log/FileAccess;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("msgQueueMap")]
		protected global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueMap MsgQueueMap {
			get {
				// Each read looks up or builds a wrapper and crosses JNI, so a caller that uses
				// the map in a loop can hold the result in a local variable.
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueMap> (_members.InstanceFields.GetObjectValue ("msgQueueMap.Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("msgQueueMap.Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("running")]
		protected bool Running {
			get {
				// The flag lives only in the Java field and is never cached here, so a change made
				// by the running Java thread shows up on the next read.
				return _members.InstanceFields.GetBooleanValue ("running.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("running.Z", this, value);
			}
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "This is generated code and is intended to be simple. Don't take dependency on .NET 6+-only API just to use a helper that may not even help (which is very uncommon for source-generated code in bindings).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "This is generated code and is intended to be simple. Don't take dependency on .NET 6+-only API just to use a helper that may not even help (which is very uncommon for source-generated code in bindings).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper", Justification = "This is generated code and is intended to be simple. Don't take dependency on .NET 6+-only API just to use a helper that may not even help (which is very uncommon for source-generated code in bindings).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java thread object, for example one returned
		/// from a Java call.
		/// </summary>
		protected CynoliaCtrlMsgListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Leu/nets/cynolia/log/FileAccess;Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;Leu/nets/cynolia/client/CynoliaCtrlEventDispatcher;Leu/nets/cynolia/client/CynoliaCtrl;)V", "")]
		public unsafe CynoliaCtrlMsgListener (global::EU.Nets.Cynolia.Log.FileAccess? fileAccess, global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueMap? queueMap, global::EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher? eventDispatcher, global::EU.Nets.Cynolia.Client.CynoliaCtrl? cynolia) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java side created the object and this managed peer is
			// being activated for it, so no new Java thread is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// Each null argument reaches the Java constructor as null. The order must match
				// the signature: fileAccess, queueMap, eventDispatcher, then cynolia.
				__args [0] = new JniArgumentValue ((fileAccess == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fileAccess).Handle);
				__args [1] = new JniArgumentValue ((queueMap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) queueMap).Handle);
				__args [2] = new JniArgumentValue ((eventDispatcher == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventDispatcher).Handle);
				__args [3] = new JniArgumentValue ((cynolia == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cynolia).Handle);
				// Passing this.GetType() lets a managed subclass get its own Java counterpart
				// class instead of the base Java class. SetHandle binds the handle before
				// FinishCreateInstance runs the Java constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Leu/nets/cynolia/log/FileAccess;Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;Leu/nets/cynolia/client/CynoliaCtrlEventDispatcher;Leu/nets/cynolia/client/CynoliaCtrl;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Leu/nets/cynolia/log/FileAccess;Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;Leu/nets/cynolia/client/CynoliaCtrlEventDispatcher;Leu/nets/cynolia/client/CynoliaCtrl;)V", this, __args);
			} finally {
				// Keeps the four wrappers reachable until the Java constructor has returned, so no
				// finalizer can release their handles while the raw values in __args are still in
				// use.
				global::System.GC.KeepAlive (fileAccess);
				global::System.GC.KeepAlive (queueMap);
				global::System.GC.KeepAlive (eventDispatcher);
				global::System.GC.KeepAlive (cynolia);
			}
		}

		static Delegate? cb_getDispatcher;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy caching as GetGetCynoliaHandler, for the getDispatcher connector named in the
		/// Register attribute of the Dispatcher getter.
		/// </summary>
		static Delegate GetGetDispatcherHandler ()
		{
			if (cb_getDispatcher == null)
				cb_getDispatcher = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDispatcher);
			return cb_getDispatcher;
		}

		static IntPtr n_GetDispatcher (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlMsgListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// This is the same pattern as n_GetCynolia, here for getDispatcher and the Dispatcher
			// property.
			return JNIEnv.ToLocalJniHandle (__this.Dispatcher);
		}
#pragma warning restore 0169

		static Delegate? cb_msgLoop;
#pragma warning disable 0169
		/// <summary>
		/// Connector for msgLoop. _JniMarshal_PP_V matches a void Java method whose only parameters
		/// are the JNI environment and the instance.
		/// </summary>
		static Delegate GetMsgLoopHandler ()
		{
			if (cb_msgLoop == null)
				cb_msgLoop = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_MsgLoop);
			return cb_msgLoop;
		}

		static void n_MsgLoop (IntPtr jnienv, IntPtr native__this)
		{
			// Runs the managed MsgLoop override on whichever thread Java called msgLoop from. The
			// Java caller keeps ownership of the instance reference.
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlMsgListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MsgLoop ();
		}
#pragma warning restore 0169

		static Delegate? cb_stopThread;
#pragma warning disable 0169
		/// <summary>
		/// Connector for stopThread. Its name must match the third argument of the Register
		/// attribute on StopThread, or Java calls will not reach managed overrides.
		/// </summary>
		static Delegate GetStopThreadHandler ()
		{
			if (cb_stopThread == null)
				cb_stopThread = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopThread);
			return cb_stopThread;
		}

		static void n_StopThread (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the existing wrapper without taking over the caller's reference and
			// dispatches to the managed StopThread override.
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Client.CynoliaCtrlMsgListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopThread ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrlMsgListener']/method[@name='getCynolia' and count(parameter)=0]"
		protected virtual unsafe global::EU.Nets.Cynolia.Client.CynoliaCtrl Cynolia {
			[global::Android.Runtime.Register ("getCynolia", "()Leu/nets/cynolia/client/CynoliaCtrl;", "GetGetCynoliaHandler")]
			get {
				// The id joins the method name to its JNI signature. Both parts must match the
				// Java declaration exactly, or the lookup fails at run time.
				const string __id = "getCynolia.()Leu/nets/cynolia/client/CynoliaCtrl;";
				try {
					// When this object is exactly the bound class, the Java method is called
					// virtually. For a managed subclass, the Java implementation in this class is
					// called non-virtually, so a C# override that calls base.Cynolia does not loop
					// back into itself.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrl> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrlMsgListener']/method[@name='getDispatcher' and count(parameter)=0]"
		protected virtual unsafe global::EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher Dispatcher {
			[global::Android.Runtime.Register ("getDispatcher", "()Leu/nets/cynolia/client/CynoliaCtrlEventDispatcher;", "GetGetDispatcherHandler")]
			get {
				const string __id = "getDispatcher.()Leu/nets/cynolia/client/CynoliaCtrlEventDispatcher;";
				try {
					// Same invocation rule as Cynolia. The returned local reference is handed to
					// GetObject, which takes it over.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaCtrlEventDispatcher> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Static property backed by two Java static methods. Neither accessor has a connector, so
		/// managed code cannot intercept these calls.
		/// </summary>
		public static unsafe bool IsUTF8EncodingEnabled {
			[global::Android.Runtime.Register ("isIsUTF8EncodingEnabled", "()Z", "")]
			get {
				const string __id = "isIsUTF8EncodingEnabled.()Z";

				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
				return __rm;
			}
			[global::Android.Runtime.Register ("setIsUTF8EncodingEnabled", "(Z)V", "")]
			set {
				const string __id = "setIsUTF8EncodingEnabled.(Z)V";
				// One argument, passed as a JNI boolean.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrlMsgListener']/method[@name='msgLoop' and count(parameter)=0]"
		[global::Android.Runtime.Register ("msgLoop", "()V", "GetMsgLoopHandler")]
		protected virtual unsafe void MsgLoop ()
		{
			const string __id = "msgLoop.()V";
			try {
				// Synchronous: control returns only when the Java msgLoop returns, on the calling
				// thread.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.client']/class[@name='CynoliaCtrlMsgListener']/method[@name='stopThread' and count(parameter)=0]"
		[global::Android.Runtime.Register ("stopThread", "()V", "GetStopThreadHandler")]
		public virtual unsafe void StopThread ()
		{
			const string __id = "stopThread.()V";
			try {
				// Goes through the Java stopThread, including any Java override; a managed
				// override that calls base reaches this same Java method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

	}
}
