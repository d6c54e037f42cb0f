/*
 * Lets managed code hold and call a Java object that implements the CynoliaCtrlEventListener
 * interface, and carries calls from Java back into managed listeners. Each public On method looks
 * up a JNI method ID on the wrapped object's runtime class on its first call and caches it for
 * that instance. It then packs any argument into a JValue array and calls the Java method through
 * JNIEnv.CallVoidMethod. For the opposite direction, each event has a static n_ method that turns
 * raw JNI handles into managed wrappers and calls the same-named interface method, plus a
 * Get...Handler method that builds and caches a delegate for it. The constructor must finish
 * first, since it checks the handle's type and stores the global class reference that every method
 * ID lookup depends on; Dispose releases that reference.
 */
using System;
using Android.Runtime;

namespace EU.Nets.Cynolia.Client {
	/// <summary>
	/// DoNotGenerateAcw stops the build from generating a Java class for this type. The invoker
	/// only wraps a Java object that already implements CynoliaCtrlEventListener. It is the
	/// .NET-to-Java direction of the bridge.
	/// </summary>
	[global::Android.Runtime.Register ("eu/nets/cynolia/client/CynoliaCtrlEventListener", DoNotGenerateAcw=true)]
	internal class ICynoliaCtrlEventListenerInvoker : global::Java.Lang.Object, global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener {
		/// <summary>
		/// Describes the Java interface type itself rather than the concrete class of any wrapped
		/// object, and is bound to this invoker as its managed type. Being static, it is shared by
		/// every invoker instance.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/client/CynoliaCtrlEventListener", typeof (ICynoliaCtrlEventListenerInvoker));

		/// <summary>
		/// Handle of the interface's Java class, read only by Validate to test whether an incoming
		/// object implements the interface; it never changes per instance.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the shared interface description, so member lookups done by the Java.Lang.Object
		/// base class use this interface type instead of the base default.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Hands the base class the runtime class of the wrapped object through class_ref; the
		/// value is IntPtr.Zero before the constructor body runs and again after Dispose.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Reports the managed type registered in _members, which is this invoker type, since that
		/// is the type passed when _members was built.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global JNI reference to the concrete Java class of the wrapped object, owned by this
		/// instance. Every GetMethodID call below resolves against it, so the cached method IDs fit
		/// whichever class actually implements the interface.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hides the base GetObject so callers receive the interface type directly; transfer
		/// decides whether the returned wrapper takes over the handle's reference.
		/// </summary>
		public static new global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor argument, so the type check happens before the base class
		/// stores the handle. Example: a handle whose class does not implement the interface throws
		/// InvalidCastException naming both the actual class and the expected interface, and no
		/// invoker is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "eu.nets.cynolia.client.CynoliaCtrlEventListener"));
			return handle;
		}

		/// <summary>
		/// Zeroing class_ref after deleting it means a second Dispose sees IntPtr.Zero and skips
		/// DeleteGlobalRef, so the global reference is released only once. The base Dispose runs
		/// last, after the class reference is gone.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate has already accepted the handle when this body runs. GetObjectClass returns a
		/// local reference valid only in the current JNI frame, so it is promoted to a global
		/// reference that lives as long as this object, and the local one is deleted at once so it
		/// does not keep a local-reference slot.
		/// </summary>
		public ICynoliaCtrlEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate that lets Java call into a managed OnBarcodeReader; it is static, so once
		/// created it serves all instances.
		/// </summary>
		static Delegate? cb_OnBarcodeReader_Leu_nets_cynolia_client_BarcodeReaderEventArgs_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on the first request and returns the cached one afterwards. The cast
		/// picks the delegate type whose parameters match n_OnBarcodeReader: three IntPtr values
		/// for the JNI environment, the Java receiver and the single argument.
		/// </summary>
		static Delegate GetOnBarcodeReader_Leu_nets_cynolia_client_BarcodeReaderEventArgs_Handler ()
		{
			if (cb_OnBarcodeReader_Leu_nets_cynolia_client_BarcodeReaderEventArgs_ == null)
				cb_OnBarcodeReader_Leu_nets_cynolia_client_BarcodeReaderEventArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnBarcodeReader_Leu_nets_cynolia_client_BarcodeReaderEventArgs_);
			return cb_OnBarcodeReader_Leu_nets_cynolia_client_BarcodeReaderEventArgs_;
		}

		/// <summary>
		/// Entry point for a call coming from Java. Both handles belong to the calling JNI frame,
		/// so DoNotTransfer wraps them without taking ownership. The receiver is resolved as the
		/// managed listener and the argument as a BarcodeReaderEventArgs wrapper before the
		/// interface method runs.
		/// </summary>
		static void n_OnBarcodeReader_Leu_nets_cynolia_client_BarcodeReaderEventArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.BarcodeReaderEventArgs? p0 = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.BarcodeReaderEventArgs> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnBarcodeReader (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID cache; IntPtr.Zero means the lookup has not happened yet, so the
		/// first call pays for GetMethodID and later calls on the same object reuse the ID.
		/// </summary>
		IntPtr id_OnBarcodeReader_Leu_nets_cynolia_client_BarcodeReaderEventArgs_;
		/// <summary>
		/// Managed-to-Java call. The JNI signature names one object parameter of the event-args
		/// class and a void return, so a single stack-allocated JValue slot holds p0 for
		/// CallVoidMethod.
		/// </summary>
		public unsafe void OnBarcodeReader (global::EU.Nets.Cynolia.Client.BarcodeReaderEventArgs? p0)
		{
			if (id_OnBarcodeReader_Leu_nets_cynolia_client_BarcodeReaderEventArgs_ == IntPtr.Zero)
				id_OnBarcodeReader_Leu_nets_cynolia_client_BarcodeReaderEventArgs_ = JNIEnv.GetMethodID (class_ref, "OnBarcodeReader", "(Leu/nets/cynolia/client/BarcodeReaderEventArgs;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_OnBarcodeReader_Leu_nets_cynolia_client_BarcodeReaderEventArgs_, __args);
		}

		/// <summary>
		/// Static delegate cache for Java calls into OnCynoliaError, filled lazily by the getter
		/// below.
		/// </summary>
		static Delegate? cb_OnCynoliaError_Leu_nets_cynolia_client_CynoliaErrorEventArgs_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the error-event delegate once, typed to match the three-IntPtr parameter list of
		/// n_OnCynoliaError.
		/// </summary>
		static Delegate GetOnCynoliaError_Leu_nets_cynolia_client_CynoliaErrorEventArgs_Handler ()
		{
			if (cb_OnCynoliaError_Leu_nets_cynolia_client_CynoliaErrorEventArgs_ == null)
				cb_OnCynoliaError_Leu_nets_cynolia_client_CynoliaErrorEventArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnCynoliaError_Leu_nets_cynolia_client_CynoliaErrorEventArgs_);
			return cb_OnCynoliaError_Leu_nets_cynolia_client_CynoliaErrorEventArgs_;
		}

		/// <summary>
		/// Wraps the receiver and the CynoliaErrorEventArgs handle without taking ownership, then
		/// forwards the error event to the managed listener.
		/// </summary>
		static void n_OnCynoliaError_Leu_nets_cynolia_client_CynoliaErrorEventArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.CynoliaErrorEventArgs? p0 = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.CynoliaErrorEventArgs> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCynoliaError (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID of the Java OnCynoliaError method, looked up on class_ref on the first call.
		/// </summary>
		IntPtr id_OnCynoliaError_Leu_nets_cynolia_client_CynoliaErrorEventArgs_;
		/// <summary>
		/// Passes the error arguments to the Java object through a one-element JValue array,
		/// matching the single-parameter signature used in the lookup.
		/// </summary>
		public unsafe void OnCynoliaError (global::EU.Nets.Cynolia.Client.CynoliaErrorEventArgs? p0)
		{
			if (id_OnCynoliaError_Leu_nets_cynolia_client_CynoliaErrorEventArgs_ == IntPtr.Zero)
				id_OnCynoliaError_Leu_nets_cynolia_client_CynoliaErrorEventArgs_ = JNIEnv.GetMethodID (class_ref, "OnCynoliaError", "(Leu/nets/cynolia/client/CynoliaErrorEventArgs;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_OnCynoliaError_Leu_nets_cynolia_client_CynoliaErrorEventArgs_, __args);
		}

		/// <summary>
		/// OnConnected carries no arguments, so its delegate uses the shorter parameter list.
		/// </summary>
		static Delegate? cb_OnConnected;
#pragma warning disable 0169
		/// <summary>
		/// The cast uses the two-parameter delegate type, matching n_OnConnected, which receives
		/// only the JNI environment and the receiver.
		/// </summary>
		static Delegate GetOnConnectedHandler ()
		{
			if (cb_OnConnected == null)
				cb_OnConnected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnConnected);
			return cb_OnConnected;
		}

		/// <summary>
		/// There is no argument to wrap here; only the receiver is resolved before OnConnected is
		/// called on it.
		/// </summary>
		static void n_OnConnected (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnConnected ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the parameterless OnConnected method, whose JNI signature is ()V.
		/// </summary>
		IntPtr id_OnConnected;
		/// <summary>
		/// With no arguments, CallVoidMethod is called without a JValue array, so this method needs
		/// no unsafe block, unlike the methods that take event arguments.
		/// </summary>
		public void OnConnected ()
		{
			if (id_OnConnected == IntPtr.Zero)
				id_OnConnected = JNIEnv.GetMethodID (class_ref, "OnConnected", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_OnConnected);
		}

		/// <summary>
		/// Delegate cache for Java calls into OnDisconnected, built the same way as the connect
		/// callback.
		/// </summary>
		static Delegate? cb_OnDisconnected;
#pragma warning disable 0169
		static Delegate GetOnDisconnectedHandler ()
		{
			if (cb_OnDisconnected == null)
				cb_OnDisconnected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnDisconnected);
			return cb_OnDisconnected;
		}

		/// <summary>
		/// Resolves only the receiver, since the disconnect event carries no argument, and calls
		/// OnDisconnected on the managed listener.
		/// </summary>
		static void n_OnDisconnected (IntPtr jnienv, IntPtr native__this)
		{
			global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnDisconnected ();
		}
#pragma warning restore 0169

		IntPtr id_OnDisconnected;
		/// <summary>
		/// Looks up the ()V method once per instance and calls it on the wrapped Java object with
		/// no argument array.
		/// </summary>
		public void OnDisconnected ()
		{
			if (id_OnDisconnected == IntPtr.Zero)
				id_OnDisconnected = JNIEnv.GetMethodID (class_ref, "OnDisconnected", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_OnDisconnected);
		}

		/// <summary>
		/// Delegate cache for Java calls into OnDisplayText, shared across instances.
		/// </summary>
		static Delegate? cb_OnDisplayText_Leu_nets_cynolia_client_DisplayTextEventArgs_;
#pragma warning disable 0169
		static Delegate GetOnDisplayText_Leu_nets_cynolia_client_DisplayTextEventArgs_Handler ()
		{
			if (cb_OnDisplayText_Leu_nets_cynolia_client_DisplayTextEventArgs_ == null)
				cb_OnDisplayText_Leu_nets_cynolia_client_DisplayTextEventArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDisplayText_Leu_nets_cynolia_client_DisplayTextEventArgs_);
			return cb_OnDisplayText_Leu_nets_cynolia_client_DisplayTextEventArgs_;
		}

		/// <summary>
		/// Wraps the DisplayTextEventArgs handle without taking ownership and hands it to the
		/// managed listener's OnDisplayText.
		/// </summary>
		static void n_OnDisplayText_Leu_nets_cynolia_client_DisplayTextEventArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.DisplayTextEventArgs? p0 = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.DisplayTextEventArgs> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnDisplayText (p0);
		}
#pragma warning restore 0169

		IntPtr id_OnDisplayText_Leu_nets_cynolia_client_DisplayTextEventArgs_;
		/// <summary>
		/// Calls the Java OnDisplayText with p0 in a single JValue slot, after resolving the method
		/// ID on the first call.
		/// </summary>
		public unsafe void OnDisplayText (global::EU.Nets.Cynolia.Client.DisplayTextEventArgs? p0)
		{
			if (id_OnDisplayText_Leu_nets_cynolia_client_DisplayTextEventArgs_ == IntPtr.Zero)
				id_OnDisplayText_Leu_nets_cynolia_client_DisplayTextEventArgs_ = JNIEnv.GetMethodID (class_ref, "OnDisplayText", "(Leu/nets/cynolia/client/DisplayTextEventArgs;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_OnDisplayText_Leu_nets_cynolia_client_DisplayTextEventArgs_, __args);
		}

		/// <summary>
		/// Delegate cache for Java calls into OnJsonReceived.
		/// </summary>
		static Delegate? cb_OnJsonReceived_Leu_nets_cynolia_client_JsonReceivedEventArgs_;
#pragma warning disable 0169
		static Delegate GetOnJsonReceived_Leu_nets_cynolia_client_JsonReceivedEventArgs_Handler ()
		{
			if (cb_OnJsonReceived_Leu_nets_cynolia_client_JsonReceivedEventArgs_ == null)
				cb_OnJsonReceived_Leu_nets_cynolia_client_JsonReceivedEventArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnJsonReceived_Leu_nets_cynolia_client_JsonReceivedEventArgs_);
			return cb_OnJsonReceived_Leu_nets_cynolia_client_JsonReceivedEventArgs_;
		}

		/// <summary>
		/// Converts the receiver and the JsonReceivedEventArgs handle into managed wrappers, then
		/// invokes OnJsonReceived on the listener.
		/// </summary>
		static void n_OnJsonReceived_Leu_nets_cynolia_client_JsonReceivedEventArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.JsonReceivedEventArgs? p0 = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.JsonReceivedEventArgs> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnJsonReceived (p0);
		}
#pragma warning restore 0169

		IntPtr id_OnJsonReceived_Leu_nets_cynolia_client_JsonReceivedEventArgs_;
		/// <summary>
		/// Sends the JSON event arguments to the Java object, reusing the per-instance method ID
		/// after its first lookup.
		/// </summary>
		public unsafe void OnJsonReceived (global::EU.Nets.Cynolia.Client.JsonReceivedEventArgs? p0)
		{
			if (id_OnJsonReceived_Leu_nets_cynolia_client_JsonReceivedEventArgs_ == IntPtr.Zero)
				id_OnJsonReceived_Leu_nets_cynolia_client_JsonReceivedEventArgs_ = JNIEnv.GetMethodID (class_ref, "OnJsonReceived", "(Leu/nets/cynolia/client/JsonReceivedEventArgs;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_OnJsonReceived_Leu_nets_cynolia_client_JsonReceivedEventArgs_, __args);
		}

		/// <summary>
		/// Delegate cache for Java calls into OnLastFinancialResult.
		/// </summary>
		static Delegate? cb_OnLastFinancialResult_Leu_nets_cynolia_client_LastFinancialResultEventArgs_;
#pragma warning disable 0169
		static Delegate GetOnLastFinancialResult_Leu_nets_cynolia_client_LastFinancialResultEventArgs_Handler ()
		{
			if (cb_OnLastFinancialResult_Leu_nets_cynolia_client_LastFinancialResultEventArgs_ == null)
				cb_OnLastFinancialResult_Leu_nets_cynolia_client_LastFinancialResultEventArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnLastFinancialResult_Leu_nets_cynolia_client_LastFinancialResultEventArgs_);
			return cb_OnLastFinancialResult_Leu_nets_cynolia_client_LastFinancialResultEventArgs_;
		}

		/// <summary>
		/// Wraps the LastFinancialResultEventArgs handle without owning it and forwards it to the
		/// managed OnLastFinancialResult.
		/// </summary>
		static void n_OnLastFinancialResult_Leu_nets_cynolia_client_LastFinancialResultEventArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.LastFinancialResultEventArgs? p0 = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.LastFinancialResultEventArgs> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnLastFinancialResult (p0);
		}
#pragma warning restore 0169

		IntPtr id_OnLastFinancialResult_Leu_nets_cynolia_client_LastFinancialResultEventArgs_;
		/// <summary>
		/// Resolves OnLastFinancialResult on the wrapped object's class once, then passes p0
		/// through a one-element JValue array.
		/// </summary>
		public unsafe void OnLastFinancialResult (global::EU.Nets.Cynolia.Client.LastFinancialResultEventArgs? p0)
		{
			if (id_OnLastFinancialResult_Leu_nets_cynolia_client_LastFinancialResultEventArgs_ == IntPtr.Zero)
				id_OnLastFinancialResult_Leu_nets_cynolia_client_LastFinancialResultEventArgs_ = JNIEnv.GetMethodID (class_ref, "OnLastFinancialResult", "(Leu/nets/cynolia/client/LastFinancialResultEventArgs;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_OnLastFinancialResult_Leu_nets_cynolia_client_LastFinancialResultEventArgs_, __args);
		}

		/// <summary>
		/// Delegate cache for Java calls into OnLocalMode.
		/// </summary>
		static Delegate? cb_OnLocalMode_Leu_nets_cynolia_client_LocalModeEventArgs_;
#pragma warning disable 0169
		static Delegate GetOnLocalMode_Leu_nets_cynolia_client_LocalModeEventArgs_Handler ()
		{
			if (cb_OnLocalMode_Leu_nets_cynolia_client_LocalModeEventArgs_ == null)
				cb_OnLocalMode_Leu_nets_cynolia_client_LocalModeEventArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnLocalMode_Leu_nets_cynolia_client_LocalModeEventArgs_);
			return cb_OnLocalMode_Leu_nets_cynolia_client_LocalModeEventArgs_;
		}

		/// <summary>
		/// Turns the LocalModeEventArgs handle into a managed wrapper and calls OnLocalMode on the
		/// resolved listener.
		/// </summary>
		static void n_OnLocalMode_Leu_nets_cynolia_client_LocalModeEventArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.LocalModeEventArgs? p0 = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.LocalModeEventArgs> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnLocalMode (p0);
		}
#pragma warning restore 0169

		IntPtr id_OnLocalMode_Leu_nets_cynolia_client_LocalModeEventArgs_;
		/// <summary>
		/// Calls the Java OnLocalMode with a single object argument, matching the one-parameter
		/// signature used for the lookup.
		/// </summary>
		public unsafe void OnLocalMode (global::EU.Nets.Cynolia.Client.LocalModeEventArgs? p0)
		{
			if (id_OnLocalMode_Leu_nets_cynolia_client_LocalModeEventArgs_ == IntPtr.Zero)
				id_OnLocalMode_Leu_nets_cynolia_client_LocalModeEventArgs_ = JNIEnv.GetMethodID (class_ref, "OnLocalMode", "(Leu/nets/cynolia/client/LocalModeEventArgs;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_OnLocalMode_Leu_nets_cynolia_client_LocalModeEventArgs_, __args);
		}

		/// <summary>
		/// Delegate cache for Java calls into OnPrintText.
		/// </summary>
		static Delegate? cb_OnPrintText_Leu_nets_cynolia_client_PrintTextEventArgs_;
#pragma warning disable 0169
		static Delegate GetOnPrintText_Leu_nets_cynolia_client_PrintTextEventArgs_Handler ()
		{
			if (cb_OnPrintText_Leu_nets_cynolia_client_PrintTextEventArgs_ == null)
				cb_OnPrintText_Leu_nets_cynolia_client_PrintTextEventArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnPrintText_Leu_nets_cynolia_client_PrintTextEventArgs_);
			return cb_OnPrintText_Leu_nets_cynolia_client_PrintTextEventArgs_;
		}

		/// <summary>
		/// Wraps the PrintTextEventArgs handle without taking ownership and forwards it to the
		/// managed OnPrintText.
		/// </summary>
		static void n_OnPrintText_Leu_nets_cynolia_client_PrintTextEventArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.PrintTextEventArgs? p0 = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.PrintTextEventArgs> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnPrintText (p0);
		}
#pragma warning restore 0169

		IntPtr id_OnPrintText_Leu_nets_cynolia_client_PrintTextEventArgs_;
		/// <summary>
		/// Sends the print event arguments to the Java object, looking up the method ID only on the
		/// first call for this instance.
		/// </summary>
		public unsafe void OnPrintText (global::EU.Nets.Cynolia.Client.PrintTextEventArgs? p0)
		{
			if (id_OnPrintText_Leu_nets_cynolia_client_PrintTextEventArgs_ == IntPtr.Zero)
				id_OnPrintText_Leu_nets_cynolia_client_PrintTextEventArgs_ = JNIEnv.GetMethodID (class_ref, "OnPrintText", "(Leu/nets/cynolia/client/PrintTextEventArgs;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_OnPrintText_Leu_nets_cynolia_client_PrintTextEventArgs_, __args);
		}

		/// <summary>
		/// Delegate cache for Java calls into OnStdRspReceived.
		/// </summary>
		static Delegate? cb_OnStdRspReceived_Leu_nets_cynolia_client_StdRspReceivedEventArgs_;
#pragma warning disable 0169
		static Delegate GetOnStdRspReceived_Leu_nets_cynolia_client_StdRspReceivedEventArgs_Handler ()
		{
			if (cb_OnStdRspReceived_Leu_nets_cynolia_client_StdRspReceivedEventArgs_ == null)
				cb_OnStdRspReceived_Leu_nets_cynolia_client_StdRspReceivedEventArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnStdRspReceived_Leu_nets_cynolia_client_StdRspReceivedEventArgs_);
			return cb_OnStdRspReceived_Leu_nets_cynolia_client_StdRspReceivedEventArgs_;
		}

		/// <summary>
		/// Resolves the receiver and the StdRspReceivedEventArgs wrapper, then invokes
		/// OnStdRspReceived on the managed listener.
		/// </summary>
		static void n_OnStdRspReceived_Leu_nets_cynolia_client_StdRspReceivedEventArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.StdRspReceivedEventArgs? p0 = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.StdRspReceivedEventArgs> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnStdRspReceived (p0);
		}
#pragma warning restore 0169

		IntPtr id_OnStdRspReceived_Leu_nets_cynolia_client_StdRspReceivedEventArgs_;
		/// <summary>
		/// Calls the Java OnStdRspReceived with p0 packed into the single JValue slot.
		/// </summary>
		public unsafe void OnStdRspReceived (global::EU.Nets.Cynolia.Client.StdRspReceivedEventArgs? p0)
		{
			if (id_OnStdRspReceived_Leu_nets_cynolia_client_StdRspReceivedEventArgs_ == IntPtr.Zero)
				id_OnStdRspReceived_Leu_nets_cynolia_client_StdRspReceivedEventArgs_ = JNIEnv.GetMethodID (class_ref, "OnStdRspReceived", "(Leu/nets/cynolia/client/StdRspReceivedEventArgs;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_OnStdRspReceived_Leu_nets_cynolia_client_StdRspReceivedEventArgs_, __args);
		}

		/// <summary>
		/// Delegate cache for Java calls into OnTLDReceived.
		/// </summary>
		static Delegate? cb_OnTLDReceived_Leu_nets_cynolia_client_TLDReceivedEventArgs_;
#pragma warning disable 0169
		static Delegate GetOnTLDReceived_Leu_nets_cynolia_client_TLDReceivedEventArgs_Handler ()
		{
			if (cb_OnTLDReceived_Leu_nets_cynolia_client_TLDReceivedEventArgs_ == null)
				cb_OnTLDReceived_Leu_nets_cynolia_client_TLDReceivedEventArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnTLDReceived_Leu_nets_cynolia_client_TLDReceivedEventArgs_);
			return cb_OnTLDReceived_Leu_nets_cynolia_client_TLDReceivedEventArgs_;
		}

		/// <summary>
		/// Wraps the TLDReceivedEventArgs handle without owning it and passes it to the managed
		/// OnTLDReceived.
		/// </summary>
		static void n_OnTLDReceived_Leu_nets_cynolia_client_TLDReceivedEventArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.TLDReceivedEventArgs? p0 = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TLDReceivedEventArgs> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnTLDReceived (p0);
		}
#pragma warning restore 0169

		IntPtr id_OnTLDReceived_Leu_nets_cynolia_client_TLDReceivedEventArgs_;
		/// <summary>
		/// Resolves OnTLDReceived on class_ref once and calls it with the one event-args argument.
		/// </summary>
		public unsafe void OnTLDReceived (global::EU.Nets.Cynolia.Client.TLDReceivedEventArgs? p0)
		{
			if (id_OnTLDReceived_Leu_nets_cynolia_client_TLDReceivedEventArgs_ == IntPtr.Zero)
				id_OnTLDReceived_Leu_nets_cynolia_client_TLDReceivedEventArgs_ = JNIEnv.GetMethodID (class_ref, "OnTLDReceived", "(Leu/nets/cynolia/client/TLDReceivedEventArgs;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_OnTLDReceived_Leu_nets_cynolia_client_TLDReceivedEventArgs_, __args);
		}

		/// <summary>
		/// Delegate cache for Java calls into OnTerminalReady, the last of the twelve event
		/// callbacks.
		/// </summary>
		static Delegate? cb_OnTerminalReady_Leu_nets_cynolia_client_TerminalReadyEventArgs_;
#pragma warning disable 0169
		static Delegate GetOnTerminalReady_Leu_nets_cynolia_client_TerminalReadyEventArgs_Handler ()
		{
			if (cb_OnTerminalReady_Leu_nets_cynolia_client_TerminalReadyEventArgs_ == null)
				cb_OnTerminalReady_Leu_nets_cynolia_client_TerminalReadyEventArgs_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnTerminalReady_Leu_nets_cynolia_client_TerminalReadyEventArgs_);
			return cb_OnTerminalReady_Leu_nets_cynolia_client_TerminalReadyEventArgs_;
		}

		/// <summary>
		/// Converts the TerminalReadyEventArgs handle into a managed wrapper and forwards it to the
		/// listener's OnTerminalReady.
		/// </summary>
		static void n_OnTerminalReady_Leu_nets_cynolia_client_TerminalReadyEventArgs_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener? __this = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::EU.Nets.Cynolia.Client.TerminalReadyEventArgs? p0 = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Client.TerminalReadyEventArgs> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnTerminalReady (p0);
		}
#pragma warning restore 0169

		IntPtr id_OnTerminalReady_Leu_nets_cynolia_client_TerminalReadyEventArgs_;
		/// <summary>
		/// Calls the Java OnTerminalReady with p0, reusing the cached method ID after the first
		/// lookup on this instance.
		/// </summary>
		public unsafe void OnTerminalReady (global::EU.Nets.Cynolia.Client.TerminalReadyEventArgs? p0)
		{
			if (id_OnTerminalReady_Leu_nets_cynolia_client_TerminalReadyEventArgs_ == IntPtr.Zero)
				id_OnTerminalReady_Leu_nets_cynolia_client_TerminalReadyEventArgs_ = JNIEnv.GetMethodID (class_ref, "OnTerminalReady", "(Leu/nets/cynolia/client/TerminalReadyEventArgs;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_OnTerminalReady_Leu_nets_cynolia_client_TerminalReadyEventArgs_, __args);
		}

	}
}
