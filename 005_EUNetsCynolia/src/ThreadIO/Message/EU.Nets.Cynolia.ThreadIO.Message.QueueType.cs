/*
 * Wraps the Java enum QueueType so .NET code can read the five constants bound here, look one up
 * by name, and list them all over JNI. One static _members table caches the Java class and
 * resolves every static field and method by "name.signature" key. Each constant property reads its
 * Java static field on every access and wraps the result, while ValueOf and Values call Java's own
 * enum methods.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.ThreadIO.Message {
	[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/message/QueueType", DoNotGenerateAcw=true)]
	public sealed class QueueType : global::Java.Lang.Enum {


		/// <summary>
		/// Member table for "eu/nets/cynolia/threadIO/message/QueueType", shared by all QueueType
		/// wrappers; the class path and each key string must match the Java side exactly, or the
		/// lookup fails at run time.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("eu/nets/cynolia/threadIO/message/QueueType", typeof (QueueType));

		/// <summary>
		/// Handle of the Java QueueType class; hides the member of the same name inherited from
		/// Java.Lang.Enum.
		/// </summary>
		internal static new nint class_ref {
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
		/// QueueType is sealed, so this class handle and ThresholdType below always describe the
		/// exact type of any instance.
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
		/// Internal, so instances come only from wrapping Java's own constants through the
		/// properties, ValueOf or Values, and never from new Java objects.
		/// </summary>
		internal QueueType (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='QueueType']/field[@name='CYNOLIA_CTRL']"
		[Register ("CYNOLIA_CTRL")]
		public static global::EU.Nets.Cynolia.ThreadIO.Message.QueueType CynoliaCtrl {
			get {
				// Reads the Java static field CYNOLIA_CTRL afresh on each get, with no caching
				// here, and takes ownership of the local reference returned; the other constants
				// below work the same way.
				return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.QueueType>(_members.StaticFields.GetObjectValue("CYNOLIA_CTRL.Leu/nets/cynolia/threadIO/message/QueueType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='QueueType']/field[@name='CYNOLIA_CTRL_MSG_REC']"
		[Register ("CYNOLIA_CTRL_MSG_REC")]
		public static global::EU.Nets.Cynolia.ThreadIO.Message.QueueType CynoliaCtrlMsgRec {
			get {
				return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.QueueType>(_members.StaticFields.GetObjectValue("CYNOLIA_CTRL_MSG_REC.Leu/nets/cynolia/threadIO/message/QueueType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='QueueType']/field[@name='DFS_13_CONTROLLER']"
		[Register ("DFS_13_CONTROLLER")]
		public static global::EU.Nets.Cynolia.ThreadIO.Message.QueueType Dfs13Controller {
			get {
				return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.QueueType>(_members.StaticFields.GetObjectValue("DFS_13_CONTROLLER.Leu/nets/cynolia/threadIO/message/QueueType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='QueueType']/field[@name='DFS_13_LOW_LEVEL']"
		[Register ("DFS_13_LOW_LEVEL")]
		public static global::EU.Nets.Cynolia.ThreadIO.Message.QueueType Dfs13LowLevel {
			get {
				return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.QueueType>(_members.StaticFields.GetObjectValue("DFS_13_LOW_LEVEL.Leu/nets/cynolia/threadIO/message/QueueType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='QueueType']/field[@name='HOST']"
		[Register ("HOST")]
		public static global::EU.Nets.Cynolia.ThreadIO.Message.QueueType Host {
			get {
				return Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.QueueType>(_members.StaticFields.GetObjectValue("HOST.Leu/nets/cynolia/threadIO/message/QueueType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='QueueType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Leu/nets/cynolia/threadIO/message/QueueType;", "")]
		public static unsafe global::EU.Nets.Cynolia.ThreadIO.Message.QueueType ValueOf (string? name)
		{
			nint native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (native_name);
				// Java's valueOf needs the exact constant name: "DFS_13_CONTROLLER" returns that
				// constant, while the property name "Dfs13Controller" matches none and Java
				// throws.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Leu/nets/cynolia/threadIO/message/QueueType;", __args);
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.QueueType> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Runs in finally, so the Java string's local reference is freed even when valueOf
				// throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='QueueType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Leu/nets/cynolia/threadIO/message/QueueType;", "")]
		public static unsafe global::EU.Nets.Cynolia.ThreadIO.Message.QueueType[] Values ()
		{
			// Java values () returns a fresh array in Java declaration order; GetArray builds a
			// managed QueueType array from it and takes ownership of the local array reference.
			return (global::EU.Nets.Cynolia.ThreadIO.Message.QueueType[]) global::Android.Runtime.JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Leu/nets/cynolia/threadIO/message/QueueType;", null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (global::EU.Nets.Cynolia.ThreadIO.Message.QueueType));
		}

	}
}
