/*
 * Binds a concrete Java subclass of DFS13LinkLayerSM. Its constructor takes a message-queue map, a
 * TerminalIO and a FileAccess object, and its loop and stop methods forward to the Java
 * implementations. It also adds a static hexDump that turns a byte array and a flag into a string.
 * Its own n_ callbacks and handler caches shadow the base class's, so the overrides of a managed
 * subclass are registered against this class.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Protocols.Dfs13 {
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='DFS13LinkLayerTcpSM']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/DFS13LinkLayerTcpSM", DoNotGenerateAcw=true)]
	public class DFS13LinkLayerTcpSM : global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerSM {
		/// <summary>
		/// Same lazy one-delegate cache as in the base class, but its callback casts the Java
		/// object to this class.
		/// </summary>
		static Delegate? cb_doMainLinkLayerLoop;
#pragma warning disable 0169
		static Delegate GetDoMainLinkLayerLoopHandler ()
		{
			if (cb_doMainLinkLayerLoop == null)
				cb_doMainLinkLayerLoop = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DoMainLinkLayerLoop);
			return cb_doMainLinkLayerLoop;
		}

		static void n_DoMainLinkLayerLoop (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerTcpSM __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerTcpSM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.DoMainLinkLayerLoop ();
		}
#pragma warning restore 0169

		static Delegate? cb_stopThread;
#pragma warning disable 0169
		static Delegate GetStopThreadHandler ()
		{
			if (cb_stopThread == null)
				cb_stopThread = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopThread);
			return cb_stopThread;
		}

		static void n_StopThread (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerTcpSM __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerTcpSM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StopThread ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Bound to the Java class name of this subclass, so method lookups resolve against it
		/// rather than against the base class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/DFS13LinkLayerTcpSM", typeof (DFS13LinkLayerTcpSM));

		internal static new IntPtr class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get => _members;
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get => _members.ManagedPeerType;
		}

		protected DFS13LinkLayerTcpSM (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;Leu/nets/cynolia/io/TerminalIO;Leu/nets/cynolia/log/FileAccess;)V", "")]
		public unsafe DFS13LinkLayerTcpSM (global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueMap msgQueueMap, global::EU.Nets.Cynolia.IO.TerminalIO? terminalIO, global::EU.Nets.Cynolia.Log.FileAccess fileAccessLinkCtrl) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java creation when a Java-side construction has already attached this managed
			// peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Each argument becomes its Java handle, or a zero handle when null. The same
				// signature string must be used for both creation steps.
				__args [0] = new JniArgumentValue ((msgQueueMap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) msgQueueMap).Handle);
				__args [1] = new JniArgumentValue ((terminalIO == null) ? IntPtr.Zero : ((global::Java.Lang.Object) terminalIO).Handle);
				__args [2] = new JniArgumentValue ((fileAccessLinkCtrl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fileAccessLinkCtrl).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;Leu/nets/cynolia/io/TerminalIO;Leu/nets/cynolia/log/FileAccess;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;Leu/nets/cynolia/io/TerminalIO;Leu/nets/cynolia/log/FileAccess;)V", this, __args);
			} finally {
				// Keeps the three wrappers reachable until the Java constructor has returned, so
				// their handles stay valid during the call.
				GC.KeepAlive (msgQueueMap);
				GC.KeepAlive (terminalIO);
				GC.KeepAlive (fileAccessLinkCtrl);
			}
		}

		[Register ("doMainLinkLayerLoop", "()V", "GetDoMainLinkLayerLoopHandler")]
		public override unsafe void DoMainLinkLayerLoop ()
		{
			const string __id = "doMainLinkLayerLoop.()V";
			// InvokeVirtualVoidMethod dispatches virtually only on an instance whose managed type
			// is exactly this class. On a managed subclass it makes a nonvirtual call to this
			// class's Java method, so base.DoMainLinkLayerLoop() from an override does not loop
			// back into the override.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Static, so it needs no instance. The bytes are copied into a new Java array and passed
		/// with the flag, and the Java string result is converted to a managed string, which takes
		/// over its reference.
		/// </summary>
		[Register ("hexDump", "([BZ)Ljava/lang/String;", "")]
		public static unsafe string HexDump (byte[] bytes, bool send)
		{
			const string __id = "hexDump.([BZ)Ljava/lang/String;";
			var native_bytes = JNIEnv.NewArray (bytes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_bytes);
				__args [1] = new JniArgumentValue (send);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// After the call the Java array is copied back into bytes, so any change the Java
				// method made shows in the caller's array, and the local array reference is then
				// freed. The ! on the result assumes Java returns a string.
				if (bytes != null) {
					JNIEnv.CopyArray (native_bytes, bytes);
					JNIEnv.DeleteLocalRef (native_bytes);
				}

				GC.KeepAlive (bytes);
			}
		}

		[Register ("stopThread", "()V", "GetStopThreadHandler")]
		public override unsafe void StopThread ()
		{
			const string __id = "stopThread.()V";
			// Same dispatch rule as DoMainLinkLayerLoop: a base call from a managed override
			// reaches this class's Java stopThread.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
	}
}
