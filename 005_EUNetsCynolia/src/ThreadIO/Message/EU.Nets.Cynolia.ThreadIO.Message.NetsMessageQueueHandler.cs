/*
 * Wraps the Java class NetsMessageQueueHandler, which is built around a NetsMessageQueue, and
 * forwards counting, receiving and sending of Message objects to it over JNI. Managed calls go out
 * through the shared _members table. Java calls to an overridden method come back through a static
 * n_ callback, which finds the managed peer, converts the Java arguments and calls the virtual
 * managed method. The string argument of Receive and Send each becomes a temporary Java string,
 * deleted once the call returns, whether it returned normally or threw. The two Send overloads
 * have different JNI signatures, so each has its own callback and cached delegate.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.ThreadIO.Message;

// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='NetsMessageQueueHandler']"
[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/message/NetsMessageQueueHandler", DoNotGenerateAcw=true)]
public partial class NetsMessageQueueHandler : global::Java.Lang.Object {


	/// <summary>
	/// JNI class reference for NetsMessageQueueHandler; it hides the base class value for callers
	/// in this assembly.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Returns the static member table, so method lookups for this peer use
	/// NetsMessageQueueHandler's method IDs.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// The runtime compares ThresholdClass and ThresholdType with an instance's real type when it
	/// dispatches calls, so they must name the same Java class and managed type as _members.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// One table per type, keyed by the Java class name; every outgoing call below resolves its
	/// method through it by signature string.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members =
		new global::Android.Runtime.XAPeerMembers ("eu/nets/cynolia/threadIO/message/NetsMessageQueueHandler", typeof (NetsMessageQueueHandler));

	/// <summary>
	/// Used when the runtime wraps an existing Java handler, such as the result of
	/// NetsMessageQueueMap.GetMessageQueueHandler or the native__this of a callback.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected NetsMessageQueueHandler (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='NetsMessageQueueHandler']/constructor[@name='NetsMessageQueueHandler' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.threadIO.message.NetsMessageQueue']]"
	[Register (".ctor", "(Leu/nets/cynolia/threadIO/message/NetsMessageQueue;)V", "")]
	public unsafe NetsMessageQueueHandler (global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueue? queue) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Handle is already set when this object becomes the peer of a Java instance that was
		// created first; returning here avoids allocating another Java handler.
		if (Handle != IntPtr.Zero)
			return;

		try {
			// A null queue reaches the Java constructor as null; nothing on the managed side
			// rejects it.
			var __p0 = new JniArgumentValue ((queue == null) ? IntPtr.Zero : queue.Handle);
			const string __id = "(Leu/nets/cynolia/threadIO/message/NetsMessageQueue;)V";
			// The steps run in this order: allocate, bind the handle, then run the Java
			// constructor. The handle must belong to this peer before the constructor runs, so
			// callbacks made during construction can find it.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), stackalloc JniArgumentValue [] { __p0 });
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, stackalloc JniArgumentValue [] { __p0 });
		} finally {
			// Keeps queue reachable until the Java constructor has returned, because only its raw
			// handle was passed.
			GC.KeepAlive (queue);
		}
	}

	/// <summary>
	/// Cached delegate for n_NumberOfMessagesInQueue, created on first request.
	/// </summary>
	static Delegate? cb_numberOfMessagesInQueue;
#pragma warning disable 0169
	/// <summary>
	/// Named in the Register attribute; the runtime asks for it when a managed subclass overrides
	/// NumberOfMessagesInQueue.
	/// </summary>
	static Delegate GetNumberOfMessagesInQueueHandler ()
	{
		if (cb_numberOfMessagesInQueue == null)
			cb_numberOfMessagesInQueue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_NumberOfMessagesInQueue);
		return cb_numberOfMessagesInQueue;
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	static int n_NumberOfMessagesInQueue (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The int goes back to Java as it is, so no reference has to be created or released.
		return __this.NumberOfMessagesInQueue ();
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='NetsMessageQueueHandler']/method[@name='numberOfMessagesInQueue' and count(parameter)=0]"
	[Register ("numberOfMessagesInQueue", "()I", "GetNumberOfMessagesInQueueHandler")]
	public virtual unsafe int NumberOfMessagesInQueue ()
	{
		const string __id = "numberOfMessagesInQueue.()I";
		// A virtual Java call with no arguments. The Java int is returned unchanged, so the result
		// is whatever count the Java side reports at the moment of the call.
		var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		return __rm;
	}

	/// <summary>
	/// Cached delegate for n_Receive_Ljava_lang_String_I, built on first request.
	/// </summary>
	static Delegate? cb_receive_Ljava_lang_String_I;
#pragma warning disable 0169
	static Delegate GetReceive_Ljava_lang_String_IHandler ()
	{
		if (cb_receive_Ljava_lang_String_I == null)
			cb_receive_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_Receive_Ljava_lang_String_I);
		return cb_receive_Ljava_lang_String_I;
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	static IntPtr n_Receive_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_receiver, int timeoutMs)
	{
		var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The Java string stays owned by the caller (DoNotTransfer) and is only converted into a
		// managed string for Receive.
		var receiver = global::Android.Runtime.JNIEnv.GetString (native_receiver, JniHandleOwnership.DoNotTransfer)!;
		// The result of Receive, which an override may supply, goes back to Java as a new local
		// reference.
		return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Receive (receiver, timeoutMs));
	}
#pragma warning restore 0169

	/// <summary>
	/// The JNI signature, a String and an int returning a Message, identifies the Java method.
	/// timeoutMs is passed on unchanged with no range check here, so the Java side decides what
	/// zero or negative values mean.
	/// </summary>
	[Register ("receive", "(Ljava/lang/String;I)Leu/nets/cynolia/threadIO/message/Message;", "GetReceive_Ljava_lang_String_IHandler")]
	public virtual unsafe global::EU.Nets.Cynolia.ThreadIO.Message.Message? Receive (string? receiver, int timeoutMs)
	{
		// Creates a Java string holding receiver as a local reference that this method owns.
		var native_receiver = global::Android.Runtime.JNIEnv.NewString (receiver);
		try {
			var __p0 = new JniArgumentValue (native_receiver);
			var __p1 = new JniArgumentValue (timeoutMs);
			const string __id = "receive.(Ljava/lang/String;I)Leu/nets/cynolia/threadIO/message/Message;";
			// A virtual call with the receiver string and the timeout. The result handle is
			// wrapped with ownership of the local reference, which gives null when Java returns
			// null.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, stackalloc JniArgumentValue [] { __p0, __p1 });
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Deleting the local reference in finally releases the temporary Java string even when
			// the Java call throws.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_receiver);
		}
	}

	/// <summary>
	/// Cached delegate for the callback of the two-argument Send; the overload with placeFirst has
	/// its own.
	/// </summary>
	static Delegate? cb_send_Ljava_lang_String_Leu_nets_cynolia_threadIO_message_Message_;
#pragma warning disable 0169
	static Delegate GetSend_Ljava_lang_String_Leu_nets_cynolia_threadIO_message_Message_Handler ()
	{
		if (cb_send_Ljava_lang_String_Leu_nets_cynolia_threadIO_message_Message_ == null)
			cb_send_Ljava_lang_String_Leu_nets_cynolia_threadIO_message_Message_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Send_Ljava_lang_String_Leu_nets_cynolia_threadIO_message_Message_);
		return cb_send_Ljava_lang_String_Leu_nets_cynolia_threadIO_message_Message_;
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	static void n_Send_Ljava_lang_String_Leu_nets_cynolia_threadIO_message_Message_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sender, IntPtr native_msg)
	{
		var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The sender string is converted from the Java reference without taking ownership, and msg
		// is looked up as the managed peer of the Java Message.
		var sender = global::Android.Runtime.JNIEnv.GetString (native_sender, JniHandleOwnership.DoNotTransfer)!;
		var msg = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (native_msg, JniHandleOwnership.DoNotTransfer);
		// Calls the two-argument managed Send, so an override of this overload handles the calls
		// Java makes to send(String, Message).
		__this.Send (sender, msg!);
	}
#pragma warning restore 0169

	[Register ("send", "(Ljava/lang/String;Leu/nets/cynolia/threadIO/message/Message;)V", "GetSend_Ljava_lang_String_Leu_nets_cynolia_threadIO_message_Message_Handler")]
	public virtual unsafe void Send (string? sender, global::EU.Nets.Cynolia.ThreadIO.Message.Message? msg)
	{
		// Temporary Java string for sender, owned here and deleted in the finally block.
		var native_sender = global::Android.Runtime.JNIEnv.NewString (sender);
		try {
			var __p0 = new JniArgumentValue (native_sender);
			// A null msg reaches Java as null.
			var __p1 = new JniArgumentValue ((msg == null) ? IntPtr.Zero : msg.Handle);
			// The signature string is passed inline and selects the Java overload without the
			// boolean.
			_members.InstanceMethods.InvokeVirtualVoidMethod (
				"send.(Ljava/lang/String;Leu/nets/cynolia/threadIO/message/Message;)V", this,
				stackalloc JniArgumentValue [] { __p0, __p1 });
		} finally {
			// Deletes the temporary sender string. msg is kept alive until Java has returned
			// because Java saw only its raw handle; sender needs no KeepAlive because Java
			// received a separate string.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sender);
			GC.KeepAlive (msg);
		}
	}

	/// <summary>
	/// Cached delegate for the callback of the Send overload that takes placeFirst.
	/// </summary>
	static Delegate? cb_send_Ljava_lang_String_Leu_nets_cynolia_threadIO_message_Message_Z;
#pragma warning disable 0169
	static Delegate GetSend_Ljava_lang_String_Leu_nets_cynolia_threadIO_message_Message_ZHandler ()
	{
		if (cb_send_Ljava_lang_String_Leu_nets_cynolia_threadIO_message_Message_Z == null)
			cb_send_Ljava_lang_String_Leu_nets_cynolia_threadIO_message_Message_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZ_V) n_Send_Ljava_lang_String_Leu_nets_cynolia_threadIO_message_Message_Z);
		return cb_send_Ljava_lang_String_Leu_nets_cynolia_threadIO_message_Message_Z;
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	static void n_Send_Ljava_lang_String_Leu_nets_cynolia_threadIO_message_Message_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_sender, IntPtr native_msg, bool placeFirst)
	{
		var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var sender = global::Android.Runtime.JNIEnv.GetString (native_sender, JniHandleOwnership.DoNotTransfer)!;
		var msg = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (native_msg, JniHandleOwnership.DoNotTransfer);
		// Forwards the boolean unchanged, so the three-argument managed Send, not the two-argument
		// one, handles Java calls to send(String, Message, boolean).
		__this.Send (sender, msg!, placeFirst);
	}
#pragma warning restore 0169

	/// <summary>
	/// Works like the two-argument Send, with placeFirst added as the JNI boolean Z in the
	/// signature. How the flag affects the queue is decided by the Java method.
	/// </summary>
	[Register ("send", "(Ljava/lang/String;Leu/nets/cynolia/threadIO/message/Message;Z)V", "GetSend_Ljava_lang_String_Leu_nets_cynolia_threadIO_message_Message_ZHandler")]
	public virtual unsafe void Send (string? sender, global::EU.Nets.Cynolia.ThreadIO.Message.Message? msg, bool placeFirst)
	{
		var native_sender = global::Android.Runtime.JNIEnv.NewString (sender);
		try {
			var __p0 = new JniArgumentValue (native_sender);
			var __p1 = new JniArgumentValue ((msg == null) ? IntPtr.Zero : msg.Handle);
			// placeFirst is the third JNI argument; the order of the argument array has to match
			// the signature.
			var __p2 = new JniArgumentValue (placeFirst);
			_members.InstanceMethods.InvokeVirtualVoidMethod (
				"send.(Ljava/lang/String;Leu/nets/cynolia/threadIO/message/Message;Z)V", this,
				stackalloc JniArgumentValue [] { __p0, __p1, __p2 });
		} finally {
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sender);
			GC.KeepAlive (msg);
		}
	}

}
