/*
 * Exposes a Java link-layer error message class and its nested ErrorReason enum to .NET through
 * JNI, so managed code can build a message from a reason and read the enum's constants. Each
 * managed type keeps a static JniPeerMembers table keyed by its Java class name. Constructors,
 * static field reads and static method calls all go through that table, which finds Java members
 * by their JNI signature strings. Java objects handed back are wrapped with GetObject or GetArray,
 * which take over the local reference each call produced.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;


namespace EU.Nets.Cynolia.Protocols.Dfs13 {
	[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/DFS13LinkLayerErrorMessage", DoNotGenerateAcw=true)]
	public class DFS13LinkLayerErrorMessage : global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13Message {

		/// <summary>
		/// Hides the base class's member of the same name, so a class lookup made through this type
		/// resolves this Java class rather than DFS13Message.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This property and ThresholdType report this type's own Java class handle and managed
		/// type, replacing the base class's values.
		/// </summary>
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
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes
		/// ownership of the reference it is given.
		/// </summary>
		protected DFS13LinkLayerErrorMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "(Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerErrorMessage$ErrorReason;)V", "")]
		public unsafe DFS13LinkLayerErrorMessage (global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerErrorMessage.ErrorReason reason) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerErrorMessage$ErrorReason;)V";
			// A handle that is already set means a Java instance already backs this object, so a
			// second one is not created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// A null reason becomes a null Java reference instead of failing on the missing
			// handle.
			IntPtr native_reason = (reason == null) ? IntPtr.Zero : ((global::Java.Lang.Object) reason).Handle;
			try {
				// There is one argument slot to match the single parameter in the signature held
				// in __id.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_reason);
				// Allocation uses the runtime type rather than this class, so a managed subclass
				// gets its own matching Java instance.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// The handle is attached and the local reference is taken over before
				// FinishCreateInstance runs the Java constructor with the same arguments.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the reason wrapper reachable until the JNI calls finish, so its handle
				// stays valid while Java is using it.
				GC.KeepAlive (reason);
			}
		}

		/// <summary>
		/// Resolves members of the outer Java class by name; the nested enum keeps a separate table
		/// of its own.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/DFS13LinkLayerErrorMessage", typeof (global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerErrorMessage));


		[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/DFS13LinkLayerErrorMessage$ErrorReason", DoNotGenerateAcw=true)]
		public sealed class ErrorReason : global::Java.Lang.Enum {

			[global::Android.Runtime.Register ("INIT")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerErrorMessage.ErrorReason Init {
				get {
					// Each access reads the Java static field again and wraps the result. Nothing
					// is cached here, so equal constants can come back as separate wrapper
					// objects.
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerErrorMessage.ErrorReason> (_members.StaticFields.GetObjectValue ("INIT.Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerErrorMessage$ErrorReason;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_LENGTH")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerErrorMessage.ErrorReason MessageLength {
				get {
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerErrorMessage.ErrorReason> (_members.StaticFields.GetObjectValue ("MESSAGE_LENGTH.Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerErrorMessage$ErrorReason;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("SOCKET")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerErrorMessage.ErrorReason Socket {
				get {
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerErrorMessage.ErrorReason> (_members.StaticFields.GetObjectValue ("SOCKET.Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerErrorMessage$ErrorReason;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TIMEOUT")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerErrorMessage.ErrorReason Timeout {
				get {
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerErrorMessage.ErrorReason> (_members.StaticFields.GetObjectValue ("TIMEOUT.Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerErrorMessage$ErrorReason;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal new static IntPtr class_ref {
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
			/// Used when the runtime wraps an enum constant that Java returns.
			/// </summary>
			internal ErrorReason (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerErrorMessage$ErrorReason;", "")]
			public static unsafe global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerErrorMessage.ErrorReason ValueOf (string name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerErrorMessage$ErrorReason;";
				// Creates a Java string as a local reference, which the finally block deletes
				// whether or not the call throws.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Calls the Java static valueOf with the converted name and wraps whatever
					// constant it returns.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerErrorMessage.ErrorReason> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			[global::Android.Runtime.Register ("values", "()[Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerErrorMessage$ErrorReason;", "")]
			public static unsafe global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerErrorMessage.ErrorReason[] Values ()
			{
				const string __id = "values.()[Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerErrorMessage$ErrorReason;";
				// values takes no parameters, so the argument pointer is null.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Converts the returned Java array into a managed array of ErrorReason wrappers
				// and takes ownership of the array's local reference.
				return (global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerErrorMessage.ErrorReason[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerErrorMessage.ErrorReason));
			}

			/// <summary>
			/// This table is keyed by the nested class name, which uses the $ separator, and it
			/// serves every enum constant getter and static call above.
			/// </summary>
			static readonly JniPeerMembers _members =  new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/DFS13LinkLayerErrorMessage$ErrorReason", typeof (global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerErrorMessage.ErrorReason));
		}
	}
}
