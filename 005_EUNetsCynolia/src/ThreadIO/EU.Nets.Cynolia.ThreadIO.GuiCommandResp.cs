/*
 * Wraps a Java response message whose one piece of data is a Status value, so managed code can
 * create, pass and read it through JNI. The nested Status type mirrors a Java enum. Each of its
 * static properties fetches one enum constant by field name, and ValueOf and Values call the
 * enum's own static methods. GuiCommandResp is built from a Status that the constructor hands to
 * the Java constructor, and Getstatus reads it back with a virtual Java call. All lookups go
 * through each class's _members table, keyed by member name plus JNI signature.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.ThreadIO {
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommandResp']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/GuiCommandResp", DoNotGenerateAcw=true)]
	public partial class GuiCommandResp : global::EU.Nets.Cynolia.ThreadIO.Message.Message {
		// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommandResp']/enum[@name='Status']"
		[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/GuiCommandResp$Status", DoNotGenerateAcw=true)]
		public sealed partial class Status : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommandResp']/enum[@name='Status']/field[@name='ACCEPT']"
			[Register ("ACCEPT")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status Accept {
				get {
					// Each read crosses JNI. The static field is looked up by "NAME.signature",
					// and GetObject takes over the returned local reference and hands back the
					// managed peer for that Java constant.
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status> (_members.StaticFields.GetObjectValue ("ACCEPT.Leu/nets/cynolia/threadIO/GuiCommandResp$Status;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommandResp']/enum[@name='Status']/field[@name='REJECT']"
			[Register ("REJECT")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status Reject {
				get {
					// Same lookup as Accept, with a different key. The field name before the dot
					// must match the Java constant exactly, or the field lookup fails.
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status> (_members.StaticFields.GetObjectValue ("REJECT.Leu/nets/cynolia/threadIO/GuiCommandResp$Status;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommandResp']/enum[@name='Status']/field[@name='REJECT_BUSY_WITH_ADM']"
			[Register ("REJECT_BUSY_WITH_ADM")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status RejectBusyWithAdm {
				get {
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status> (_members.StaticFields.GetObjectValue ("REJECT_BUSY_WITH_ADM.Leu/nets/cynolia/threadIO/GuiCommandResp$Status;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommandResp']/enum[@name='Status']/field[@name='REJECT_BUSY_WITH_REQ']"
			[Register ("REJECT_BUSY_WITH_REQ")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status RejectBusyWithReq {
				get {
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status> (_members.StaticFields.GetObjectValue ("REJECT_BUSY_WITH_REQ.Leu/nets/cynolia/threadIO/GuiCommandResp$Status;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommandResp']/enum[@name='Status']/field[@name='REJECT_CLOSED']"
			[Register ("REJECT_CLOSED")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status RejectClosed {
				get {
					// Nothing here is cached, so reading a property in a loop repeats the JNI
					// field lookup each time.
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status> (_members.StaticFields.GetObjectValue ("REJECT_CLOSED.Leu/nets/cynolia/threadIO/GuiCommandResp$Status;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommandResp']/enum[@name='Status']/field[@name='REJECT_PARAM']"
			[Register ("REJECT_PARAM")]
			public static global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status RejectParam {
				get {
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status> (_members.StaticFields.GetObjectValue ("REJECT_PARAM.Leu/nets/cynolia/threadIO/GuiCommandResp$Status;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// Handle of the Java class behind Status, taken from its own _members. The new
			/// modifier hides the outer and base class_ref so each type reports its own class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[EditorBrowsable (EditorBrowsableState.Never)]
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Lets the base Java.Lang.Object machinery use Status's member table rather than
				// one belonging to a base type.
				get { return _members; }
			}

			[EditorBrowsable (EditorBrowsableState.Never)]
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// ThresholdClass and ThresholdType report to the base class the Java class and
				// managed type this binding stands for.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[EditorBrowsable (EditorBrowsableState.Never)]
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The only constructor. It wraps an existing Java reference when the runtime needs a
			/// peer for a Java Status, and because it is internal, managed code cannot invent new
			/// enum values.
			/// </summary>
			internal Status (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommandResp']/enum[@name='Status']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Leu/nets/cynolia/threadIO/GuiCommandResp$Status;", "")]
			public static unsafe global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status ValueOf (string name)
			{
				// Converts the name to a new Java string local reference. The finally block
				// deletes it whether or not valueOf throws, so repeated calls do not pile up local
				// references.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// stackalloc holds the single JNI argument on the stack for the length of this
					// call, with no heap allocation.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Java's enum valueOf needs the exact constant name, for example
					// "REJECT_PARAM" and not "RejectParam". A name with no matching constant makes
					// Java throw IllegalArgumentException.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Leu/nets/cynolia/threadIO/GuiCommandResp$Status;", __args);
					return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommandResp']/enum[@name='Status']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Leu/nets/cynolia/threadIO/GuiCommandResp$Status;", "")]
			public static unsafe global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status[] Values ()
			{
				// Java's values() returns a new array of the constants in declaration order.
				// GetArray turns it into a managed Status[] and takes over the local reference, so
				// callers may change the result freely.
				return (global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Leu/nets/cynolia/threadIO/GuiCommandResp$Status;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status))!;
			}

			/// <summary>
			/// Member table for the Java enum class, keyed by its JNI name. Every field, method and
			/// class lookup in Status resolves through it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/threadIO/GuiCommandResp$Status", typeof (Status));
		}


		/// <summary>
		/// Class handle for GuiCommandResp itself, separate from the one held by Status.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when Java hands an existing GuiCommandResp to managed code. It is protected so
		/// managed subclasses can wrap Java objects too.
		/// </summary>
		protected GuiCommandResp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommandResp']/constructor[@name='GuiCommandResp' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.threadIO.GuiCommandResp.Status']]"
		[Register (".ctor", "(Leu/nets/cynolia/threadIO/GuiCommandResp$Status;)V", "")]
		public unsafe GuiCommandResp (global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status status) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle at zero. It is already non-zero only when the runtime is
			// building this object as the peer of a Java object that already exists, and creating
			// a second Java object would then orphan the first.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null status goes across as a null Java reference, so the Java constructor
				// decides what null means.
				__args [0] = new JniArgumentValue (status == null ? IntPtr.Zero : ((global::Java.Lang.Object) status).Handle);
				// Passing GetType() lets a managed subclass be created as its own Java class.
				// SetHandle runs before FinishCreateInstance so callbacks made by the Java
				// constructor can already find this peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Leu/nets/cynolia/threadIO/GuiCommandResp$Status;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Leu/nets/cynolia/threadIO/GuiCommandResp$Status;)V", this, __args);
			} finally {
				// Keeps the managed Status, and with it its Java reference, from being collected
				// while the handle read from it is still in use by the JNI call.
				global::System.GC.KeepAlive (status);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of getstatus. It is built on first request
		/// and reused afterwards.
		/// </summary>
		static Delegate? cb_getstatus;
#pragma warning disable 0169
		static Delegate GetGetstatusHandler ()
		{
			if (cb_getstatus == null)
				cb_getstatus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Getstatus);
			return cb_getstatus;
		}

		static IntPtr n_Getstatus (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the this-reference belongs to the Java caller and must
			// not be released here.
			var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed override's result becomes a new local reference owned by the Java
			// caller. A null Status returns as a null reference.
			return JNIEnv.ToLocalJniHandle (__this.Getstatus ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='GuiCommandResp']/method[@name='getstatus' and count(parameter)=0]"
		[Register ("getstatus", "()Leu/nets/cynolia/threadIO/GuiCommandResp$Status;", "GetGetstatusHandler")]
		public virtual unsafe global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status? Getstatus ()
		{
			// Virtual dispatch through Java, so an override in a Java subclass is honoured. The
			// result is nullable because the Java method may return null, for example after
			// construction with a null status.
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.GuiCommandResp.Status> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getstatus.()Leu/nets/cynolia/threadIO/GuiCommandResp$Status;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Member table for GuiCommandResp, used by the constructor and by Getstatus.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/threadIO/GuiCommandResp", typeof (GuiCommandResp));
	}
}
