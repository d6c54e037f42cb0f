/*
 * Lets managed code call a Java object that implements the listener interface, and lets Java call
 * managed implementations of that same interface. Construction first checks the handle against the
 * interface class. It then pins the object's own runtime class as a global reference, which the
 * per-instance method-ID lookups and ThresholdClass use until Dispose releases it. Each outgoing
 * method converts its arguments to JNI values, resolves its method ID once and calls the Java
 * method. Each static n_ method does the reverse for calls arriving from Java, reached through a
 * delegate that its Get...Handler method builds once and caches.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.IO {

	/// <summary>
	/// Wraps a Java object that implements eu/nets/cynolia/io/PCLTcpServerIOListener. Managed code can
	/// then call it through IPCLTcpServerIOListener.
	/// </summary>
	[Register ("eu/nets/cynolia/io/PCLTcpServerIOListener", DoNotGenerateAcw=true)]
	internal class IPCLTcpServerIOListenerInvoker : global::Java.Lang.Object, IPCLTcpServerIOListener {
		/// <summary>
		/// Holds the JNI member cache for the interface type itself; java_class_ref reads the
		/// interface class from it, while method IDs are resolved against class_ref instead.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/io/PCLTcpServerIOListener", typeof (IPCLTcpServerIOListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object, set in the
		/// constructor and cleared in Dispose; IntPtr.Zero means it was never set or has been
		/// released.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed object bound to the handle, with transfer deciding whether this call
		/// takes ownership of the JNI reference.
		/// </summary>
		public static new IPCLTcpServerIOListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IPCLTcpServerIOListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor stores the handle, so an object whose class does not
		/// implement the interface is rejected with an InvalidCastException naming its actual
		/// class, and no wrapper is built around it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "eu.nets.cynolia.io.PCLTcpServerIOListener"));
			return handle;
		}

		/// <summary>
		/// Deleting and then zeroing the global class reference makes a repeated Dispose skip the
		/// delete instead of releasing the same reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IPCLTcpServerIOListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid in the current native
			// frame, so it is promoted to a global reference for the object's lifetime and the
			// local one is freed straight away.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of sendErrorToLinkLayer; it stays null until
		/// the handler getter first runs, and every later request reuses the same delegate.
		/// </summary>
		static Delegate? cb_sendErrorToLinkLayer_Leu_nets_cynolia_io_PCLTcpErrorReason_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSendErrorToLinkLayer_Leu_nets_cynolia_io_PCLTcpErrorReason_Ljava_lang_String_Handler ()
		{
			if (cb_sendErrorToLinkLayer_Leu_nets_cynolia_io_PCLTcpErrorReason_Ljava_lang_String_ == null)
				cb_sendErrorToLinkLayer_Leu_nets_cynolia_io_PCLTcpErrorReason_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SendErrorToLinkLayer_Leu_nets_cynolia_io_PCLTcpErrorReason_Ljava_lang_String_);
			return cb_sendErrorToLinkLayer_Leu_nets_cynolia_io_PCLTcpErrorReason_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for Java calling sendErrorToLinkLayer: it finds the managed peer of the Java
		/// object, wraps the reason object and copies the string without taking ownership of any
		/// incoming reference, then calls the managed implementation. A Java null for either
		/// argument arrives as null.
		/// </summary>
		static void n_SendErrorToLinkLayer_Leu_nets_cynolia_io_PCLTcpErrorReason_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::EU.Nets.Cynolia.IO.IPCLTcpServerIOListener __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.IO.IPCLTcpServerIOListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.IO.PCLTcpErrorReason? p0 = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.IO.PCLTcpErrorReason> (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SendErrorToLinkLayer (p0!, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Kept per instance because the ID is resolved against this object's own class in
		/// class_ref; IntPtr.Zero means not yet looked up, so only the first call pays for
		/// GetMethodID.
		/// </summary>
		IntPtr id_sendErrorToLinkLayer_Leu_nets_cynolia_io_PCLTcpErrorReason_Ljava_lang_String_;
		public unsafe void SendErrorToLinkLayer (global::EU.Nets.Cynolia.IO.PCLTcpErrorReason? p0, string? p1)
		{
			if (id_sendErrorToLinkLayer_Leu_nets_cynolia_io_PCLTcpErrorReason_Ljava_lang_String_ == IntPtr.Zero)
				id_sendErrorToLinkLayer_Leu_nets_cynolia_io_PCLTcpErrorReason_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "sendErrorToLinkLayer", "(Leu/nets/cynolia/io/PCLTcpErrorReason;Ljava/lang/String;)V");
			// The string is copied into a new Java string whose local reference is deleted after
			// the call; the reason object is passed by its existing handle, or IntPtr.Zero as a
			// Java null.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (Handle, id_sendErrorToLinkLayer_Leu_nets_cynolia_io_PCLTcpErrorReason_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate? cb_sendLog_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSendLog_Ljava_lang_String_Handler ()
		{
			if (cb_sendLog_Ljava_lang_String_ == null)
				cb_sendLog_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SendLog_Ljava_lang_String_);
			return cb_sendLog_Ljava_lang_String_;
		}

		static void n_SendLog_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::EU.Nets.Cynolia.IO.IPCLTcpServerIOListener __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.IO.IPCLTcpServerIOListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SendLog (p0);
		}
#pragma warning restore 0169

		IntPtr id_sendLog_Ljava_lang_String_;
		public unsafe void SendLog (string? p0)
		{
			if (id_sendLog_Ljava_lang_String_ == IntPtr.Zero)
				id_sendLog_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "sendLog", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_sendLog_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate? cb_sendNotificationToLinkLayer_Leu_nets_cynolia_io_PCLTcpNotificationType_;
#pragma warning disable 0169
		static Delegate GetSendNotificationToLinkLayer_Leu_nets_cynolia_io_PCLTcpNotificationType_Handler ()
		{
			if (cb_sendNotificationToLinkLayer_Leu_nets_cynolia_io_PCLTcpNotificationType_ == null)
				cb_sendNotificationToLinkLayer_Leu_nets_cynolia_io_PCLTcpNotificationType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SendNotificationToLinkLayer_Leu_nets_cynolia_io_PCLTcpNotificationType_);
			return cb_sendNotificationToLinkLayer_Leu_nets_cynolia_io_PCLTcpNotificationType_;
		}

		static void n_SendNotificationToLinkLayer_Leu_nets_cynolia_io_PCLTcpNotificationType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::EU.Nets.Cynolia.IO.IPCLTcpServerIOListener __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.IO.IPCLTcpServerIOListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.IO.PCLTcpNotificationType? p0 = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.IO.PCLTcpNotificationType> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SendNotificationToLinkLayer (p0!);
		}
#pragma warning restore 0169

		IntPtr id_sendNotificationToLinkLayer_Leu_nets_cynolia_io_PCLTcpNotificationType_;
		/// <summary>
		/// Passes the notification object's handle directly, so unlike the string-taking methods
		/// there is no local reference to free afterwards.
		/// </summary>
		public unsafe void SendNotificationToLinkLayer (global::EU.Nets.Cynolia.IO.PCLTcpNotificationType? p0)
		{
			if (id_sendNotificationToLinkLayer_Leu_nets_cynolia_io_PCLTcpNotificationType_ == IntPtr.Zero)
				id_sendNotificationToLinkLayer_Leu_nets_cynolia_io_PCLTcpNotificationType_ = JNIEnv.GetMethodID (class_ref, "sendNotificationToLinkLayer", "(Leu/nets/cynolia/io/PCLTcpNotificationType;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_sendNotificationToLinkLayer_Leu_nets_cynolia_io_PCLTcpNotificationType_, __args);
		}

		static Delegate? cb_sendToLinkLayer_arrayB;
#pragma warning disable 0169
		static Delegate GetSendToLinkLayer_arrayBHandler ()
		{
			if (cb_sendToLinkLayer_arrayB == null)
				cb_sendToLinkLayer_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SendToLinkLayer_arrayB);
			return cb_sendToLinkLayer_arrayB;
		}

		/// <summary>
		/// The byte array is copied out of Java into a new managed array; after the managed
		/// implementation runs, its contents are copied back into the Java array so bytes it
		/// changed are visible to the Java caller. A null array skips the copy back.
		/// </summary>
		static void n_SendToLinkLayer_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::EU.Nets.Cynolia.IO.IPCLTcpServerIOListener __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.IO.IPCLTcpServerIOListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SendToLinkLayer (p0);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		IntPtr id_sendToLinkLayer_arrayB;
		public unsafe void SendToLinkLayer (byte[]? p0)
		{
			if (id_sendToLinkLayer_arrayB == IntPtr.Zero)
				id_sendToLinkLayer_arrayB = JNIEnv.GetMethodID (class_ref, "sendToLinkLayer", "([B)V");
			// NewArray copies the managed bytes into a new Java array; after the Java method
			// returns, CopyArray writes that array back into p0, so changes made on the Java side
			// reach the caller. For example, if Java sets element 0 of a two-byte array to 7,
			// p0[0] is 7 when this method returns.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_sendToLinkLayer_arrayB, __args);
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
