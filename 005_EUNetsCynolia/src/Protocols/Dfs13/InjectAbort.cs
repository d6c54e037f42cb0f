/*
 * Wraps the Java class InjectAbort, a java.lang.Runnable built from a NetsMessageQueueMap, so
 * managed code can create it and pass it to anything that runs an IRunnable. Its three methods,
 * including Run, forward to Java methods of the same name through the shared _members table. Each
 * has a cached delegate and an n_ callback so that calls made from Java reach a managed override.
 * All state lives on the Java object, and the managed peer holds only its handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Protocols.Dfs13
{
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='InjectAbort']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/InjectAbort", DoNotGenerateAcw=true)]
	public class InjectAbort : global::Java.Lang.Object, global::Java.Lang.IRunnable {

		/// <summary>
		/// JNI class lookup for InjectAbort. The "name.signature" strings below must match the Java
		/// declarations exactly, or the call fails when it is made.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/InjectAbort", typeof (InjectAbort));

		/// <summary>
		/// JNI class reference for other bindings that need InjectAbort.
		/// </summary>
		internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "jnimemberof identifiers are never trimmed.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Used when the runtime wraps an InjectAbort that already exists in Java.
		/// </summary>
		protected InjectAbort (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='InjectAbort']/constructor[@name='InjectAbort' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.threadIO.message.NetsMessageQueueMap']]"
		[Register (".ctor", "(Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;)V", "")]
		public unsafe InjectAbort (global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueMap queueMap) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips construction when a Java object is already attached to this peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (queueMap == null ? IntPtr.Zero : ((global::Java.Lang.Object) queueMap).Handle);
				// The order is create, register, then run the Java constructor. The peer must be
				// registered before the constructor executes, in case the constructor calls an
				// overridden method.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;)V", this, __args);
			} finally {
				// Keeps queueMap reachable until the Java constructor is done with its handle.
				global::System.GC.KeepAlive (queueMap);
			}
		}

		/// <summary>
		/// Cached so the marshalling delegate outlives every Java call made through it.
		/// </summary>
		static Delegate? cb_createAdminAbortGuiCommandMessage;
		static Delegate GetCreateAdminAbortGuiCommandMessageHandler ()
		{
			if (cb_createAdminAbortGuiCommandMessage == null)
				cb_createAdminAbortGuiCommandMessage = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_CreateAdminAbortGuiCommandMessage));
			return cb_createAdminAbortGuiCommandMessage;
		}

		/// <summary>
		/// Calls the managed method and turns the returned GuiCommand into a new local reference.
		/// That reference is the Java method's return value and is owned by the Java caller once
		/// returned.
		/// </summary>
		static IntPtr n_CreateAdminAbortGuiCommandMessage (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Protocols.Dfs13.InjectAbort> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.CreateAdminAbortGuiCommandMessage ());
		}

#pragma warning disable CA1416, CA1422 // This call site is reachable on: 'android', 'ios', 'maccatalyst' 10.0 and later. 'Runtime.RegisterAttribute.set' is unsupported on: 'ios', 'maccatalyst'
		[global::Android.Runtime.Register ("createAdminAbortGuiCommandMessage", "()Leu/nets/cynolia/threadIO/GuiCommand;", "GetCreateAdminAbortGuiCommandMessageHandler")]
		public virtual unsafe global::EU.Nets.Cynolia.ThreadIO.GuiCommand CreateAdminAbortGuiCommandMessage ()
		{
			const string __id = "createAdminAbortGuiCommandMessage.()Leu/nets/cynolia/threadIO/GuiCommand;";

			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets the wrapper take over and release the returned local
				// reference. GetObject reuses a wrapper already registered for that Java object
				// instead of making a new one.
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommand> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}
#pragma warning restore CA1416, CA1422

		/// <summary>
		/// Cached handler for DelayedAdminCancel, kept for the same reason as
		/// cb_createAdminAbortGuiCommandMessage.
		/// </summary>
		static Delegate? cb_delayedAdminCancel;
		static Delegate GetDelayedAdminCancelHandler ()
		{
			if (cb_delayedAdminCancel == null)
				cb_delayedAdminCancel = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_DelayedAdminCancel));
			return cb_delayedAdminCancel;
		}

		/// <summary>
		/// Java-to-managed entry for delayedAdminCancel. The references it receives belong to the
		/// caller, hence DoNotTransfer.
		/// </summary>
		static void n_DelayedAdminCancel (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Protocols.Dfs13.InjectAbort> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.DelayedAdminCancel ();
		}

#pragma warning disable CA1416, CA1422 // This call site is reachable on: 'android', 'ios', 'maccatalyst' 10.0 and later. 'Runtime.RegisterAttribute.set' is unsupported on: 'ios', 'maccatalyst'
		[global::Android.Runtime.Register ("delayedAdminCancel", "()V", "GetDelayedAdminCancelHandler")]
		public virtual unsafe void DelayedAdminCancel ()
		{
			const string __id = "delayedAdminCancel.()V";

			try {
				// From a managed override, calling base reaches the Java implementation
				// non-virtually instead of coming back here.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}
#pragma warning restore CA1416, CA1422

		/// <summary>
		/// Run is the IRunnable member. A Java thread or executor calls run(), which reaches a
		/// managed override through n_Run.
		/// </summary>
		static Delegate? cb_run;
		static Delegate GetRunHandler ()
		{
			if (cb_run == null)
				cb_run = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Run));
			return cb_run;
		}

		static void n_Run (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Protocols.Dfs13.InjectAbort> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Run ();
		}

#pragma warning disable CA1416, CA1422 // This call site is reachable on: 'android', 'ios', 'maccatalyst' 10.0 and later. 'Runtime.RegisterAttribute.set' is unsupported on: 'ios', 'maccatalyst'
		[global::Android.Runtime.Register ("run", "()V", "GetRunHandler")]
		public virtual unsafe void Run ()
		{
			const string __id = "run.()V";

			try {
				// Invokes the Java run() on the calling thread; calling it directly does not start
				// a new thread.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}
#pragma warning restore CA1416, CA1422

	}
}
