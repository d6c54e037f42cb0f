/*
 * Gives managed code access to a Java class that extends Thread and carries a state machine with a
 * nested enum of states. The public constructor creates the Java object from seven arguments:
 * device attributes, two ints, a queue map, file access, an Android context and a string. The
 * string is converted to a Java string and released afterwards. Loop, StateDefine and StopThread
 * forward to the Java virtual methods. Each also has a static n_ callback, found through the
 * Get…Handler named in its Register attribute, which Java calls to reach a managed override.
 * States wraps the Java enum: it reads each constant from a Java static field and offers valueOf
 * and values.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Protocols.Dfs13 {
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='DFS13_ControllerSM']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM", DoNotGenerateAcw=true)]
	public class DFS13_ControllerSM : global::Java.Lang.Thread {

		/// <summary>
		/// JNI class handle of the Java class, taken from _members.
		/// </summary>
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
		/// Binds this peer to an existing Java reference. No Java constructor runs, so the state
		/// machine is not set up again.
		/// </summary>
		protected DFS13_ControllerSM (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// One lookup table for this class, shared by every instance, which caches method and
		/// constructor ids by their signature strings.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM", typeof (DFS13_ControllerSM));

		/// <summary>
		///   <para>/ Enter Dfs13 state machine </para>
		/// </summary>
		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='DFS13_ControllerSM']/constructor[@name='DFS13_ControllerSM' and count(parameter)=7 and parameter[1][@type='eu.nets.cynolia.protocols.dfs13.DeviceAttributesData'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='eu.nets.cynolia.threadIO.message.NetsMessageQueueMap'] and parameter[5][@type='eu.nets.cynolia.log.FileAccess'] and parameter[6][@type='android.content.Context'] and parameter[7][@type='java.lang.String']]"
		[Register (".ctor", "(Leu/nets/cynolia/protocols/dfs13/DeviceAttributesData;IILeu/nets/cynolia/threadIO/message/NetsMessageQueueMap;Leu/nets/cynolia/log/FileAccess;Landroid/content/Context;Ljava/lang/String;)V", "")]
		public unsafe DFS13_ControllerSM (global::EU.Nets.Cynolia.Protocols.Dfs13.DeviceAttributesData da, int powerCycleCheck, int tidSupervision, global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueMap queueMap, global::EU.Nets.Cynolia.Log.FileAccess fileAccess, global::Android.Content.Context context, string wrapper)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the peer already has a Java object, no new one is created.
			if (Handle != IntPtr.Zero)
				return;

			// The Java string is created before try so the finally block can always delete its
			// local reference, even if construction throws.
			IntPtr native_wrapper = JNIEnv.NewString (wrapper);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				// Null object arguments are passed to Java as null references.
				__args [0] = new JniArgumentValue ((da == null) ? IntPtr.Zero : ((global::Java.Lang.Object) da).Handle);
				// The descriptor has II at positions two and three, so powerCycleCheck must come
				// before tidSupervision in __args.
				__args [1] = new JniArgumentValue (powerCycleCheck);
				__args [2] = new JniArgumentValue (tidSupervision);
				__args [3] = new JniArgumentValue ((queueMap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) queueMap).Handle);
				__args [4] = new JniArgumentValue ((fileAccess == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fileAccess).Handle);
				__args [5] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [6] = new JniArgumentValue (native_wrapper);
				// If this signature does not match a Java constructor exactly, the lookup fails at
				// run time.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Leu/nets/cynolia/protocols/dfs13/DeviceAttributesData;IILeu/nets/cynolia/threadIO/message/NetsMessageQueueMap;Leu/nets/cynolia/log/FileAccess;Landroid/content/Context;Ljava/lang/String;)V", GetType (), __args);
				// The peer takes ownership of the new local reference before the finish step runs
				// the constructor against this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Leu/nets/cynolia/protocols/dfs13/DeviceAttributesData;IILeu/nets/cynolia/threadIO/message/NetsMessageQueueMap;Leu/nets/cynolia/log/FileAccess;Landroid/content/Context;Ljava/lang/String;)V", this, __args);
			} finally {
				// Only the temporary string reference is deleted here. The object arguments are
				// kept reachable by KeepAlive until the Java call has finished with their handles.
				JNIEnv.DeleteLocalRef (native_wrapper);
				global::System.GC.KeepAlive (da);
				global::System.GC.KeepAlive (queueMap);
				global::System.GC.KeepAlive (fileAccess);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Caches the delegate for n_Loop so it is created once, on first request, and not on each
		/// lookup.
		/// </summary>
		static Delegate cb_loop;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on Loop, this supplies the callback Java uses when a
		/// managed subclass overrides loop.
		/// </summary>
		static Delegate GetLoopHandler ()
		{
			if (cb_loop == null)
				cb_loop = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Loop);
			return cb_loop;
		}

		/// <summary>
		/// Entry point from Java: it finds or creates the managed peer for native__this without
		/// taking over the reference, then calls Loop virtually so an override runs.
		/// </summary>
		static void n_Loop (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Loop ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Loop, StateDefine and StopThread each pair the Java name with its JNI descriptor, and
		/// that pair must match the Java method.
		/// </summary>
		[Register ("loop", "()V", "GetLoopHandler")]
		public unsafe virtual void Loop ()
		{
			const string __id = "loop.()V";
			// A virtual invoke on the Java side. When an override calls base.Loop, this reaches
			// the Java implementation and not the override again.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Same lazy caching as cb_loop, here for the callback that returns a state object.
		/// </summary>
		static Delegate cb_stateDefine;
#pragma warning disable 0169
		static Delegate GetStateDefineHandler ()
		{
			if (cb_stateDefine == null)
				cb_stateDefine = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_StateDefine);
			return cb_stateDefine;
		}

		/// <summary>
		/// Java expects a JNI reference, so the managed result is turned back into a local handle
		/// for the caller.
		/// </summary>
		static IntPtr n_StateDefine (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.StateDefine ());
		}
#pragma warning restore 0169

		[Register ("stateDefine", "()Leu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States;", "GetStateDefineHandler")]
		public unsafe virtual global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States StateDefine ()
		{
			const string __id = "stateDefine.()Leu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States;";
			// The Java method returns a local reference. GetObject takes ownership of it and
			// returns a States peer for that enum constant.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_stopThread;
#pragma warning disable 0169
		static Delegate GetStopThreadHandler ()
		{
			if (cb_stopThread == null)
				cb_stopThread = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopThread);
			return cb_stopThread;
		}

		/// <summary>
		/// Java-to-managed entry for stopThread, dispatching virtually like n_Loop.
		/// </summary>
		static void n_StopThread (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopThread ();
		}
#pragma warning restore 0169

		[Register ("stopThread", "()V", "GetStopThreadHandler")]
		public unsafe virtual void StopThread ()
		{
			const string __id = "stopThread.()V";
			// Invokes the Java stopThread with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='DFS13_ControllerSM.States']"
		[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States", DoNotGenerateAcw=true)]
		public sealed class States : global::Java.Lang.Enum {

			/// <summary>
			/// JNI class handle of the nested Java enum. The $ in its registered name is how JNI
			/// names an inner class.
			/// </summary>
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
			/// States peers are only made inside this assembly, from references that Java returns.
			/// </summary>
			internal States (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// A separate lookup table for the nested enum, keyed by its JNI name.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States", typeof (States));

			[Register ("valueOf", "(Ljava/lang/String;)Leu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States;", "")]
			public static unsafe global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States ValueOf (string name)
			{
				// The name is copied into a Java string for the call. A name that matches no
				// constant makes Java's valueOf throw.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Leu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States;", __args);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				// The temporary string reference is freed whether valueOf returned or threw.
				JNIEnv.DeleteLocalRef (native_name);
				}
			}

			[Register ("values", "()[Leu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States;", "")]
			public static unsafe global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States[] Values ()
			{
				const string __id = "values.()[Leu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States;";
				// Java's values returns a new array on each call. GetArray converts it into a
				// managed array of States peers and takes over the local reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States));
			}

			[Register ("BM")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States Bm {
				get {
					const string __id = "BM.Leu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States;";

					// Each constant property reads the Java static field on every access, and the
					// id pairs the field name with the enum descriptor.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("CLOSED")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States Closed {
				get {
					const string __id = "CLOSED.Leu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States;";

					// As with Bm, a wrong field name or descriptor here fails only at run time,
					// when the lookup runs.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("LM")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States Lm {
				get {
					const string __id = "LM.Leu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States;";

					// The returned local reference is handed to GetObject, which owns it from then
					// on.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("TM")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States Tm {
				get {
					const string __id = "TM.Leu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("WAIT_FOR_CLIENT")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States WaitForClient {
				get {
					// The Java field name WAIT_FOR_CLIENT differs in form from the property name,
					// so the id string, not the property, decides which field is read.
					const string __id = "WAIT_FOR_CLIENT.Leu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("WAIT_SRR")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States WaitSrr {
				get {
					const string __id = "WAIT_SRR.Leu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("WAIT_SR_BM")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States WaitSrBm {
				get {
					const string __id = "WAIT_SR_BM.Leu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States;";

					// Uses the same lookup and ownership steps as the other constants. Only the id
					// string selects the field.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("WAIT_SR_LM")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States WaitSrLm {
				get {
					const string __id = "WAIT_SR_LM.Leu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("WAIT_SR_TM")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States WaitSrTm {
				get {
					const string __id = "WAIT_SR_TM.Leu/nets/cynolia/protocols/dfs13/DFS13_ControllerSM$States;";

					// The last constant is read the same way, through _members.StaticFields.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13_ControllerSM.States> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
