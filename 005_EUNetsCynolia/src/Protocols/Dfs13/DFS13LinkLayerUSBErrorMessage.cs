/*
 * Binds a Java message type, a subclass of Message, that is built from one ErrorReason value
 * passed to its Java constructor. ErrorReason wraps a Java enum with eight bound constants: CLOSE,
 * CONNECTION, DEVICE_NOT_FOUND, GENERAL, INIT, READ, SCAN and WRITE. Each property reads its
 * constant as a static field through JNI on every access. valueOf finds a constant by its Java
 * name and values lists all of them. The outer class and the enum each keep their own peer-member
 * table, keyed by their Java class name.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Protocols.Dfs13 {
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='DFS13LinkLayerUSBErrorMessage']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage", DoNotGenerateAcw=true)]
	public class DFS13LinkLayerUSBErrorMessage : global::EU.Nets.Cynolia.ThreadIO.Message.Message {
		/// <summary>
		/// Peer-member table for the message class only; the nested enum has its own, keyed by the
		/// $-separated Java name of the inner class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage", typeof (DFS13LinkLayerUSBErrorMessage));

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
		/// Wraps an existing Java message object when a reference coming from Java needs a managed
		/// wrapper; no Java object is created.
		/// </summary>
		protected DFS13LinkLayerUSBErrorMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason;)V", "")]
		public unsafe DFS13LinkLayerUSBErrorMessage (global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason reason) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already exists when Java created the object and is attaching this managed
			// peer, so creation is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null reason is sent as a zero handle; what happens then depends on the Java
				// constructor.
				__args [0] = new JniArgumentValue ((reason == null) ? IntPtr.Zero : ((global::Java.Lang.Object) reason).Handle);
				// The allocation and the constructor call use the same signature string. SetHandle
				// must take the new reference before FinishCreateInstance runs the constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason;)V", this, __args);
			} finally {
				// Keeps the reason wrapper reachable until the Java constructor has returned.
				GC.KeepAlive (reason);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.protocols.dfs13']/class[@name='DFS13LinkLayerUSBErrorMessage.ErrorReason']"
		[global::Android.Runtime.Register ("eu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason", DoNotGenerateAcw=true)]
		public sealed class ErrorReason : global::Java.Lang.Enum {
			/// <summary>
			/// Lookups for the enum's static fields and methods go through this table, not the
			/// outer class's.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason", typeof (ErrorReason));

			/// <summary>
			/// Every get reads the CLOSE static field again through JNI and wraps it, so code that
			/// uses a constant repeatedly can read it once into a local.
			/// </summary>
			[Register ("CLOSE")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason Close {
				get {
					const string __id = "CLOSE.Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					// The ! holds because Java enum constants are final static fields, set when
					// the enum class is initialized and never null. The wrapper takes over the
					// returned local reference.
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// Same pattern as Close. The Register name is the Java constant name, which is the
			/// string ValueOf expects, not the managed property name.
			/// </summary>
			[Register ("CONNECTION")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason Connection {
				get {
					const string __id = "CONNECTION.Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// The Java name here is DEVICE_NOT_FOUND, so ValueOf("DeviceNotFound") would not find
			/// this constant.
			/// </summary>
			[Register ("DEVICE_NOT_FOUND")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason DeviceNotFound {
				get {
					const string __id = "DEVICE_NOT_FOUND.Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			[Register ("GENERAL")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason General {
				get {
					const string __id = "GENERAL.Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			[Register ("INIT")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason Init {
				get {
					const string __id = "INIT.Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			[Register ("READ")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason Read {
				get {
					const string __id = "READ.Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			[Register ("SCAN")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason Scan {
				get {
					const string __id = "SCAN.Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// Last of the bound constants. A constant added on the Java side would still come back
			/// from Values, but would need a matching property here to be read by name from managed
			/// code.
			/// </summary>
			[Register ("WRITE")]
			public static global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason Write {
				get {
					const string __id = "WRITE.Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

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
			/// Internal, so managed code cannot make new reasons; instances only come from wrapping
			/// the Java constants.
			/// </summary>
			internal ErrorReason (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Java's valueOf matches the name exactly and is case-sensitive. ValueOf("READ")
			/// returns Read, while ValueOf("read") throws IllegalArgumentException and a null name
			/// leads to a NullPointerException; both reach managed code as Java exceptions.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason;", "")]
			public static unsafe global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason? ValueOf (string? name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason;";
				// The Java string is a local reference created here, so it is deleted in the
				// finally whether the call returns or throws.
				var native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Returns a new managed array of wrappers in Java's ordinal order. Java's values()
			/// returns a fresh copy on each call, so changing the result affects nothing else.
			/// </summary>
			[Register ("values", "()[Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason;", "")]
			public static unsafe global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason[] Values ()
			{
				const string __id = "values.()[Leu/nets/cynolia/protocols/dfs13/DFS13LinkLayerUSBErrorMessage$ErrorReason;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray copies the Java array into managed wrappers and takes over its local
				// reference.
				return (global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::EU.Nets.Cynolia.Protocols.Dfs13.DFS13LinkLayerUSBErrorMessage.ErrorReason));
			}
		}
	}
}
