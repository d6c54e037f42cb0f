/*
 * Wraps the Java class IpQueueThread, a ComThread subclass, together with its nested
 * SendBufferInterface. The public constructor creates the Java object from a BlockingQueue, a
 * SendBufferInterface object and a CountDownLatch, and binds it to this managed instance. Cancel
 * runs in both directions: a managed call invokes Java's cancel, and the connector
 * GetCancelHandler gives Java a delegate that routes cancel to a managed override.
 * ISendBufferInterfaceInvoker adapts any Java SendBufferInterface object so its write method takes
 * a managed byte array.
 */
using Android.Runtime;
using System;
using Com.Sybeno.Pclservice;
using Java.Interop;
using Java.Util.Concurrent;

namespace Com.Sybeno.Pclservice;

[Register("com/sybeno/pclservice/IpQueueThread", DoNotGenerateAcw = true)]
public class IpQueueThread : ComThread {
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/IpQueueThread", typeof (IpQueueThread));

	/// <summary>
	/// The new keyword hides ComThread's class_ref, so code here resolves against IpQueueThread's
	/// own Java class.
	/// </summary>
	internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

	public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

	/// <summary>
	/// Unlike the invoker below, the threshold is the fixed IpQueueThread class, not the runtime
	/// class of the instance.
	/// </summary>
	protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

	protected override global::System.Type ThresholdType => _members.ManagedPeerType;

	/// <summary>
	/// Wraps an existing Java instance; transfer decides who owns javaReference.
	/// </summary>
	protected IpQueueThread (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	static Delegate? cb_cancel;
	// Metadata.xml XPath class reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='IpQueueThread']"
	[Register(".ctor", "(Ljava/util/concurrent/BlockingQueue;Lcom/sybeno/pclservice/IpQueueThread$SendBufferInterface;Ljava/util/concurrent/CountDownLatch;)V", "")]
	public unsafe IpQueueThread(IBlockingQueue? d, global::Com.Sybeno.Pclservice.IpQueueThread.ISendBufferInterface? sendBufferInterface, CountDownLatch? latch) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// The base constructor is given a zero handle. A nonzero Handle here means this object is
		// already bound to a Java instance, so no second Java object is created.
		if (Handle != IntPtr.Zero)
			return;

		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((d == null) ? IntPtr.Zero : ((global::Java.Lang.Object) d).Handle);
			__args [1] = new JniArgumentValue ((sendBufferInterface == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sendBufferInterface).Handle);
			__args [2] = new JniArgumentValue ((latch == null) ? IntPtr.Zero : ((global::Java.Lang.Object) latch).Handle);
			// StartCreateInstance allocates the Java object for this.GetType(), SetHandle takes
			// over the returned local reference, and FinishCreateInstance then runs the Java
			// constructor with the same three arguments. Null arguments are passed as zero
			// handles, which Java sees as null.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/concurrent/BlockingQueue;Lcom/sybeno/pclservice/IpQueueThread$SendBufferInterface;Ljava/util/concurrent/CountDownLatch;)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/concurrent/BlockingQueue;Lcom/sybeno/pclservice/IpQueueThread$SendBufferInterface;Ljava/util/concurrent/CountDownLatch;)V", this, __args);
		} finally {
			// Keeps the three managed arguments reachable until the JNI calls finish, so the
			// handles copied into __args stay valid throughout construction.
			global::System.GC.KeepAlive (d);
			global::System.GC.KeepAlive (sendBufferInterface);
			global::System.GC.KeepAlive (latch);
		}
	}

#pragma warning disable 0169
	static Delegate GetCancelHandler ()
	{
		if (cb_cancel == null)
			cb_cancel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Cancel);
		return cb_cancel;
	}

	static void n_Cancel (IntPtr jnienv, IntPtr native__this)
	{
		// Finds the managed IpQueueThread for native__this without taking ownership of the
		// reference, then calls its possibly overridden Cancel.
		var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IpQueueThread> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.Cancel ();
	}
#pragma warning restore 0169

	[Register ("cancel", "()V", "GetCancelHandler")]
	protected virtual unsafe void Cancel ()
	{
		// Invokes Java's cancel()V on this object with no arguments.
		_members.InstanceMethods.InvokeVirtualVoidMethod ("cancel.()V", this, null);
	}

	/// <summary>
	/// The third Register argument names the invoker type that stands in when a Java
	/// SendBufferInterface object has no managed implementation.
	/// </summary>
	[Register ("com/sybeno/pclservice/IpQueueThread$SendBufferInterface", "", "Com.Sybeno.Pclservice.IpQueueThread/ISendBufferInterfaceInvoker")]
	public interface ISendBufferInterface : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='IpQueueThread.SendBufferInterface']/method[@name='write' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("write", "([B)V", "GetWrite_arrayBHandler:Com.Sybeno.Pclservice.IpQueueThread/ISendBufferInterfaceInvoker, VelbeTra")]
		void Write (byte[]? p0);
	}

	/// <summary>
	/// Same adapter pattern as the callback invoker. It validates the handle, holds a global
	/// reference to the object's runtime class, and caches the write method ID per instance.
	/// </summary>
	[Register ("com/sybeno/pclservice/IpQueueThread$SendBufferInterface", DoNotGenerateAcw=true)]
	internal class ISendBufferInterfaceInvoker : global::Java.Lang.Object, IDisposable, global::Android.Runtime.IJavaObject, global::Com.Sybeno.Pclservice.IpQueueThread.ISendBufferInterface {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/IpQueueThread$SendBufferInterface", typeof (ISendBufferInterfaceInvoker));

		IntPtr class_ref;

		static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => class_ref;

		protected override global::System.Type ThresholdType => _members.ManagedPeerType;

		public static new global::Com.Sybeno.Pclservice.IpQueueThread.ISendBufferInterface? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IpQueueThread.ISendBufferInterface> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects a handle whose object does not implement SendBufferInterface before the base
			// constructor stores it.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				                                               JNIEnv.GetClassNameFromInstance (handle), "com.sybeno.pclservice.IpQueueThread.SendBufferInterface"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference once and zeroes it, so a repeated Dispose does
			// not free it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISendBufferInterfaceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass is promoted to a global one and then
			// freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_write_arrayB;
#pragma warning disable 0169
		static Delegate GetWrite_arrayBHandler ()
		{
			if (cb_write_arrayB == null)
				cb_write_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Write_arrayB);
			return cb_write_arrayB;
		}

		static void n_Write_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sybeno.Pclservice.IpQueueThread.ISendBufferInterface __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IpQueueThread.ISendBufferInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java array is copied into a managed byte[] and copied back after Write returns,
			// so edits made by the managed implementation reach Java. A zero handle gives null and
			// skips the copy.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.Write (p0);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		IntPtr id_write_arrayB;
		public unsafe void Write (byte[]? p0)
		{
			if (id_write_arrayB == IntPtr.Zero)
				id_write_arrayB = JNIEnv.GetMethodID (class_ref, "write", "([B)V");
			// NewArray copies p0 into a new Java byte[] local reference. After the call, the
			// Java-side contents are copied back into p0 and the reference is freed, but only when
			// p0 is not null.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_write_arrayB, __args);
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
