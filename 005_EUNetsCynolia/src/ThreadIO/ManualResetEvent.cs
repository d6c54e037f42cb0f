/*
 * Wraps a Java class that takes a signalled flag at construction and offers reset, set and
 * waitOne(int). Each of these three is forwarded to Java with a virtual call. Each has a cached
 * handler delegate named in its Register attribute, which lets Java reach a managed override: the
 * matching n_ method finds the managed peer and calls the virtual method on it. This type is
 * unrelated to System.Threading.ManualResetEvent, and within this namespace the short name
 * resolves here.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.ThreadIO {
	// Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='ManualResetEvent']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/threadIO/ManualResetEvent", DoNotGenerateAcw=true)]
	public partial class ManualResetEvent : global::Java.Lang.Object {

		internal new static IntPtr class_ref {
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
		/// Wraps an existing Java ManualResetEvent handed to managed code.
		/// </summary>
		protected ManualResetEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='ManualResetEvent']/constructor[@name='ManualResetEvent' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register (".ctor", "(Z)V", "")]
		public unsafe ManualResetEvent (bool signalled) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when the runtime is binding this peer to an existing Java object.
			if (Handle != IntPtr.Zero)
				return;

			// The flag travels as a Java boolean in a one-slot stack buffer, matching the (Z)V
			// constructor signature.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (signalled);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Z)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Z)V", this, __args);
		}

		/// <summary>
		/// Delegate cache for reset, filled on first request from GetResetHandler.
		/// </summary>
		static Delegate? cb_reset;
#pragma warning disable 0169
		static Delegate GetResetHandler ()
		{
			if (cb_reset == null)
				cb_reset = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Reset);
			return cb_reset;
		}

		static void n_Reset (IntPtr jnienv, IntPtr native__this)
		{
			// The Java caller owns this reference, hence DoNotTransfer. The call then runs the
			// managed Reset, which may be an override.
			var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.ManualResetEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Reset ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='ManualResetEvent']/method[@name='reset' and count(parameter)=0]"
		[Register ("reset", "()V", "GetResetHandler")]
		public virtual unsafe void Reset ()
		{
			// A virtual Java call, so a Java subclass's reset runs if the object is one.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("reset.()V", this, null);
		}

		static Delegate? cb_set;
#pragma warning disable 0169
		static Delegate GetSetHandler ()
		{
			if (cb_set == null)
				cb_set = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Set);
			// Returns the same delegate on every later request.
			return cb_set;
		}

		static void n_Set (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.ManualResetEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Set ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='ManualResetEvent']/method[@name='set' and count(parameter)=0]"
		[Register ("set", "()V", "GetSetHandler")]
		public virtual unsafe void Set ()
		{
			// Forwards to Java's set with no arguments, dispatched virtually like Reset.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("set.()V", this, null);
		}

		static Delegate? cb_waitOne_I;
#pragma warning disable 0169
		static Delegate GetWaitOne_IHandler ()
		{
			if (cb_waitOne_I == null)
				cb_waitOne_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_WaitOne_I);
			// Built once and reused for all Java calls to an overridden waitOne.
			return cb_waitOne_I;
		}

		static bool n_WaitOne_I (IntPtr jnienv, IntPtr native__this, int millisecondsTimeout)
		{
			var __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.ThreadIO.ManualResetEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed result goes back to Java unchanged.
			bool __ret = __this.WaitOne (millisecondsTimeout);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.threadIO']/class[@name='ManualResetEvent']/method[@name='waitOne' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("waitOne", "(I)Z", "GetWaitOne_IHandler")]
		public virtual unsafe bool WaitOne (int millisecondsTimeout)
		{
			// The timeout is passed through as given. This code puts no range on it, so the Java
			// method alone decides what zero or negative values mean.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (millisecondsTimeout);
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("waitOne.(I)Z", this, __args);
		}

		/// <summary>
		/// Member table for the Java class, used by every call in this type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/threadIO/ManualResetEvent", typeof (ManualResetEvent));
	}
}
