/*
 * Exposes the Java class eu/nets/cynolia/threadIO/message/NetsMessageQueue to managed code as a
 * peer object whose Handle refers to the Java instance. Calls go both ways. Each property getter
 * calls the matching Java getter through the shared static _members table and wraps the reference
 * it returns. Each static n_ method is the entry point Java uses to reach a managed override; it
 * is bound through the lazily created delegate returned by the handler method named in the
 * Register attribute. The public constructor has to create the Java object first, because every
 * getter dispatches on this instance's handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.ThreadIO.Message;

// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='NetsMessageQueue']"
[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/message/NetsMessageQueue", DoNotGenerateAcw=true)]
public partial class NetsMessageQueue : global::Java.Lang.Object {


	/// <summary>
	/// Returns the JNI class reference for the Java class, taken from _members; the new modifier
	/// hides the base class's value, so callers in this assembly get this class and not
	/// java.lang.Object.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Tells the runtime which member table to use for this peer. It returns the same static
	/// _members that every outgoing call in this class uses, so method IDs for this Java class are
	/// cached in one place.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// ThresholdClass and ThresholdType name the Java class and managed type this binding level
	/// belongs to. The runtime compares them with an instance's real type when it dispatches calls,
	/// so both must describe the same class as _members.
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
	/// Built once per type from the Java class name and the managed type; it holds the method and
	/// constructor IDs that the getters and the constructor resolve by their JNI signature strings.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members =
		new global::Android.Runtime.XAPeerMembers ("eu/nets/cynolia/threadIO/message/NetsMessageQueue", typeof (NetsMessageQueue));

	/// <summary>
	/// Used when the runtime wraps a Java object that already exists, for example when an n_
	/// callback looks up the peer for native__this; transfer decides whether this peer takes over
	/// the given reference or only borrows it.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected NetsMessageQueue (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='NetsMessageQueue']/constructor[@name='NetsMessageQueue' and count(parameter)=2 and parameter[1][@type='eu.nets.cynolia.threadIO.message.QueueType'] and parameter[2][@type='eu.nets.cynolia.log.FileAccess']]"
	[Register (".ctor", "(Leu/nets/cynolia/threadIO/message/QueueType;Leu/nets/cynolia/log/FileAccess;)V", "")]
	public unsafe NetsMessageQueue (global::EU.Nets.Cynolia.ThreadIO.Message.QueueType? type, global::EU.Nets.Cynolia.Log.FileAccess? fileAccess) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// For an ordinary managed construction the base call leaves Handle at zero. It is already
		// set when this object is being built as the peer of an existing Java instance, and
		// returning here stops a second Java object from being created.
		if (Handle != IntPtr.Zero)
			return;

		try {
			// A null type or fileAccess is passed as a zero handle, which Java receives as null;
			// the cast to Java.Lang.Object is how this line reaches the handle of type.
			var __p0 = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			var __p1 = new JniArgumentValue ((fileAccess == null) ? IntPtr.Zero : fileAccess.Handle);
			// JNI signature of the Java constructor: a QueueType and a FileAccess argument and a
			// void return. It has to match the Register attribute above, or the constructor is not
			// found.
			const string __id = "(Leu/nets/cynolia/threadIO/message/QueueType;Leu/nets/cynolia/log/FileAccess;)V";
			// Creation is split in two steps. StartCreateInstance allocates the Java object for
			// the actual runtime type, which may be a managed subclass, and SetHandle binds it to
			// this peer and takes over the local reference. Only after that does
			// FinishCreateInstance run the Java constructor, so any callback made from that
			// constructor already finds this peer.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), stackalloc JniArgumentValue [] { __p0, __p1 });
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, stackalloc JniArgumentValue [] { __p0, __p1 });
		} finally {
			// Only raw handles were passed to Java, so both managed wrappers are kept reachable
			// until the calls have returned; otherwise they could be collected and their handles
			// released in the middle of a call.
			GC.KeepAlive (type);
			GC.KeepAlive (fileAccess);
		}
	}

	/// <summary>
	/// Cached delegate for n_GetEvent; it is created on the first request and reused for every
	/// later registration.
	/// </summary>
	static Delegate? cb_getEvent;
#pragma warning disable 0169
	/// <summary>
	/// Named in the Register attribute on Event. The runtime calls it when a managed subclass
	/// overrides Event, so that Java calls to getEvent are routed to n_GetEvent.
	/// </summary>
	static Delegate GetGetEventHandler ()
	{
		if (cb_getEvent == null)
			cb_getEvent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEvent);
		return cb_getEvent;
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	static IntPtr n_GetEvent (IntPtr jnienv, IntPtr native__this)
	{
		// Looks up the managed peer for the Java this without taking ownership of the reference.
		// It then reads Event, which dispatches to any override, and hands Java a new local
		// reference to the result.
		var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Event);
	}
#pragma warning restore 0169

	/// <summary>
	/// Each read calls Java getEvent on this instance and nothing is cached here, so two reads
	/// reflect whatever the Java side returns at that moment. GetObject takes ownership of the
	/// returned local reference and yields null for a null Java result.
	/// </summary>
	public virtual unsafe global::EU.Nets.Cynolia.ThreadIO.ManualResetEvent? Event {
		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='NetsMessageQueue']/method[@name='getEvent' and count(parameter)=0]"
		[Register ("getEvent", "()Leu/nets/cynolia/threadIO/ManualResetEvent;", "GetGetEventHandler")]
		get {
			const string __id = "getEvent.()Leu/nets/cynolia/threadIO/ManualResetEvent;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.ManualResetEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Cached delegate for n_GetList, created once on demand.
	/// </summary>
	static Delegate? cb_getList;
#pragma warning disable 0169
	static Delegate GetGetListHandler ()
	{
		if (cb_getList == null)
			cb_getList = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetList);
		return cb_getList;
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	static IntPtr n_GetList (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Converts the IList returned by List, which an override may supply, into a Java list
		// reference through JavaList before returning it to Java.
		return global::Android.Runtime.JavaList<global::EU.Nets.Cynolia.ThreadIO.Message.Message>.ToLocalJniHandle (__this.List);
	}
#pragma warning restore 0169

	/// <summary>
	/// The Java getter is declared to return java.util.ArrayList. FromJniHandle turns that
	/// reference into an IList of Message and takes ownership of the local reference.
	/// </summary>
	public virtual unsafe global::System.Collections.Generic.IList<global::EU.Nets.Cynolia.ThreadIO.Message.Message>? List {
		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='NetsMessageQueue']/method[@name='getList' and count(parameter)=0]"
		[Register ("getList", "()Ljava/util/ArrayList;", "GetGetListHandler")]
		get {
			const string __id = "getList.()Ljava/util/ArrayList;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JavaList<global::EU.Nets.Cynolia.ThreadIO.Message.Message>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Cached delegate for n_GetMessageFromQueueAndBlockOnThreadEmpty, filled on first use.
	/// </summary>
	static Delegate? cb_getMessageFromQueueAndBlockOnThreadEmpty;
#pragma warning disable 0169
	static Delegate GetGetMessageFromQueueAndBlockOnThreadEmptyHandler ()
	{
		if (cb_getMessageFromQueueAndBlockOnThreadEmpty == null)
			cb_getMessageFromQueueAndBlockOnThreadEmpty = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMessageFromQueueAndBlockOnThreadEmpty);
		return cb_getMessageFromQueueAndBlockOnThreadEmpty;
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	static IntPtr n_GetMessageFromQueueAndBlockOnThreadEmpty (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The Message produced by the managed property, possibly an override, goes back to Java as
		// a new local reference.
		return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.MessageFromQueueAndBlockOnThreadEmpty);
	}
#pragma warning restore 0169

	/// <summary>
	/// Although this is a property, every read makes a fresh call to the Java method
	/// getMessageFromQueueAndBlockOnThreadEmpty. Reading it, even from a debugger watch, therefore
	/// has whatever effect that Java method has.
	/// </summary>
	public virtual unsafe global::EU.Nets.Cynolia.ThreadIO.Message.Message? MessageFromQueueAndBlockOnThreadEmpty {
		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='NetsMessageQueue']/method[@name='getMessageFromQueueAndBlockOnThreadEmpty' and count(parameter)=0]"
		[Register ("getMessageFromQueueAndBlockOnThreadEmpty", "()Leu/nets/cynolia/threadIO/message/Message;", "GetGetMessageFromQueueAndBlockOnThreadEmptyHandler")]
		get {
			const string __id = "getMessageFromQueueAndBlockOnThreadEmpty.()Leu/nets/cynolia/threadIO/message/Message;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.Message> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Cached delegate for n_GetType, created on first use.
	/// </summary>
	static Delegate? cb_getType;
#pragma warning disable 0169
	static Delegate GetGetTypeHandler ()
	{
		if (cb_getType == null)
			cb_getType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetType);
		return cb_getType;
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming/AOT for these members is planned.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "Trimming/AOT for these members is planned.")]
	static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.NetsMessageQueue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Type);
	}
#pragma warning restore 0169

	/// <summary>
	/// Reads the queue's QueueType from Java on each access and returns null when the Java getter
	/// returns null.
	/// </summary>
	public virtual unsafe global::EU.Nets.Cynolia.ThreadIO.Message.QueueType? Type {
		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO.message']/class[@name='NetsMessageQueue']/method[@name='getType' and count(parameter)=0]"
		[Register ("getType", "()Leu/nets/cynolia/threadIO/message/QueueType;", "GetGetTypeHandler")]
		get {
			const string __id = "getType.()Leu/nets/cynolia/threadIO/message/QueueType;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.Message.QueueType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
