/*
 * Exposes the Java class NetsMessageQueueMap. Its calls look up a NetsMessageQueueHandler and a
 * queue name for a QueueType and pass a FileAccess through Init. No public constructor is
 * declared. Managed code obtains an instance from the static Instance property, which calls Java
 * getInstance, or through the protected handle constructor when the runtime wraps an existing Java
 * object. Every instance method sends its arguments through the shared _members table and wraps
 * the returned reference. Each also has a static n_ callback and a cached delegate, so Java can
 * reach a managed override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.ThreadIO.Message;

[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/message/NetsMessageQueueMap", DoNotGenerateAcw=true)]
public partial class NetsMessageQueueMap : global::Java.Lang.Object {


	/// <summary>
	/// Class reference for NetsMessageQueueMap; the static getInstance call in Instance resolves
	/// against the same class held in _members.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Points the runtime at this class's member table.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// ThresholdClass and ThresholdType are used by the runtime when it dispatches calls, so they
	/// must name the same class as _members.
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
	/// Shared by all the instance calls and by the static getInstance call.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members =
		new global::Android.Runtime.XAPeerMembers ("eu/nets/cynolia/threadIO/message/NetsMessageQueueMap", typeof (NetsMessageQueueMap));

	/// <summary>
	/// Wraps a Java object that already exists, such as the one returned by Instance; transfer says
	/// whether this peer takes over the reference.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected NetsMessageQueueMap (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	/// <summary>
	/// Cached delegate for n_GetMessageQueueHandler_Leu_nets_cynolia_threadIO_message_QueueType_,
	/// created on first request.
	/// </summary>
	static Delegate? cb_getMessageQueueHandler_Leu_nets_cynolia_threadIO_message_QueueType_;
#pragma warning disable 0169
	static Delegate GetGetMessageQueueHandler_Leu_nets_cynolia_threadIO_message_QueueType_Handler ()
	{
		if (cb_getMessageQueueHandler_Leu_nets_cynolia_threadIO_message_QueueType_ == null)
			cb_getMessageQueueHandler_Leu_nets_cynolia_threadIO_message_QueueType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetMessageQueueHandler_Leu_nets_cynolia_threadIO_message_QueueType_);
		return cb_getMessageQueueHandler_Leu_nets_cynolia_threadIO_message_QueueType_;
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	static IntPtr n_GetMessageQueueHandler_Leu_nets_cynolia_threadIO_message_QueueType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_queueType)
	{
		var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The QueueType argument is wrapped without taking ownership, because Java still owns the
		// reference it passed.
		var queueType = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.QueueType> (native_queueType, JniHandleOwnership.DoNotTransfer)!;
		// The handler returned by the managed method goes back to Java as a new local reference.
		return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetMessageQueueHandler (queueType));
	}
#pragma warning restore 0169

	[Register ("getMessageQueueHandler", "(Leu/nets/cynolia/threadIO/message/QueueType;)Leu/nets/cynolia/threadIO/message/NetsMessageQueueHandler;", "GetGetMessageQueueHandler_Leu_nets_cynolia_threadIO_message_QueueType_Handler")]
	public virtual unsafe global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueHandler? GetMessageQueueHandler (global::EU.Nets.Cynolia.ThreadIO.Message.QueueType? queueType)
	{
		try {
			// A null queueType becomes a zero handle, that is Java null. The method returns null
			// when Java returns null, so the nullable result needs checking.
			var __p0 = new JniArgumentValue ((queueType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) queueType).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (
				"getMessageQueueHandler.(Leu/nets/cynolia/threadIO/message/QueueType;)Leu/nets/cynolia/threadIO/message/NetsMessageQueueHandler;", this,
				stackalloc JniArgumentValue [] { __p0 });
			// Wraps the handler and takes ownership of the returned local reference; if that Java
			// handler already has a managed peer, GetObject returns that peer.
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueHandler> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps queueType reachable until Java has returned, because only its handle was
			// passed.
			GC.KeepAlive (queueType);
		}
	}

	/// <summary>
	/// Cached delegate for n_GetQueueName_Leu_nets_cynolia_threadIO_message_QueueType_, created on
	/// first request.
	/// </summary>
	static Delegate? cb_getQueueName_Leu_nets_cynolia_threadIO_message_QueueType_;
#pragma warning disable 0169
	static Delegate GetGetQueueName_Leu_nets_cynolia_threadIO_message_QueueType_Handler ()
	{
		if (cb_getQueueName_Leu_nets_cynolia_threadIO_message_QueueType_ == null)
			cb_getQueueName_Leu_nets_cynolia_threadIO_message_QueueType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetQueueName_Leu_nets_cynolia_threadIO_message_QueueType_);
		return cb_getQueueName_Leu_nets_cynolia_threadIO_message_QueueType_;
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	static IntPtr n_GetQueueName_Leu_nets_cynolia_threadIO_message_QueueType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_queueType)
	{
		var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var queueType = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.QueueType> (native_queueType, JniHandleOwnership.DoNotTransfer)!;
		// Unlike the callbacks that return objects, this one turns the managed string into a new
		// Java string for the return value.
		return global::Android.Runtime.JNIEnv.NewString (__this.GetQueueName (queueType));
	}
#pragma warning restore 0169

	[Register ("getQueueName", "(Leu/nets/cynolia/threadIO/message/QueueType;)Ljava/lang/String;", "GetGetQueueName_Leu_nets_cynolia_threadIO_message_QueueType_Handler")]
	public virtual unsafe string? GetQueueName (global::EU.Nets.Cynolia.ThreadIO.Message.QueueType? queueType)
	{
		try {
			var __p0 = new JniArgumentValue ((queueType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) queueType).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (
				"getQueueName.(Leu/nets/cynolia/threadIO/message/QueueType;)Ljava/lang/String;", this,
				stackalloc JniArgumentValue [] { __p0 });
			// Converts the returned Java string into a managed string and releases the local
			// reference through TransferLocalRef.
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			GC.KeepAlive (queueType);
		}
	}

	/// <summary>
	/// Cached delegate for n_Init_Leu_nets_cynolia_log_FileAccess_, created on first request.
	/// </summary>
	static Delegate? cb_init_Leu_nets_cynolia_log_FileAccess_;
#pragma warning disable 0169
	static Delegate GetInit_Leu_nets_cynolia_log_FileAccess_Handler ()
	{
		if (cb_init_Leu_nets_cynolia_log_FileAccess_ == null)
			cb_init_Leu_nets_cynolia_log_FileAccess_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Init_Leu_nets_cynolia_log_FileAccess_);
		return cb_init_Leu_nets_cynolia_log_FileAccess_;
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	static void n_Init_Leu_nets_cynolia_log_FileAccess_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fileAccess)
	{
		var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// A Java null fileAccess reaches the managed Init as null; the ! only affects nullability
		// analysis.
		var fileAccess = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Log.FileAccess> (native_fileAccess, JniHandleOwnership.DoNotTransfer);
		__this.Init (fileAccess!);
	}
#pragma warning restore 0169

	/// <summary>
	/// Passes fileAccess to Java init on this instance. What it sets up, and whether it has to come
	/// before the lookups, is decided on the Java side.
	/// </summary>
	[Register ("init", "(Leu/nets/cynolia/log/FileAccess;)V", "GetInit_Leu_nets_cynolia_log_FileAccess_Handler")]
	public virtual unsafe void Init (global::EU.Nets.Cynolia.Log.FileAccess? fileAccess)
	{
		try {
			var __p0 = new JniArgumentValue ((fileAccess == null) ? IntPtr.Zero : fileAccess.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (
				"init.(Leu/nets/cynolia/log/FileAccess;)V", this,
				stackalloc JniArgumentValue [] { __p0 });
		} finally {
			// Keeps fileAccess reachable until the Java call returns.
			GC.KeepAlive (fileAccess);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='NetsMessageQueueMap']/method[@name='getInstance' and count(parameter)=0]"
	public static unsafe global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueMap? Instance {
		// The empty connector in this Register attribute registers no handler, so this static
		// getter cannot be overridden from managed code. Each read calls Java getInstance through
		// the static member table with no arguments.
		[Register ("getInstance", "()Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;", "")]
		get {
			const string __id = "getInstance.()Leu/nets/cynolia/threadIO/message/NetsMessageQueueMap;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Wraps the returned object and takes ownership of the local reference; an existing
			// peer for the same Java object is reused, so repeated reads give one managed object
			// while Java keeps returning the same instance.
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueueMap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
