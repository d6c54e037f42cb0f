/*
 * Wraps the Java class ControlCommand, a DFS13Message subclass, and its nested Java enum EnCommand
 * so .NET code can create and read them over JNI. Each of the two types keeps one static _members
 * table that caches its Java class and resolves members by "name.signature" keys, and every
 * constructor, method and enum property goes through it. Creating a ControlCommand starts the Java
 * object, binds its handle to the wrapper, then finishes creation, in that order. GetctrlCmd calls
 * Java's getctrlCmd, while n_GetctrlCmd lets Java call back into a managed override of it.
 * EnCommand constants are fetched from Java static fields on each read rather than held in .NET.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Protocols.Dfs13 {
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/ControlCommand", DoNotGenerateAcw=true)]
	public class ControlCommand : global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13Message {
		/// <summary>
		/// JNI bridge shared by every ControlCommand instance: it resolves the Java class
		/// "eu/nets/cynolia/protocols/dfs13/ControlCommand" and caches a method or field ID the
		/// first time each "name.signature" key is used, so later calls skip the lookup. The class
		/// path and every signature string must match the Java side exactly, or the lookup fails at
		/// run time.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/ControlCommand", typeof (ControlCommand));

		/// <summary>
		/// Handle of the Java class object held by _members; "new" hides the member of the same
		/// name inherited from DFS13Message, so code in this type gets ControlCommand's class
		/// rather than its base's.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object machinery this type's member table, so calls it routes
		/// by name and signature resolve against ControlCommand's Java class instead of
		/// DFS13Message's.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class this wrapper binds, taken from _members; each level of the
		/// hierarchy returns its own value here rather than inheriting DFS13Message's.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Comes from _members, which was built with typeof (ControlCommand), so it stays
		/// ControlCommand even when the instance is a managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, such as one returned from a JNI call, and makes
		/// no new Java object. transfer says whether this wrapper takes over the incoming reference
		/// (TransferLocalRef) or leaves it with the caller (DoNotTransfer).
		/// </summary>
		protected ControlCommand (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand']/constructor[@name='ControlCommand' and count(parameter)=2 and parameter[1][@type='eu.nets.cynolia.protocols.dfs13.ControlCommand.EnCommand'] and parameter[2][@type='eu.nets.cynolia.threadIO.message.Message.UsrMsgType']]"
		[Register (".ctor", "(Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;)V", "")]
		public unsafe ControlCommand (global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand? cmd, global::EU.Nets.Cynolia.ThreadIO.Message.Message.UsrMsgType? usrMsgType) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Base was given IntPtr.Zero, so Handle is normally still zero here. A non-zero Handle
			// means a Java peer is already bound to this instance, and starting creation again
			// would make a second, unbound Java object, so the constructor stops.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two argument slots on the stack, one per Java constructor parameter, in the
				// order the signature lists them: EnCommand first, UsrMsgType second.
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [2];
				// A null argument is sent as a zero handle, which Java receives as null; the cast
				// to Java.Lang.Object reaches the Handle of the argument's Java object.
				__args [0] = new Java.Interop.JniArgumentValue ((cmd == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cmd).Handle);
				// Nothing here rejects null for either argument; how a null is treated is up to
				// the Java constructor.
				__args [1] = new Java.Interop.JniArgumentValue ((usrMsgType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) usrMsgType).Handle);
				// StartCreateInstance allocates the Java object for GetType () rather than for
				// ControlCommand, so a managed subclass gets an instance of its own Java class,
				// and returns a local reference to it.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;)V", GetType (), __args);
				// The wrapper must hold the handle before FinishCreateInstance runs, since
				// finishing can call back into managed code that expects this instance to be
				// bound; TransferLocalRef makes the wrapper owner of the local reference from
				// StartCreateInstance.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor, using the same signature and argument slots, on the
				// object just bound to this wrapper.
				_members.InstanceMethods.FinishCreateInstance ("(Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;Leu/nets/cynolia/threadIO/message/Message$UsrMsgType;)V", this, __args);
			} finally {
				// KeepAlive holds both argument wrappers until the JNI calls are done, so a
				// collection in mid-call cannot finalize them and free the handles copied into
				// __args; being in finally, this holds even when creation throws.
				global::System.GC.KeepAlive (cmd);
				global::System.GC.KeepAlive (usrMsgType);
			}
		}

		/// <summary>
		/// Cached delegate that Java reaches when getctrlCmd is called on an object whose managed
		/// type overrides GetctrlCmd; null until GetGetctrlCmdHandler first runs.
		/// </summary>
		static Delegate? cb_getctrlCmd;
#pragma warning disable 0169
		static Delegate GetGetctrlCmdHandler ()
		{
			// CreateDelegate wraps n_GetctrlCmd so a managed exception is handled at the JNI
			// boundary instead of unwinding through Java frames. There is no lock, so two threads
			// racing here may each build a delegate and the field keeps the last one written.
			if (cb_getctrlCmd == null)
				cb_getctrlCmd = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetctrlCmd);
			return cb_getctrlCmd;
		}

		/// <summary>
		/// Entry point from Java: jnienv is the calling thread's JNI environment and native__this
		/// the Java object that getctrlCmd was called on.
		/// </summary>
		static nint n_GetctrlCmd (nint jnienv, nint native__this)
		{
			// DoNotTransfer because native__this belongs to the Java caller and must not be
			// released here; GetObject finds or makes the managed wrapper for that object.
			global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls GetctrlCmd virtually, so a managed override supplies the answer, then returns
			// a new local reference that the Java caller takes over.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetctrlCmd ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand']/method[@name='getctrlCmd' and count(parameter)=0]"
		[Register ("getctrlCmd", "()Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;", "GetGetctrlCmdHandler")]
		public virtual unsafe global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand GetctrlCmd ()
		{
			// Lookup key in "name.signature" form: the method getctrlCmd, taking no parameters and
			// returning ControlCommand$EnCommand. _members resolves it once and reuses the method
			// ID.
			const string __id = "getctrlCmd.()Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;";
			// Virtual dispatch on the Java side, so if the Java object's class overrides
			// getctrlCmd, that override runs; null because there are no arguments.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Wraps the returned local reference as an EnCommand and takes ownership of it, so the
			// wrapper releases the reference rather than leaving it to pile up.
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']"
		[Register ("eu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand", DoNotGenerateAcw=true)]
		public sealed class EnCommand : global::Java.Lang.Enum {


			/// <summary>
			/// Member table for the nested Java enum, separate from ControlCommand's; "$" in the
			/// class path is the JNI form for a nested class, so enum lookups go to
			/// ControlCommand$EnCommand, never to the outer class.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand", typeof (EnCommand));

			/// <summary>
			/// Handle of the Java EnCommand class; hides the member of the same name inherited from
			/// Java.Lang.Enum.
			/// </summary>
			internal static new nint class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Routes calls made through Java.Lang.Enum and Java.Lang.Object through EnCommand's
			/// own member table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// EnCommand is sealed, so this class handle and ThresholdType below always describe
			/// the exact type of any instance.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override nint ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so managed code outside this assembly cannot make new constants; instances
			/// come only from wrapping Java's own constants through the properties, ValueOf or
			/// Values.
			/// </summary>
			internal EnCommand (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='CYNOLIA_LOCKED']"
			[Register ("CYNOLIA_LOCKED")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand CynoliaLocked {
				get {
					// Each get reads the Java static field CYNOLIA_LOCKED afresh over JNI and
					// wraps the reference it returns, taking ownership of it; nothing is cached
					// here, so code that reads a constant in a loop can keep it in a local. The
					// key is the Java field name followed by the enum's type descriptor.
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("CYNOLIA_LOCKED.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='HOST_CONNECT_FAILED']"
			[Register ("HOST_CONNECT_FAILED")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand HostConnectFailed {
				get {
					// Every constant below follows the same pattern: the Java field name is in
					// upper snake case, here HOST_CONNECT_FAILED, and the property carries the
					// Pascal-case form HostConnectFailed; ValueOf expects the Java form.
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("HOST_CONNECT_FAILED.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='HOST_DISCONNECT_REQ']"
			[Register ("HOST_DISCONNECT_REQ")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand HostDisconnectReq {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("HOST_DISCONNECT_REQ.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='HOST_NO_RESPONSE']"
			[Register ("HOST_NO_RESPONSE")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand HostNoResponse {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("HOST_NO_RESPONSE.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='HOST_SEND_FAIL']"
			[Register ("HOST_SEND_FAIL")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand HostSendFail {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("HOST_SEND_FAIL.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='MAXIMUM_APP_RESENDS']"
			[Register ("MAXIMUM_APP_RESENDS")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand MaximumAppResends {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("MAXIMUM_APP_RESENDS.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='MSGROUTER_CONNECTION_ERROR']"
			[Register ("MSGROUTER_CONNECTION_ERROR")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand MsgrouterConnectionError {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("MSGROUTER_CONNECTION_ERROR.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='MSGROUTER_GENERAL_ERROR']"
			[Register ("MSGROUTER_GENERAL_ERROR")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand MsgrouterGeneralError {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("MSGROUTER_GENERAL_ERROR.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='MSGROUTER_MESSAGE_LENGTH_ERROR']"
			[Register ("MSGROUTER_MESSAGE_LENGTH_ERROR")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand MsgrouterMessageLengthError {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("MSGROUTER_MESSAGE_LENGTH_ERROR.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='MSGROUTER_SENDING_OF_MESSAGE_FAILED']"
			[Register ("MSGROUTER_SENDING_OF_MESSAGE_FAILED")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand MsgrouterSendingOfMessageFailed {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("MSGROUTER_SENDING_OF_MESSAGE_FAILED.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='MSGROUTER_SOCKET_ERROR']"
			[Register ("MSGROUTER_SOCKET_ERROR")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand MsgrouterSocketError {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("MSGROUTER_SOCKET_ERROR.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='MSGROUTER_TIMEOUT']"
			[Register ("MSGROUTER_TIMEOUT")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand MsgrouterTimeout {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("MSGROUTER_TIMEOUT.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='NO_RESPONSE_FROM_TERMINAL']"
			[Register ("NO_RESPONSE_FROM_TERMINAL")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand NoResponseFromTerminal {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("NO_RESPONSE_FROM_TERMINAL.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='OBSOLETE_TERMINAL_VERSION']"
			[Register ("OBSOLETE_TERMINAL_VERSION")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand ObsoleteTerminalVersion {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("OBSOLETE_TERMINAL_VERSION.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='PROTOCOL_COLLISION']"
			[Register ("PROTOCOL_COLLISION")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand ProtocolCollision {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("PROTOCOL_COLLISION.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='SEND_LOW_LEVEL_FAIL']"
			[Register ("SEND_LOW_LEVEL_FAIL")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand SendLowLevelFail {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("SEND_LOW_LEVEL_FAIL.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='SOCKET_CLIENT_CONNECTED']"
			[Register ("SOCKET_CLIENT_CONNECTED")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand SocketClientConnected {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("SOCKET_CLIENT_CONNECTED.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='SOCKET_CLIENT_DISCONNECTED']"
			[Register ("SOCKET_CLIENT_DISCONNECTED")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand SocketClientDisconnected {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("SOCKET_CLIENT_DISCONNECTED.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='SOCKET_CONNECTION_ERROR']"
			[Register ("SOCKET_CONNECTION_ERROR")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand SocketConnectionError {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("SOCKET_CONNECTION_ERROR.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='SOCKET_MESSAGE_LENGTH_ERROR']"
			[Register ("SOCKET_MESSAGE_LENGTH_ERROR")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand SocketMessageLengthError {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("SOCKET_MESSAGE_LENGTH_ERROR.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='SOCKET_RECEIVE_GENERAL_ERROR']"
			[Register ("SOCKET_RECEIVE_GENERAL_ERROR")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand SocketReceiveGeneralError {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("SOCKET_RECEIVE_GENERAL_ERROR.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='SOCKET_SENDING_OF_MESSAGE_FAILED']"
			[Register ("SOCKET_SENDING_OF_MESSAGE_FAILED")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand SocketSendingOfMessageFailed {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("SOCKET_SENDING_OF_MESSAGE_FAILED.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='SOCKET_SOCKET_ERROR']"
			[Register ("SOCKET_SOCKET_ERROR")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand SocketSocketError {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("SOCKET_SOCKET_ERROR.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='SOCKET_TIMEOUT']"
			[Register ("SOCKET_TIMEOUT")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand SocketTimeout {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("SOCKET_TIMEOUT.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='TERMINAL_READY']"
			[Register ("TERMINAL_READY")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand TerminalReady {
				get {
					// Worked case: ValueOf ("TERMINAL_READY") returns the same Java constant this
					// property reads, while ValueOf ("TerminalReady") matches no Java constant.
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("TERMINAL_READY.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='TERMINAL_REBOOT_DETECTED']"
			[Register ("TERMINAL_REBOOT_DETECTED")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand TerminalRebootDetected {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("TERMINAL_REBOOT_DETECTED.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='UNEXPECTED_TERMINAL_FRAME']"
			[Register ("UNEXPECTED_TERMINAL_FRAME")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand UnexpectedTerminalFrame {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("UNEXPECTED_TERMINAL_FRAME.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='UNKNOWN_TERMINAL_FRAME']"
			[Register ("UNKNOWN_TERMINAL_FRAME")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand UnknownTerminalFrame {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("UNKNOWN_TERMINAL_FRAME.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='USB_CONNECTION_FAILED']"
			[Register ("USB_CONNECTION_FAILED")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand UsbConnectionFailed {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("USB_CONNECTION_FAILED.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='USB_DEVICE_NOT_FOUND']"
			[Register ("USB_DEVICE_NOT_FOUND")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand UsbDeviceNotFound {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("USB_DEVICE_NOT_FOUND.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='USB_GENERAL_ERROR']"
			[Register ("USB_GENERAL_ERROR")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand UsbGeneralError {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("USB_GENERAL_ERROR.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='USB_READ_FAILED']"
			[Register ("USB_READ_FAILED")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand UsbReadFailed {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("USB_READ_FAILED.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='USB_SCAN_FAILED']"
			[Register ("USB_SCAN_FAILED")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand UsbScanFailed {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("USB_SCAN_FAILED.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/field[@name='USB_WRITE_FAILED']"
			[Register ("USB_WRITE_FAILED")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand UsbWriteFailed {
				get {
					return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand>(_members.StaticFields.GetObjectValue("USB_WRITE_FAILED.Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Number that the Java enum's getValue reports for this constant; the numbers are
			/// defined in Java, so this wrapper cannot say which constant carries which value.
			/// </summary>
			public unsafe int Value {
				// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/method[@name='getValue' and count(parameter)=0]"
				[Register ("getValue", "()I", "")]
				get {
					const string __id = "getValue.()I";
					// InvokeAbstractInt32Method dispatches through the Java object's class, so a
					// constant whose Java body supplies its own getValue is honored; null because
					// there are no arguments.
					return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;", "")]
			public static unsafe global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand ValueOf (string? name)
			{
				// Makes a Java string from name as a local reference, which the finally block
				// below must release.
				nint native_name = global::Android.Runtime.JNIEnv.NewString (name);
				// try/finally so the Java string is released even when valueOf throws.
				try {
					Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
					__args [0] = new Java.Interop.JniArgumentValue (native_name);
					// Static call to Java's valueOf, which needs the exact constant name:
					// "HOST_SEND_FAIL" yields that constant, while "HostSendFail" or
					// "host_send_fail" matches nothing and Java throws, which reaches the caller
					// here as an exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;", __args);
					// Wraps the found constant and takes ownership of the local reference Java
					// returned.
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Frees the string's local reference; JNI allows only a limited number of them
					// per native frame, so leaving them on a thread that stays in managed code
					// lets them build up.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='ControlCommand.EnCommand']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;", "")]
			public static unsafe global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand[] Values ()
			{
				// Java values () returns a fresh array of all constants in Java declaration order,
				// which need not match the order of the properties here; GetArray builds a managed
				// EnCommand array from it and takes ownership of the local array reference.
				return (global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand[]) global::Android.Runtime.JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Leu/nets/cynolia/protocols/dfs13/ControlCommand$EnCommand;", null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (global::EU.Nets.Cynolia.Protocols.Dfs13.ControlCommand.EnCommand));
			}

		}
	}
}
