/*
 * Lets managed code drive and extend a Java thread class that has two abstract operations, a main
 * loop and a stop, plus a TerminalIO property. Calls from managed code go out through JNI, and
 * each one looks up the Java method by name and signature in a per-class peer-member table. Calls
 * from Java come back through static n_ callbacks, which find the managed wrapper for the Java
 * object and call its virtual member. The internal invoker class is used when a Java instance must
 * be wrapped but only the abstract type is known, and it sends both abstract methods back to Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Protocols.Dfs13 {
	[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/DFS13LinkLayerSM", DoNotGenerateAcw=true)]
	public abstract class DFS13LinkLayerSM : global::Java.Lang.Thread {
		/// <summary>
		/// Holds the JNI callback delegate for getTerminalIO. It is built on the first request from
		/// the handler getter named in the property's Register attribute and then reused, so every
		/// registration shares one delegate.
		/// </summary>
		static Delegate? cb_getTerminalIO;
#pragma warning disable 0169
		static Delegate GetGetTerminalIOHandler ()
		{
			if (cb_getTerminalIO == null)
				cb_getTerminalIO = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTerminalIO);
			return cb_getTerminalIO;
		}

		/// <summary>
		/// Runs when Java calls getTerminalIO on an object backed by a managed subclass. It looks
		/// up the wrapper without taking over the caller's reference, reads the managed property,
		/// and hands the result back as a new local JNI reference for Java to own.
		/// </summary>
		static IntPtr n_GetTerminalIO (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerSM __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerSM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.TerminalIO);
		}
#pragma warning restore 0169

		static Delegate? cb_setTerminalIO_Leu_nets_cynolia_io_TerminalIO_;
#pragma warning disable 0169
		static Delegate GetSetTerminalIO_Leu_nets_cynolia_io_TerminalIO_Handler ()
		{
			if (cb_setTerminalIO_Leu_nets_cynolia_io_TerminalIO_ == null)
				cb_setTerminalIO_Leu_nets_cynolia_io_TerminalIO_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTerminalIO_Leu_nets_cynolia_io_TerminalIO_);
			return cb_setTerminalIO_Leu_nets_cynolia_io_TerminalIO_;
		}

		static void n_SetTerminalIO_Leu_nets_cynolia_io_TerminalIO_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerSM __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerSM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The incoming reference is wrapped without taking ownership, and a zero handle from a
			// Java null arrives here as a null value.
			global::EU.Nets.Cynolia.IO.TerminalIO? value = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.IO.TerminalIO> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.TerminalIO = value;
		}
#pragma warning restore 0169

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
			global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerSM __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerSM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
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
			global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerSM __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerSM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StopThread ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Shared lookup table for this Java class. Every field, method and constructor lookup
		/// below goes through it. The invoker class keeps its own table so that ThresholdType
		/// reports the invoker.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/DFS13LinkLayerSM", typeof (DFS13LinkLayerSM));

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

		/// <summary>
		/// Wraps an existing Java object instead of creating one; the ownership flag says whether
		/// this wrapper takes over the given reference.
		/// </summary>
		protected DFS13LinkLayerSM (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe DFS13LinkLayerSM () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the Java side created the object first and is
			// attaching this managed peer, so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// Creation happens in two steps. StartCreateInstance allocates the Java object for the
			// runtime type and SetHandle takes over its local reference. Only then does
			// FinishCreateInstance run the Java constructor, so the handle is in place before any
			// callback during construction.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Not backed by a managed field: every get and set is a JNI call. The getter wraps the
		/// returned local reference and takes ownership of it, or returns null for a Java null.
		/// </summary>
		public virtual unsafe global::EU.Nets.Cynolia.IO.TerminalIO? TerminalIO {
			[Register ("getTerminalIO", "()Leu/nets/cynolia/io/TerminalIO;", "GetGetTerminalIOHandler")]
			get {
				const string __id = "getTerminalIO.()Leu/nets/cynolia/io/TerminalIO;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.IO.TerminalIO> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setTerminalIO", "(Leu/nets/cynolia/io/TerminalIO;)V", "GetSetTerminalIO_Leu_nets_cynolia_io_TerminalIO_Handler")]
			set {
				const string __id = "setTerminalIO.(Leu/nets/cynolia/io/TerminalIO;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Null goes to Java as a zero handle. KeepAlive in the finally keeps the
					// wrapper, and so its handle, reachable until the Java call has returned.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Managed subclasses implement this; a Java call to doMainLinkLayerLoop reaches the
		/// override through n_DoMainLinkLayerLoop.
		/// </summary>
		[Register ("doMainLinkLayerLoop", "()V", "GetDoMainLinkLayerLoopHandler")]
		public abstract void DoMainLinkLayerLoop ();

		[Register ("stopThread", "()V", "GetStopThreadHandler")]
		public abstract void StopThread ();

	}

	/// <summary>
	/// Concrete class used when a Java instance must be wrapped as the abstract type, because the
	/// abstract class itself cannot be instantiated.
	/// </summary>
	[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/DFS13LinkLayerSM", DoNotGenerateAcw=true)]
	internal class DFS13LinkLayerSMInvoker : DFS13LinkLayerSM {
		public DFS13LinkLayerSMInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/DFS13LinkLayerSM", typeof (DFS13LinkLayerSMInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get => _members;
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get => _members.ManagedPeerType;
		}


		[Register ("doMainLinkLayerLoop", "()V", "GetDoMainLinkLayerLoopHandler")]
		public override unsafe void DoMainLinkLayerLoop ()
		{
			const string __id = "doMainLinkLayerLoop.()V";
			// InvokeAbstractVoidMethod dispatches through Java's virtual lookup, so the
			// implementation of the real Java subclass runs.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		[Register ("stopThread", "()V", "GetStopThreadHandler")]
		public override unsafe void StopThread ()
		{
			const string __id = "stopThread.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}
	}

}
