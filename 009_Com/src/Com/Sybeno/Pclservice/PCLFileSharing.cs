/*
 * Exposes the Java class PCLFileSharing, its nested Ntpt3Error enum and its callback interfaces to
 * C# through JNI. A managed call such as Start, Upload or Stop packs its arguments into JNI
 * argument slots, invokes the Java method through a name-plus-signature key resolved by the static
 * _members table, then frees any local references it made and keeps argument peers alive until
 * Java returns. Calls in the other direction enter through static n_ methods, which the runtime
 * reaches through the lazily cached cb_ delegates named in each Register attribute; they convert
 * the raw references and forward to the virtual managed method, so C# subclasses can override. The
 * wrapped methods return void, so results come back through the callback interfaces passed in as
 * arguments, whose Invoker classes wrap Java-side implementations. SharedInstance reads the object
 * returned by Java getSharedInstance; the only constructor is protected, so outside code gets
 * instances from Java rather than with new.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Sybeno.Pclservice {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']"
	[global::Android.Runtime.Register ("com/sybeno/pclservice/PCLFileSharing", DoNotGenerateAcw=true)]
	public class PCLFileSharing : global::Java.Lang.Object {
		/// <summary>
		/// The Register attribute ties this constant to the Java static field
		/// NTPT3_EVENT_END_EXTRA. As a C# const, the value is copied into every calling assembly at
		/// compile time, so the Java field is never read at run time and a change here only reaches
		/// callers that are rebuilt.
		/// </summary>
		[Register ("NTPT3_EVENT_END_EXTRA")]
		public const string Ntpt3EventEndExtra = "END";

		/// <summary>
		/// The same compile-time copying applies as for the END constant. Java compares strings by
		/// exact, case-sensitive content, so managed code matching this value against strings that
		/// came from Java should use ordinal comparison to agree with Java's equals.
		/// </summary>
		[Register ("NTPT3_EVENT_ERROR_EXTRA")]
		public const string Ntpt3EventErrorExtra = "ERROR";

		/// <summary>
		/// The Java field name marks this as the intent string for NTPT3 events. Reuse the constant
		/// rather than retyping the dotted text, since a single differing character makes the two
		/// sides stop matching without raising any error.
		/// </summary>
		[Register ("NTPT3_EVENT_INTENT")]
		public const string Ntpt3EventIntent = "com.sybeno.pclservice.intent.action.NTPT3";

		/// <summary>
		/// Delegate cache for isStarted, null until GetIsStartedHandler first runs and then reused.
		/// Because it is a static field, the delegate stays reachable for the life of the process,
		/// which it must, since native code keeps calling through it after registration.
		/// </summary>
		static Delegate? cb_isStarted;
		/// <summary>
		/// Each slot is keyed by the full JNI parameter list spelled out in its name, not by the
		/// method name alone. That is how overloads such as the two start methods and the four
		/// startAndLaunchDoUpdate methods each keep a separate handler without clashing.
		/// </summary>
		static Delegate? cb_cancelSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_;
		static Delegate? cb_commitSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_;
		/// <summary>
		/// currentState takes no arguments, so its slot name carries no signature suffix, like the
		/// slots for isStarted and shutdown.
		/// </summary>
		static Delegate? cb_currentState;
		static Delegate? cb_delete_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDelete_;
		static Delegate? cb_deletePackage_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDelete_;
		static Delegate? cb_download_Ljava_lang_String_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDownload_;
		/// <summary>
		/// Cache for the handler of the obsolete init(Context). It is still needed because a
		/// managed subclass may override Init, and Java must still be able to reach that override.
		/// </summary>
		static Delegate? cb_init_Landroid_content_Context_;
		static Delegate? cb_installOffline_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_;
		static Delegate? cb_list_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnList_;
		static Delegate? cb_restartSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_;
		static Delegate? cb_shutdown;
		/// <summary>
		/// The two start slots differ only by the extra java.lang.Boolean in the second. Each is
		/// paired with its own n_Start method, which takes three or four object references after
		/// the receiver.
		/// </summary>
		static Delegate? cb_start_Ljava_lang_Integer_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_;
		static Delegate? cb_start_Ljava_lang_Integer_Ljava_lang_Boolean_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_;
		static Delegate? cb_startAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_;
		static Delegate? cb_startAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_J;
		static Delegate? cb_startAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILjava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_;
		static Delegate? cb_startAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILjava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_J;
		static Delegate? cb_startAsLLTMode_Landroid_content_Context_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_;
		static Delegate? cb_startAsLLTMode_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_;
		/// <summary>
		/// The two stop slots separate stop(callback) from stop(Boolean, callback). Both Stop
		/// overloads are virtual, so each needs its own path from Java into managed code.
		/// </summary>
		static Delegate? cb_stop_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStop_;
		static Delegate? cb_stop_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStop_;
		static Delegate? cb_suspendSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_;
		/// <summary>
		/// The four upload slots cover every pairing of a single java.io.File or a java.util.List
		/// with the presence or absence of the boolean compressed flag.
		/// </summary>
		static Delegate? cb_upload_Ljava_io_File_Ljava_lang_String_ZLcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUpload_;
		static Delegate? cb_upload_Ljava_io_File_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUpload_;
		static Delegate? cb_upload_Ljava_util_List_Ljava_lang_String_ZLcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUploads_;
		static Delegate? cb_upload_Ljava_util_List_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUploads_;

		/// <summary>
		/// Handle of the bound Java class, resolved through _members. The new modifier hides the
		/// inherited member of the same name, so code inside this type gets this class rather than
		/// the base one.
		/// </summary>
		internal static new IntPtr class_ref {
			get {	return _members.JniPeerType.PeerReference.Handle;	}
		}

		/// <summary>
		/// Hands the base class this type's own member table, so inherited machinery resolves names
		/// against the PCLFileSharing Java class. The two attributes only hide the property from
		/// debugger views and code completion; it stays public and callable.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override unsafe global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {	return _members;	}
		}
		/// <summary>
		/// Reports the Java class handle for this binding level. It pairs with ThresholdType, which
		/// names the matching managed type, and the base runtime reads both when it handles
		/// instances of this class and of managed subclasses.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Both this value and ThresholdClass come from the same _members instance, so the handle
		/// and the managed type always describe the same class pair.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object, as GetObject does for
		/// SharedInstance. The transfer argument says whether the new wrapper takes over the JNI
		/// reference or leaves it with the caller; choosing the wrong one means a reference freed
		/// twice or never freed.
		/// </summary>
		protected PCLFileSharing (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Connector named in the Register attribute on the IsStarted getter. The runtime looks it
		/// up by this exact name when a managed subclass overrides IsStarted, so renaming it breaks
		/// the link. The first call builds the delegate and later calls return the cached one.
		/// </summary>
		static Delegate GetIsStartedHandler ()
		{
			if (cb_isStarted == null)
				cb_isStarted = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsStarted);
			return cb_isStarted;
		}

		/// <summary>
		/// Entry point for Java calling isStarted on an object with a managed peer. jnienv and
		/// native__this come from JNI; DoNotTransfer leaves the receiver reference owned by the JNI
		/// frame, which frees it on return.
		/// </summary>
		static bool n_IsStarted (IntPtr jnienv, IntPtr native__this)
		{
			// The ! only silences the nullable warning on the lookup; it adds no null check.
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Goes through the virtual property, so a managed subclass override is what actually
			// runs. The bool returns to Java as a JNI boolean.
			return __this.IsStarted;
		}

#pragma warning disable 1591

		/// <summary>
		/// Each read crosses into Java. Nothing is cached on the managed side, so two reads in a
		/// row can give different answers if Java state changes between them.
		/// </summary>
		public virtual unsafe bool IsStarted {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='isStarted' and count(parameter)=0]"
			[Register ("isStarted", "()Z", "GetIsStartedHandler")]
			get {
				// InvokeVirtual methods compare the runtime type of this with the binding type: a
				// plain wrapper gets an ordinary virtual JNI call, while a managed subclass gets a
				// non-virtual call to the Java implementation, so base.IsStarted inside an
				// override does not loop back into the override. No arguments, so null is passed.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isStarted.()Z", this, null);
			}
		}

		/// <summary>
		/// Static and not overridable: the empty third argument of its Register attribute means
		/// there is no connector, so Java never calls back into managed code for it. Returns null
		/// when the Java method returns null.
		/// </summary>
		public static unsafe global::Com.Sybeno.Pclservice.PCLFileSharing? SharedInstance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='getSharedInstance' and count(parameter)=0]"
			[Register ("getSharedInstance", "()Lcom/sybeno/pclservice/PCLFileSharing;", "")]
			get {
				// Method keys are the Java name, a dot, then the JNI signature. _members resolves
				// the method ID from the key and caches it, so a typo or a changed Java signature
				// is caught only when the call runs, not at compile time.
				const string __id = "getSharedInstance.()Lcom/sybeno/pclservice/PCLFileSharing;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// TransferLocalRef hands the returned local reference to GetObject, which frees it
				// once it has what it needs. If a managed peer already exists for that Java
				// object, that peer is returned instead of a fresh wrapper, so repeated reads can
				// yield the same managed object.
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Connector for cancelSession. Like every handler getter here, it fills its cb_ slot on
		/// first use; the cast picks a delegate type whose parameters match n_CancelSession
		/// exactly, which the native registration depends on.
		/// </summary>
		static Delegate GetCancelSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_Handler ()
		{
			if (cb_cancelSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_ == null)
				cb_cancelSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CancelSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_);
			return cb_cancelSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_;
		}

		/// <summary>
		/// Called from Java with three raw pointers: the JNI environment, the receiver and the
		/// callback reference. This method owns neither reference, hence DoNotTransfer on both
		/// lookups.
		/// </summary>
		static void n_CancelSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// If the callback is a managed object that Java got from C#, its existing managed
			// instance comes back; a pure Java implementation is wrapped in
			// IPCLFileSharingOnResultInvoker. A Java null gives a null p0, which is passed on
			// unchanged.
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual CancelSession, so a subclass override receives the converted
			// callback.
			__this.CancelSession (p0);
		}

#pragma warning restore 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='cancelSession' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnResult']]"
		[Register ("cancelSession", "(Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnResult;)V", "GetCancelSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_Handler")]
		public virtual unsafe void CancelSession (global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult? callback)
		{
			// Key for cancelSession: a single parameter of the nested Java interface type
			// PCLFileSharingOnResult and a void return.
			const string __id = "cancelSession.(Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnResult;)V";
			try {
				// One argument slot, allocated on the stack for this call only. JNI reads it
				// during the invoke, so nothing needs freeing afterwards.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null callback becomes IntPtr.Zero, which Java receives as null. The explicit
				// cast means a non-null callback must derive from Java.Lang.Object; an object that
				// only implements the interface throws InvalidCastException here, before Java is
				// called.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				// Void result, so nothing is converted back. A Java exception thrown by
				// cancelSession comes back out of this call as a managed exception, and the
				// finally still runs.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed callback reachable until the Java call has returned. Without
				// it, the collector could finalize the wrapper as soon as its handle was read and
				// release the Java reference while Java is still using it.
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// commitSession shares its signature shape with cancelSession, installOffline,
		/// restartSession and suspendSession, so all five connectors build the same delegate type
		/// around different n_ methods.
		/// </summary>
		static Delegate GetCommitSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_Handler ()
		{
			if (cb_commitSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_ == null)
				cb_commitSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CommitSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_);
			return cb_commitSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_;
		}

		/// <summary>
		/// Java calls this when it invokes commitSession on an object whose managed peer overrides
		/// CommitSession; the call is forwarded to the virtual method on that peer.
		/// </summary>
		static void n_CommitSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same lookup as for cancelSession: the existing managed callback if there is one, an
			// invoker around a Java implementation otherwise, or null.
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.CommitSession (p0);
		}

#pragma warning disable 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='commitSession' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnResult']]"
		[Register ("commitSession", "(Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnResult;)V", "GetCommitSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_Handler")]
		public virtual unsafe void CommitSession (global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult? callback)
		{
			// Key for commitSession. It must match the Java declaration exactly, including the $
			// that separates the outer class name from the nested interface name.
			const string __id = "commitSession.(Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnResult;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Only the callback travels in the argument block; the receiver is this, which is
				// passed separately to the invoke call.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Sits in finally, so the callback stays alive through the call even when Java
				// throws.
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for currentState. Unlike the void methods, its handler returns a JNI
		/// reference, so the delegate type differs from the one built for cancelSession.
		/// </summary>
		static Delegate GetCurrentStateHandler ()
		{
			if (cb_currentState == null)
				cb_currentState = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_CurrentState);
			return cb_currentState;
		}

		/// <summary>
		/// Returns an IntPtr rather than void, because the managed result must be turned back into
		/// a JNI reference that the Java caller can use.
		/// </summary>
		static IntPtr n_CurrentState (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives Java a local reference to the Java object behind the managed
			// result; JNI frees that reference when this native call returns to Java.
			return JNIEnv.ToLocalJniHandle (__this.CurrentState ());
		}

#pragma warning restore 1591

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='currentState' and count(parameter)=0]"
		[Register ("currentState", "()Ljava/lang/Enum;", "GetCurrentStateHandler")]
		public virtual unsafe global::Java.Lang.Enum? CurrentState ()
		{
			// The Java return type is java.lang.Enum rather than a specific enum class, so callers
			// get an untyped Java enum and must inspect it themselves; nothing in this method ties
			// the result to Ntpt3Error.
			const string __id = "currentState.()Ljava/lang/Enum;";
			// Virtual object call with no arguments; the result is a JNI local reference held in
			// __rm.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// TransferLocalRef lets GetObject take over and release that local reference, so this
			// method leaves none behind; a Java null comes back as null.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Enum> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
		/// <summary>
		/// Connector for delete(String, callback); its delegate takes two references after the
		/// environment and the receiver.
		/// </summary>
		static Delegate GetDelete_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDelete_Handler ()
		{
			if (cb_delete_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDelete_ == null)
				cb_delete_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDelete_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Delete_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDelete_);
			return cb_delete_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDelete_;
		}

		/// <summary>
		/// Both the path string and the callback arrive as JNI references borrowed from the Java
		/// call frame.
		/// </summary>
		static void n_Delete_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDelete_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filepath, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetString copies the Java string into a managed string; with DoNotTransfer the Java
			// reference stays with the caller and is not freed here.
			string? p0 = JNIEnv.GetString (native_filepath, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnDelete? p1 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnDelete> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual Delete, so a managed override receives the converted path
			// and callback.
			__this.Delete (p0, p1);
		}

#pragma warning restore 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='delete' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnDelete']]"
		[Register ("delete", "(Ljava/lang/String;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnDelete;)V", "GetDelete_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDelete_Handler")]
		public virtual unsafe void Delete (string? filepath, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnDelete? callback)
		{
			// Key for delete: a String, then the PCLFileSharingOnDelete interface, returning void.
			const string __id = "delete.(Ljava/lang/String;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnDelete;)V";
			// NewString makes a new Java string from the managed path as a local reference owned
			// by this method. It is created before the try and released in the finally, so it is
			// freed even if Java throws.
			IntPtr native_filepath = JNIEnv.NewString (filepath);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Slot order must follow the Java signature. For Delete(p, cb) the block holds the
				// new string reference in slot 0 and the callback handle, or zero for a null
				// callback, in slot 1.
				__args [0] = new JniArgumentValue (native_filepath);
				__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the local string reference right away instead of waiting for the JNI frame
				// to end; a managed thread that calls Delete many times without returning to Java
				// would otherwise pile up local references.
				JNIEnv.DeleteLocalRef (native_filepath);
				// Only the callback needs KeepAlive; the path is a managed string, not a Java
				// peer, and its Java copy was freed just above.
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// deletePackage has the same shape as delete, so its connector builds the same delegate
		/// type around a different n_ method.
		/// </summary>
		static Delegate GetDeletePackage_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDelete_Handler ()
		{
			if (cb_deletePackage_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDelete_ == null)
				cb_deletePackage_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDelete_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_DeletePackage_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDelete_);
			return cb_deletePackage_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDelete_;
		}

		/// <summary>
		/// Java-side entry for deletePackage. The parameter is named filepath, as in Delete, and is
		/// converted the same way.
		/// </summary>
		static void n_DeletePackage_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDelete_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filepath, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_filepath, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnDelete? p1 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnDelete> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual DeletePackage. The method returns void, so the only result
			// channel visible here is the OnDelete callback in p1.
			__this.DeletePackage (p0, p1);
		}

#pragma warning restore 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='deletePackage' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnDelete']]"
		[Register ("deletePackage", "(Ljava/lang/String;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnDelete;)V", "GetDeletePackage_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDelete_Handler")]
		public virtual unsafe void DeletePackage (string? filepath, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnDelete? callback)
		{
			// Key for deletePackage. It reuses PCLFileSharingOnDelete as its callback type, so one
			// managed implementation of that interface can serve both Delete and DeletePackage.
			const string __id = "deletePackage.(Ljava/lang/String;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnDelete;)V";
			// A local string reference owned by this method, released in the finally like the one
			// in Delete.
			IntPtr native_filepath = JNIEnv.NewString (filepath);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_filepath);
				__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Freed before KeepAlive runs; the order inside the finally does not matter,
				// because the Java call has already returned by then.
				JNIEnv.DeleteLocalRef (native_filepath);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for download; its delegate carries three references after the environment and
		/// the receiver.
		/// </summary>
		static Delegate GetDownload_Ljava_lang_String_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDownload_Handler ()
		{
			if (cb_download_Ljava_lang_String_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDownload_ == null)
				cb_download_Ljava_lang_String_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDownload_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_Download_Ljava_lang_String_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDownload_);
			return cb_download_Ljava_lang_String_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDownload_;
		}

		/// <summary>
		/// Java-side entry for download with two strings and a callback, all borrowed from the Java
		/// frame.
		/// </summary>
		static void n_Download_Ljava_lang_String_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDownload_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filepath, IntPtr native_toDirectory, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_filepath, JniHandleOwnership.DoNotTransfer);
			// The second string is toDirectory; both strings are copied into managed strings
			// before the virtual call, so the override never sees a JNI handle.
			string? p1 = JNIEnv.GetString (native_toDirectory, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnDownload? p2 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnDownload> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual Download with arguments in Java order: source path, target
			// directory, callback.
			__this.Download (p0, p1, p2);
		}

#pragma warning restore 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='download' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnDownload']]"
		[Register ("download", "(Ljava/lang/String;Ljava/lang/String;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnDownload;)V", "GetDownload_Ljava_lang_String_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnDownload_Handler")]
		public virtual unsafe void Download (string? filepath, string? toDirectory, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnDownload? callback)
		{
			// The signature lists two Strings and then the OnDownload interface: the source path
			// first and the target directory second, matching the order of the C# parameters.
			const string __id = "download.(Ljava/lang/String;Ljava/lang/String;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnDownload;)V";
			// Each string gets its own local reference. For Download("a", "b", cb), slot 0 will
			// hold the reference to "a", slot 1 the reference to "b", and slot 2 the callback
			// handle.
			IntPtr native_filepath = JNIEnv.NewString (filepath);
			IntPtr native_toDirectory = JNIEnv.NewString (toDirectory);
			try {
				// Three stack slots, one for each Java parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_filepath);
				__args [1] = new JniArgumentValue (native_toDirectory);
				__args [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both string references are freed in the finally, whether the Java call returns
				// normally or throws.
				JNIEnv.DeleteLocalRef (native_filepath);
				JNIEnv.DeleteLocalRef (native_toDirectory);
				// The callback is the only Java peer argument, so it is the only one kept alive.
				global::System.GC.KeepAlive (callback);
			}
		}

#pragma warning disable 1591

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='getIPAddress' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("getIPAddress", "(Z)Ljava/lang/String;", "")]
		public static unsafe string? GetIPAddress (bool useIPv4)
		{
			// Static, so the call goes to the class rather than to an instance; the empty
			// connector in its Register attribute means there is no managed override path.
			const string __id = "getIPAddress.(Z)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool is passed by value as a JNI boolean. No reference is created, so there is
			// nothing to free and no try or finally is needed.
			__args [0] = new JniArgumentValue (useIPv4);
			// A static object call on the PCLFileSharing class; the returned Java string arrives
			// as a local reference.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// GetString converts the returned Java string and, with TransferLocalRef, frees its
			// local reference; a Java null becomes a null string.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning restore 1591

		/// <summary>
		/// Marked obsolete like Init itself. A non-obsolete member that refers to an obsolete one
		/// draws a compiler warning; putting the attribute on this handler and on n_Init avoids
		/// that while keeping the override path working.
		/// </summary>
		[global::System.Obsolete]
		static Delegate GetInit_Landroid_content_Context_Handler ()
		{
			if (cb_init_Landroid_content_Context_ == null)
				cb_init_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Init_Landroid_content_Context_);
			return cb_init_Landroid_content_Context_;
		}

		/// <summary>
		/// Java-side entry for init. The Context arrives as a borrowed reference and is matched to
		/// its existing managed peer, or wrapped, before the virtual call.
		/// </summary>
		[global::System.Obsolete]
		static void n_Init_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// Calls the obsolete virtual Init, so a managed override still receives Java's init
			// calls.
			__this.Init (p0);
		}

#pragma warning restore 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='init' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Obsolete ("deprecated")]
		[Register ("init", "(Landroid/content/Context;)V", "GetInit_Landroid_content_Context_Handler")]
		public virtual unsafe void Init (global::Android.Content.Context? context)
		{
			// Key for init; its only parameter is an android.content.Context.
			const string __id = "init.(Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is sent as Java null; a non-null one is passed by its existing
				// handle, so no new reference is created or freed in this method.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// KeepAlive is the only cleanup, because this method made no local reference of
				// its own.
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Connector for installOffline, with the same delegate shape as the other single-callback
		/// session methods.
		/// </summary>
		static Delegate GetInstallOffline_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_Handler ()
		{
			if (cb_installOffline_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_ == null)
				cb_installOffline_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InstallOffline_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_);
			return cb_installOffline_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_;
		}

		/// <summary>
		/// Java-side entry for installOffline; it converts the callback and forwards it to the
		/// virtual InstallOffline.
		/// </summary>
		static void n_InstallOffline_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.InstallOffline (p0);
		}

#pragma warning disable 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='installOffline' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnResult']]"
		[Register ("installOffline", "(Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnResult;)V", "GetInstallOffline_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_Handler")]
		public virtual unsafe void InstallOffline (global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult? callback)
		{
			// Key for installOffline, whose only parameter is an OnResult callback.
			const string __id = "installOffline.(Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnResult;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The callback goes by its handle, or as zero when null, exactly as in the other
				// session methods.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the callback wrapper alive until installOffline has returned to this
				// method.
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for list. The callback type here is PCLFileSharingOnList, whose OnList method
		/// receives an array rather than a single result.
		/// </summary>
		static Delegate GetList_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnList_Handler ()
		{
			if (cb_list_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnList_ == null)
				cb_list_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnList_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_List_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnList_);
			return cb_list_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnList_;
		}

		/// <summary>
		/// Java-side entry for list; the path and the callback are references borrowed from the
		/// Java frame.
		/// </summary>
		static void n_List_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converted to a managed string before the virtual call, so the override works with a
			// string, not a JNI handle.
			string? p0 = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnList? p1 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnList> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.List (p0, p1);
		}

#pragma warning restore 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='list' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnList']]"
		[Register ("list", "(Ljava/lang/String;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnList;)V", "GetList_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnList_Handler")]
		public virtual unsafe void List (string? path, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnList? callback)
		{
			// Key for list: a String path and the OnList callback, returning void.
			const string __id = "list.(Ljava/lang/String;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnList;)V";
			// A local string reference owned here and freed in the finally.
			IntPtr native_path = JNIEnv.NewString (path);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_path);
				// Slot 1 holds the callback handle, or zero when the callback is null.
				__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Freed whether or not list throws, keeping the thread's local references bounded.
				JNIEnv.DeleteLocalRef (native_path);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for restartSession, the same shape as cancelSession and commitSession.
		/// </summary>
		static Delegate GetRestartSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_Handler ()
		{
			if (cb_restartSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_ == null)
				cb_restartSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RestartSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_);
			return cb_restartSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_;
		}

		/// <summary>
		/// Java-side entry for restartSession; it converts only the callback.
		/// </summary>
		static void n_RestartSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual RestartSession on the managed peer.
			__this.RestartSession (p0);
		}

#pragma warning disable 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='restartSession' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnResult']]"
		[Register ("restartSession", "(Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnResult;)V", "GetRestartSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_Handler")]
		public virtual unsafe void RestartSession (global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult? callback)
		{
			// Key for restartSession with one OnResult callback.
			const string __id = "restartSession.(Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnResult;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null callback becomes zero, non-null goes by its existing handle.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Held alive until after the Java call so its handle stays valid throughout.
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for shutdown; the delegate takes only the environment and the receiver.
		/// </summary>
		static Delegate GetShutdownHandler ()
		{
			if (cb_shutdown == null)
				cb_shutdown = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Shutdown);
			return cb_shutdown;
		}

		/// <summary>
		/// Java-side entry for shutdown; there are no arguments to convert.
		/// </summary>
		static void n_Shutdown (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards to the virtual Shutdown so a managed override runs.
			__this.Shutdown ();
		}

#pragma warning restore 1591

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='shutdown' and count(parameter)=0]"
		[Register ("shutdown", "()V", "GetShutdownHandler")]
		public virtual unsafe void Shutdown ()
		{
			// No arguments, so there is no argument block, no try or finally and nothing to keep
			// alive.
			const string __id = "shutdown.()V";
			// null stands for the empty argument list.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
		/// <summary>
		/// Connector for the three-argument start.
		/// </summary>
		static Delegate GetStart_Ljava_lang_Integer_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_Handler ()
		{
			if (cb_start_Ljava_lang_Integer_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ == null)
				cb_start_Ljava_lang_Integer_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_Start_Ljava_lang_Integer_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_);
			return cb_start_Ljava_lang_Integer_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_;
		}

		/// <summary>
		/// Java-side entry for start(Integer, Boolean, callback). The port and the flag arrive as
		/// boxed Java objects, not primitives, so each may be null.
		/// </summary>
		static void n_Start_Ljava_lang_Integer_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ (IntPtr jnienv, IntPtr native__this, IntPtr native_port, IntPtr native_isNotNetwork, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetObject wraps the Java Integer; a Java null gives a null p0, which the override
			// has to handle itself.
			global::Java.Lang.Integer? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_port, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Boolean? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_isNotNetwork, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart? p2 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Arguments reach the three-argument Start in the same order Java passed them.
			__this.Start (p0, p1, p2);
		}

#pragma warning disable 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='start' and count(parameter)=3 and parameter[1][@type='java.lang.Integer'] and parameter[2][@type='java.lang.Boolean'] and parameter[3][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnStart']]"
		[Register ("start", "(Ljava/lang/Integer;Ljava/lang/Boolean;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart;)V", "GetStart_Ljava_lang_Integer_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_Handler")]
		public virtual unsafe void Start (global::Java.Lang.Integer? port, global::Java.Lang.Boolean? isNotNetwork, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart? callback)
		{
			// The boxed java.lang.Integer and java.lang.Boolean in the signature are why port and
			// isNotNetwork are Java.Lang types here rather than int and bool.
			const string __id = "start.(Ljava/lang/Integer;Ljava/lang/Boolean;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Passing null for port sends a Java null, not zero; to send a number, the caller
				// boxes it in a Java.Lang.Integer, whose existing handle is then passed.
				__args [0] = new JniArgumentValue ((port == null) ? IntPtr.Zero : ((global::Java.Lang.Object) port).Handle);
				__args [1] = new JniArgumentValue ((isNotNetwork == null) ? IntPtr.Zero : ((global::Java.Lang.Object) isNotNetwork).Handle);
				__args [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				// One virtual void call with all three slots filled in signature order.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Each Java object argument is kept alive separately, since only the raw handles
				// of port, isNotNetwork and callback were copied into the argument block.
				global::System.GC.KeepAlive (port);
				global::System.GC.KeepAlive (isNotNetwork);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for the four-argument start. It has its own cache slot because its signature
		/// differs from the three-argument one by a single Boolean.
		/// </summary>
		static Delegate GetStart_Ljava_lang_Integer_Ljava_lang_Boolean_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_Handler ()
		{
			if (cb_start_Ljava_lang_Integer_Ljava_lang_Boolean_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ == null)
				cb_start_Ljava_lang_Integer_Ljava_lang_Boolean_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_V) n_Start_Ljava_lang_Integer_Ljava_lang_Boolean_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_);
			return cb_start_Ljava_lang_Integer_Ljava_lang_Boolean_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_;
		}

		/// <summary>
		/// Java-side entry for start with the extra restartSession flag; the four references are
		/// converted in signature order.
		/// </summary>
		static void n_Start_Ljava_lang_Integer_Ljava_lang_Boolean_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ (IntPtr jnienv, IntPtr native__this, IntPtr native_port, IntPtr native_isNotNetwork, IntPtr native_restartSession, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Integer? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_port, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Boolean? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_isNotNetwork, JniHandleOwnership.DoNotTransfer);
			// restartSession is a boxed Boolean that may be null, like isNotNetwork.
			global::Java.Lang.Boolean? p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_restartSession, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart? p3 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart> (native__callback, JniHandleOwnership.DoNotTransfer);
			// The four-argument Start is a separate virtual method, so overriding only the
			// three-argument Start leaves this path going to the Java implementation.
			__this.Start (p0, p1, p2, p3);
		}

#pragma warning restore 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='start' and count(parameter)=4 and parameter[1][@type='java.lang.Integer'] and parameter[2][@type='java.lang.Boolean'] and parameter[3][@type='java.lang.Boolean'] and parameter[4][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnStart']]"
		[Register ("start", "(Ljava/lang/Integer;Ljava/lang/Boolean;Ljava/lang/Boolean;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart;)V", "GetStart_Ljava_lang_Integer_Ljava_lang_Boolean_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_Handler")]
		public virtual unsafe void Start (global::Java.Lang.Integer? port, global::Java.Lang.Boolean? isNotNetwork, global::Java.Lang.Boolean? restartSession, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart? callback)
		{
			// Key for the four-argument start; the two Booleans appear back to back in the
			// signature.
			const string __id = "start.(Ljava/lang/Integer;Ljava/lang/Boolean;Ljava/lang/Boolean;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart;)V";
			try {
				// Four stack slots. For Start(port, isNotNetwork, null, cb), slot 2 holds zero and
				// Java receives a null restartSession.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((port == null) ? IntPtr.Zero : ((global::Java.Lang.Object) port).Handle);
				__args [1] = new JniArgumentValue ((isNotNetwork == null) ? IntPtr.Zero : ((global::Java.Lang.Object) isNotNetwork).Handle);
				__args [2] = new JniArgumentValue ((restartSession == null) ? IntPtr.Zero : ((global::Java.Lang.Object) restartSession).Handle);
				__args [3] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				// Virtual void call carrying all four slots.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// All four object arguments are kept alive until Java returns, since each went in
				// only as a raw handle.
				global::System.GC.KeepAlive (port);
				global::System.GC.KeepAlive (isNotNetwork);
				global::System.GC.KeepAlive (restartSession);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for the four-argument startAndLaunchDoUpdate.
		/// </summary>
		static Delegate GetStartAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_Handler ()
		{
			if (cb_startAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ == null)
				cb_startAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLIL_V) n_StartAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_);
			return cb_startAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_;
		}

		/// <summary>
		/// Here port arrives as a plain int, not a reference, because the Java parameter is the
		/// primitive int; it is passed straight into the managed call with no conversion.
		/// </summary>
		static void n_StartAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_pairingFileName, int port, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Context is matched to its managed peer, or wrapped, without taking over the
			// borrowed reference.
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_pairingFileName, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart? p2 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Forwards to the four-argument virtual overload with port unchanged.
			__this.StartAndLaunchDoUpdate (p0, p1, port, p2);
		}

#pragma warning restore 1591

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='startAndLaunchDoUpdate' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnStart']]"
		[Register ("startAndLaunchDoUpdate", "(Landroid/content/Context;Ljava/lang/String;ILcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart;)V", "GetStartAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_Handler")]
		public virtual unsafe void StartAndLaunchDoUpdate (global::Android.Content.Context? context, string? pairingFileName, int port, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart? callback)
		{
			const string __id = "startAndLaunchDoUpdate.(Landroid/content/Context;Ljava/lang/String;ILcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart;)V";
			// Only pairingFileName needs a new reference; context and callback are passed by their
			// existing handles.
			IntPtr native_pairingFileName = JNIEnv.NewString (pairingFileName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_pairingFileName);
				// The int goes into the slot by value. Unlike in Start, this port can never be
				// null; the caller must always supply a number.
				__args [2] = new JniArgumentValue (port);
				__args [3] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the one reference this method created.
				JNIEnv.DeleteLocalRef (native_pairingFileName);
				// Context and callback stay alive until Java returns; pairingFileName is a managed
				// string and needs no KeepAlive.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for the overload that adds a long timeout at the end.
		/// </summary>
		static Delegate GetStartAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_JHandler ()
		{
			if (cb_startAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_J == null)
				cb_startAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLILJ_V) n_StartAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_J);
			return cb_startAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_J;
		}

		/// <summary>
		/// timeout arrives as a JNI long and maps directly to a C# long; its unit is decided by the
		/// Java side.
		/// </summary>
		static void n_StartAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_J (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_pairingFileName, int port, IntPtr native__callback, long timeout)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_pairingFileName, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart? p2 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Forwards all five values, with port and timeout unchanged.
			__this.StartAndLaunchDoUpdate (p0, p1, port, p2, timeout);
		}

#pragma warning disable 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='startAndLaunchDoUpdate' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnStart'] and parameter[5][@type='long']]"
		[Register ("startAndLaunchDoUpdate", "(Landroid/content/Context;Ljava/lang/String;ILcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart;J)V", "GetStartAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_JHandler")]
		public virtual unsafe void StartAndLaunchDoUpdate (global::Android.Content.Context? context, string? pairingFileName, int port, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart? callback, long timeout)
		{
			// The J after the callback type marks the long timeout as the last Java parameter.
			const string __id = "startAndLaunchDoUpdate.(Landroid/content/Context;Ljava/lang/String;ILcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart;J)V";
			IntPtr native_pairingFileName = JNIEnv.NewString (pairingFileName);
			try {
				// Five slots: context, the pairingFileName reference, port, callback and timeout.
				// The order must mirror the signature exactly, or JNI reads values into the wrong
				// parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_pairingFileName);
				__args [2] = new JniArgumentValue (port);
				__args [3] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				// The long is stored by value like port; no reference is involved.
				__args [4] = new JniArgumentValue (timeout);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the string reference; the two primitives need no cleanup.
				JNIEnv.DeleteLocalRef (native_pairingFileName);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for the overload that puts a Boolean restartSession between the port and the
		/// callback.
		/// </summary>
		static Delegate GetStartAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILjava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_Handler ()
		{
			if (cb_startAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILjava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ == null)
				cb_startAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILjava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLILL_V) n_StartAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILjava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_);
			return cb_startAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILjava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_;
		}

		/// <summary>
		/// Mixes value and reference parameters: port is an int, while restartSession is a boxed
		/// Boolean that may be null.
		/// </summary>
		static void n_StartAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILjava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_pairingFileName, int port, IntPtr native_restartSession, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_pairingFileName, JniHandleOwnership.DoNotTransfer);
			// A null Java Boolean stays null here; it is not turned into false.
			global::Java.Lang.Boolean? p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_restartSession, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart? p3 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Forwards to the five-argument virtual overload that has restartSession but no
			// timeout.
			__this.StartAndLaunchDoUpdate (p0, p1, port, p2, p3);
		}

#pragma warning restore 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='startAndLaunchDoUpdate' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.Boolean'] and parameter[5][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnStart']]"
		[Register ("startAndLaunchDoUpdate", "(Landroid/content/Context;Ljava/lang/String;ILjava/lang/Boolean;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart;)V", "GetStartAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILjava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_Handler")]
		public virtual unsafe void StartAndLaunchDoUpdate (global::Android.Content.Context? context, string? pairingFileName, int port, global::Java.Lang.Boolean? restartSession, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart? callback)
		{
			// Key with ILjava/lang/Boolean;: the int port followed by the boxed restartSession.
			const string __id = "startAndLaunchDoUpdate.(Landroid/content/Context;Ljava/lang/String;ILjava/lang/Boolean;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart;)V";
			IntPtr native_pairingFileName = JNIEnv.NewString (pairingFileName);
			try {
				// Five stack slots, in the same order as the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_pairingFileName);
				__args [2] = new JniArgumentValue (port);
				// A null restartSession is sent as Java null, so the Java side sees three states:
				// true, false and null.
				__args [3] = new JniArgumentValue ((restartSession == null) ? IntPtr.Zero : ((global::Java.Lang.Object) restartSession).Handle);
				__args [4] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the pairing file name reference once the call is over.
				JNIEnv.DeleteLocalRef (native_pairingFileName);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (restartSession);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for the six-argument overload that has both restartSession and timeout.
		/// </summary>
		static Delegate GetStartAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILjava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_JHandler ()
		{
			if (cb_startAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILjava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_J == null)
				cb_startAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILjava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLILLJ_V) n_StartAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILjava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_J);
			return cb_startAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILjava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_J;
		}

		/// <summary>
		/// Six parameters after the receiver; only port and timeout are primitives.
		/// </summary>
		static void n_StartAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILjava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_J (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_pairingFileName, int port, IntPtr native_restartSession, IntPtr native__callback, long timeout)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_pairingFileName, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Boolean? p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_restartSession, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart? p3 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Forwards to the six-argument virtual overload, the widest form of
			// startAndLaunchDoUpdate.
			__this.StartAndLaunchDoUpdate (p0, p1, port, p2, p3, timeout);
		}

#pragma warning disable 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='startAndLaunchDoUpdate' and count(parameter)=6 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.Boolean'] and parameter[5][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnStart'] and parameter[6][@type='long']]"
		[Register ("startAndLaunchDoUpdate", "(Landroid/content/Context;Ljava/lang/String;ILjava/lang/Boolean;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart;J)V", "GetStartAndLaunchDoUpdate_Landroid_content_Context_Ljava_lang_String_ILjava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_JHandler")]
		public virtual unsafe void StartAndLaunchDoUpdate (global::Android.Content.Context? context, string? pairingFileName, int port, global::Java.Lang.Boolean? restartSession, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart? callback, long timeout)
		{
			// Key for the six-argument form: the int, the Boolean, the callback interface, then
			// the trailing long.
			const string __id = "startAndLaunchDoUpdate.(Landroid/content/Context;Ljava/lang/String;ILjava/lang/Boolean;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart;J)V";
			IntPtr native_pairingFileName = JNIEnv.NewString (pairingFileName);
			try {
				// Six slots. A call such as StartAndLaunchDoUpdate(ctx, name, port, null, cb, t)
				// leaves slot 3 at zero, so Java gets a null restartSession, while t goes into
				// slot 5 as a long.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_pairingFileName);
				__args [2] = new JniArgumentValue (port);
				__args [3] = new JniArgumentValue ((restartSession == null) ? IntPtr.Zero : ((global::Java.Lang.Object) restartSession).Handle);
				__args [4] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				__args [5] = new JniArgumentValue (timeout);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the only local reference this method made.
				JNIEnv.DeleteLocalRef (native_pairingFileName);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (restartSession);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for the three-argument startAsLLTMode.
		/// </summary>
		static Delegate GetStartAsLLTMode_Landroid_content_Context_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_Handler ()
		{
			if (cb_startAsLLTMode_Landroid_content_Context_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ == null)
				cb_startAsLLTMode_Landroid_content_Context_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_StartAsLLTMode_Landroid_content_Context_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_);
			return cb_startAsLLTMode_Landroid_content_Context_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_;
		}

		/// <summary>
		/// Java-side entry for startAsLLTMode with a Context, a file name and a start callback.
		/// </summary>
		static void n_StartAsLLTMode_Landroid_content_Context_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_pairingFileName, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// The pairing file name is copied into a managed string before the virtual call.
			string? p1 = JNIEnv.GetString (native_pairingFileName, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart? p2 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Forwards to the three-argument virtual StartAsLLTMode.
			__this.StartAsLLTMode (p0, p1, p2);
		}

#pragma warning restore 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='startAsLLTMode' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnStart']]"
		[Register ("startAsLLTMode", "(Landroid/content/Context;Ljava/lang/String;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart;)V", "GetStartAsLLTMode_Landroid_content_Context_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_Handler")]
		public virtual unsafe void StartAsLLTMode (global::Android.Content.Context? context, string? pairingFileName, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart? callback)
		{
			// startAsLLTMode takes a Context, a pairing file name and a start callback but no
			// port, unlike startAndLaunchDoUpdate.
			const string __id = "startAsLLTMode.(Landroid/content/Context;Ljava/lang/String;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart;)V";
			// A local string reference owned by this method and released in the finally.
			IntPtr native_pairingFileName = JNIEnv.NewString (pairingFileName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_pairingFileName);
				__args [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Freed whether startAsLLTMode returns or throws.
				JNIEnv.DeleteLocalRef (native_pairingFileName);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for startAsLLTMode with the restartSession flag.
		/// </summary>
		static Delegate GetStartAsLLTMode_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_Handler ()
		{
			if (cb_startAsLLTMode_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ == null)
				cb_startAsLLTMode_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_V) n_StartAsLLTMode_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_);
			return cb_startAsLLTMode_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_;
		}

		/// <summary>
		/// Four references after the receiver: context, file name, boxed flag and callback.
		/// </summary>
		static void n_StartAsLLTMode_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_pairingFileName, IntPtr native_restartSession, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_pairingFileName, JniHandleOwnership.DoNotTransfer);
			// The flag is wrapped as a Java.Lang.Boolean and may be null.
			global::Java.Lang.Boolean? p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_restartSession, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart? p3 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Forwards to the four-argument virtual overload.
			__this.StartAsLLTMode (p0, p1, p2, p3);
		}

#pragma warning restore 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='startAsLLTMode' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Boolean'] and parameter[4][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnStart']]"
		[Register ("startAsLLTMode", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/Boolean;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart;)V", "GetStartAsLLTMode_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStart_Handler")]
		public virtual unsafe void StartAsLLTMode (global::Android.Content.Context? context, string? pairingFileName, global::Java.Lang.Boolean? restartSession, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart? callback)
		{
			// Key for the four-argument startAsLLTMode.
			const string __id = "startAsLLTMode.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/Boolean;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart;)V";
			IntPtr native_pairingFileName = JNIEnv.NewString (pairingFileName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_pairingFileName);
				// A null restartSession goes to Java as null rather than false.
				__args [2] = new JniArgumentValue ((restartSession == null) ? IntPtr.Zero : ((global::Java.Lang.Object) restartSession).Handle);
				__args [3] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the pairing file name reference before the remaining KeepAlive calls.
				JNIEnv.DeleteLocalRef (native_pairingFileName);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (restartSession);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for stop(callback).
		/// </summary>
		static Delegate GetStop_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStop_Handler ()
		{
			if (cb_stop_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStop_ == null)
				cb_stop_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStop_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Stop_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStop_);
			return cb_stop_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStop_;
		}

		/// <summary>
		/// Java-side entry for stop with only a callback.
		/// </summary>
		static void n_Stop_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStop_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStop? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStop> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Forwards to the one-argument virtual Stop.
			__this.Stop (p0);
		}

#pragma warning disable 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='stop' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnStop']]"
		[Register ("stop", "(Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStop;)V", "GetStop_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStop_Handler")]
		public virtual unsafe void Stop (global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStop? callback)
		{
			// Key for stop; the callback type is PCLFileSharingOnStop.
			const string __id = "stop.(Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStop;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The callback goes by its handle, or as zero when null.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the stop callback wrapper alive through the Java call.
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for stop(Boolean, callback).
		/// </summary>
		static Delegate GetStop_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStop_Handler ()
		{
			if (cb_stop_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStop_ == null)
				cb_stop_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStop_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Stop_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStop_);
			return cb_stop_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStop_;
		}

		/// <summary>
		/// The Boolean is named install on the Java side; it arrives boxed and may be null.
		/// </summary>
		static void n_Stop_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStop_ (IntPtr jnienv, IntPtr native__this, IntPtr native_install, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converted to a Java.Lang.Boolean wrapper rather than a C# bool, so null survives the
			// crossing.
			global::Java.Lang.Boolean? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_install, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStop? p1 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStop> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Forwards to the two-argument virtual Stop.
			__this.Stop (p0, p1);
		}

#pragma warning restore 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='stop' and count(parameter)=2 and parameter[1][@type='java.lang.Boolean'] and parameter[2][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnStop']]"
		[Register ("stop", "(Ljava/lang/Boolean;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStop;)V", "GetStop_Ljava_lang_Boolean_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnStop_Handler")]
		public virtual unsafe void Stop (global::Java.Lang.Boolean? install, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStop? callback)
		{
			// Key for stop with a boxed Boolean before the callback.
			const string __id = "stop.(Ljava/lang/Boolean;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStop;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null install sends a Java null rather than false; to send false, the caller
				// passes a boxed Java.Lang.Boolean.
				__args [0] = new JniArgumentValue ((install == null) ? IntPtr.Zero : ((global::Java.Lang.Object) install).Handle);
				__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both object arguments are kept alive, since both went in as raw handles.
				global::System.GC.KeepAlive (install);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for suspendSession, the last of the single-callback session methods.
		/// </summary>
		static Delegate GetSuspendSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_Handler ()
		{
			if (cb_suspendSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_ == null)
				cb_suspendSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SuspendSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_);
			return cb_suspendSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_;
		}

		/// <summary>
		/// Java-side entry for suspendSession; it converts only the callback.
		/// </summary>
		static void n_SuspendSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual SuspendSession on the managed peer.
			__this.SuspendSession (p0);
		}

#pragma warning disable 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='suspendSession' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnResult']]"
		[Register ("suspendSession", "(Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnResult;)V", "GetSuspendSession_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnResult_Handler")]
		public virtual unsafe void SuspendSession (global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult? callback)
		{
			// Key for suspendSession with one OnResult callback.
			const string __id = "suspendSession.(Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnResult;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null callback becomes zero; a non-null one goes by its handle.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the callback alive until suspendSession returns.
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for upload(File, String, boolean, OnUpload).
		/// </summary>
		static Delegate GetUpload_Ljava_io_File_Ljava_lang_String_ZLcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUpload_Handler ()
		{
			if (cb_upload_Ljava_io_File_Ljava_lang_String_ZLcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUpload_ == null)
				cb_upload_Ljava_io_File_Ljava_lang_String_ZLcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUpload_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZL_V) n_Upload_Ljava_io_File_Ljava_lang_String_ZLcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUpload_);
			return cb_upload_Ljava_io_File_Ljava_lang_String_ZLcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUpload_;
		}

		/// <summary>
		/// compressed arrives as a JNI boolean and is passed through directly; the callback local
		/// is named p3 because the bool, used as it is, fills position p2 in the managed call.
		/// </summary>
		static void n_Upload_Ljava_io_File_Ljava_lang_String_ZLcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUpload_ (IntPtr jnienv, IntPtr native__this, IntPtr native_file, IntPtr native_toDirectory, bool compressed, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The java.io.File is matched to an existing peer or wrapped; its contents are not
			// read or copied here.
			global::Java.IO.File? p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_file, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_toDirectory, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnUpload? p3 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnUpload> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Forwards to the four-argument virtual Upload for a single file.
			__this.Upload (p0, p1, compressed, p3);
		}

#pragma warning restore 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='upload' and count(parameter)=4 and parameter[1][@type='java.io.File'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnUpload']]"
		[Register ("upload", "(Ljava/io/File;Ljava/lang/String;ZLcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnUpload;)V", "GetUpload_Ljava_io_File_Ljava_lang_String_ZLcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUpload_Handler")]
		public virtual unsafe void Upload (global::Java.IO.File? file, string? toDirectory, bool compressed, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnUpload? callback)
		{
			// The Z before the callback type is the primitive boolean compressed.
			const string __id = "upload.(Ljava/io/File;Ljava/lang/String;ZLcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnUpload;)V";
			// Only the directory string needs a new local reference; the File is already a Java
			// object.
			IntPtr native_toDirectory = JNIEnv.NewString (toDirectory);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// file is passed by its existing handle; a null file goes to Java as null.
				__args [0] = new JniArgumentValue ((file == null) ? IntPtr.Zero : ((global::Java.Lang.Object) file).Handle);
				__args [1] = new JniArgumentValue (native_toDirectory);
				// The bool is stored by value, so it needs no KeepAlive or cleanup.
				__args [2] = new JniArgumentValue (compressed);
				__args [3] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the directory string reference.
				JNIEnv.DeleteLocalRef (native_toDirectory);
				// Keeps the File wrapper alive so its Java object stays referenced during the
				// call.
				global::System.GC.KeepAlive (file);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for the single-file upload without the compressed flag.
		/// </summary>
		static Delegate GetUpload_Ljava_io_File_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUpload_Handler ()
		{
			if (cb_upload_Ljava_io_File_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUpload_ == null)
				cb_upload_Ljava_io_File_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUpload_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_Upload_Ljava_io_File_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUpload_);
			return cb_upload_Ljava_io_File_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUpload_;
		}

		/// <summary>
		/// Java-side entry for upload(File, String, OnUpload).
		/// </summary>
		static void n_Upload_Ljava_io_File_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUpload_ (IntPtr jnienv, IntPtr native__this, IntPtr native_file, IntPtr native_toDirectory, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.IO.File? p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_file, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_toDirectory, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnUpload? p2 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnUpload> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Forwards to the three-argument Upload; which Java overload was called decides
			// whether managed code sees a compressed value at all.
			__this.Upload (p0, p1, p2);
		}

#pragma warning disable 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='upload' and count(parameter)=3 and parameter[1][@type='java.io.File'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnUpload']]"
		[Register ("upload", "(Ljava/io/File;Ljava/lang/String;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnUpload;)V", "GetUpload_Ljava_io_File_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUpload_Handler")]
		public virtual unsafe void Upload (global::Java.IO.File? file, string? toDirectory, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnUpload? callback)
		{
			// Key for the three-argument single-file upload.
			const string __id = "upload.(Ljava/io/File;Ljava/lang/String;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnUpload;)V";
			// A local reference for the target directory, freed in the finally.
			IntPtr native_toDirectory = JNIEnv.NewString (toDirectory);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Slot 0 holds the File handle, or zero for a null file.
				__args [0] = new JniArgumentValue ((file == null) ? IntPtr.Zero : ((global::Java.Lang.Object) file).Handle);
				__args [1] = new JniArgumentValue (native_toDirectory);
				__args [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Freed even if upload throws.
				JNIEnv.DeleteLocalRef (native_toDirectory);
				global::System.GC.KeepAlive (file);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for the list form of upload that takes compressed.
		/// </summary>
		static Delegate GetUpload_Ljava_util_List_Ljava_lang_String_ZLcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUploads_Handler ()
		{
			if (cb_upload_Ljava_util_List_Ljava_lang_String_ZLcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUploads_ == null)
				cb_upload_Ljava_util_List_Ljava_lang_String_ZLcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUploads_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZL_V) n_Upload_Ljava_util_List_Ljava_lang_String_ZLcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUploads_);
			return cb_upload_Ljava_util_List_Ljava_lang_String_ZLcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUploads_;
		}

		/// <summary>
		/// Java-side entry for upload(List, String, boolean, OnUploads); compressed again passes
		/// through by value.
		/// </summary>
		static void n_Upload_Ljava_util_List_Ljava_lang_String_ZLcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUploads_ (IntPtr jnienv, IntPtr native__this, IntPtr native_files, IntPtr native_toDirectory, bool compressed, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// FromJniHandle gives a managed IList view over the Java list, borrowed from the Java
			// frame under DoNotTransfer.
			global::System.Collections.Generic.IList<global::Java.IO.File>? p0 = global::Android.Runtime.JavaList<global::Java.IO.File>.FromJniHandle (native_files, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_toDirectory, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnUploads? p3 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnUploads> (native__callback, JniHandleOwnership.DoNotTransfer);
			// The list forms use the OnUploads callback, whose OnUpload method takes three
			// parameters, unlike the single-file OnUpload callback.
			__this.Upload (p0, p1, compressed, p3);
		}

#pragma warning restore 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='upload' and count(parameter)=4 and parameter[1][@type='java.util.List'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnUploads']]"
		[Register ("upload", "(Ljava/util/List;Ljava/lang/String;ZLcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnUploads;)V", "GetUpload_Ljava_util_List_Ljava_lang_String_ZLcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUploads_Handler")]
		public virtual unsafe void Upload (global::System.Collections.Generic.IList<global::Java.IO.File>? files, string? toDirectory, bool compressed, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnUploads? callback)
		{
			// Key for the list upload with compressed; the first parameter is a raw
			// java.util.List.
			const string __id = "upload.(Ljava/util/List;Ljava/lang/String;ZLcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnUploads;)V";
			// ToLocalJniHandle turns the managed list into a java.util.List local reference owned
			// by this method; it is freed in the finally along with the directory string.
			IntPtr native_files = global::Android.Runtime.JavaList<global::Java.IO.File>.ToLocalJniHandle (files);
			IntPtr native_toDirectory = JNIEnv.NewString (toDirectory);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// Slot 0 holds that list reference rather than a handle taken from a wrapper.
				__args [0] = new JniArgumentValue (native_files);
				__args [1] = new JniArgumentValue (native_toDirectory);
				__args [2] = new JniArgumentValue (compressed);
				__args [3] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both local references this method made are freed, list first.
				JNIEnv.DeleteLocalRef (native_files);
				JNIEnv.DeleteLocalRef (native_toDirectory);
				// Keeps the managed list alive until Java returns.
				global::System.GC.KeepAlive (files);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Connector for the list upload without compressed.
		/// </summary>
		static Delegate GetUpload_Ljava_util_List_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUploads_Handler ()
		{
			if (cb_upload_Ljava_util_List_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUploads_ == null)
				cb_upload_Ljava_util_List_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUploads_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_Upload_Ljava_util_List_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUploads_);
			return cb_upload_Ljava_util_List_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUploads_;
		}

		/// <summary>
		/// Java-side entry for upload(List, String, OnUploads).
		/// </summary>
		static void n_Upload_Ljava_util_List_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUploads_ (IntPtr jnienv, IntPtr native__this, IntPtr native_files, IntPtr native_toDirectory, IntPtr native__callback)
		{
			global::Com.Sybeno.Pclservice.PCLFileSharing __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The same borrowed list view as in the compressed form.
			global::System.Collections.Generic.IList<global::Java.IO.File>? p0 = global::Android.Runtime.JavaList<global::Java.IO.File>.FromJniHandle (native_files, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_toDirectory, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnUploads? p2 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnUploads> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Forwards to the three-argument list Upload.
			__this.Upload (p0, p1, p2);
		}

#pragma warning disable 1591
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing']/method[@name='upload' and count(parameter)=3 and parameter[1][@type='java.util.List'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnUploads']]"
		[Register ("upload", "(Ljava/util/List;Ljava/lang/String;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnUploads;)V", "GetUpload_Ljava_util_List_Ljava_lang_String_Lcom_sybeno_pclservice_PCLFileSharing_PCLFileSharingOnUploads_Handler")]
		public virtual unsafe void Upload (global::System.Collections.Generic.IList<global::Java.IO.File>? files, string? toDirectory, global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnUploads? callback)
		{
			// Key for the three-argument list upload.
			const string __id = "upload.(Ljava/util/List;Ljava/lang/String;Lcom/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnUploads;)V";
			// The list becomes a local Java reference owned here and freed in the finally.
			IntPtr native_files = global::Android.Runtime.JavaList<global::Java.IO.File>.ToLocalJniHandle (files);
			IntPtr native_toDirectory = JNIEnv.NewString (toDirectory);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_files);
				__args [1] = new JniArgumentValue (native_toDirectory);
				__args [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Freed whether or not upload throws.
				JNIEnv.DeleteLocalRef (native_files);
				JNIEnv.DeleteLocalRef (native_toDirectory);
				global::System.GC.KeepAlive (files);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Member table for the PCLFileSharing Java class, built once per type. Every __id key and
		/// field lookup in this class resolves through it; XAPeerMembers pairs the JNI class name
		/// with the managed type so lookups target that Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/PCLFileSharing", typeof (PCLFileSharing));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing.Ntpt3Error']"
		[global::Android.Runtime.Register ("com/sybeno/pclservice/PCLFileSharing$Ntpt3Error", DoNotGenerateAcw=true)]
		public sealed class Ntpt3Error : global::Java.Lang.Enum {

			/// <summary>
			/// Ntpt3Error wraps a Java enum nested in PCLFileSharing, with $ as Java's separator
			/// for nested class names. Each constant property reads the matching Java static field
			/// on every access instead of caching it, and GetObject returns the existing managed
			/// peer when one exists for that Java object.
			/// </summary>
			[Register ("NTPT3_ERROR_PROTOCOL")]
			public static global::Com.Sybeno.Pclservice.PCLFileSharing.Ntpt3Error? Ntpt3ErrorProtocol {
				get {
					// Field keys are the field name, a dot, then the JNI type of the field.
					const string __id = "NTPT3_ERROR_PROTOCOL.Lcom/sybeno/pclservice/PCLFileSharing$Ntpt3Error;";
					// GetObjectValue reads the static field through this nested class's own
					// _members, not the outer class's; the two are separate fields that share a
					// name.
					var __v = _members.StaticFields.GetObjectValue (__id);
					// TransferLocalRef frees the local reference that the field read produced.
					return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.Ntpt3Error> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Read the same way as the protocol constant, from its own static field.
			/// </summary>
			[Register ("NTPT3_ERROR_TIMEOUT")]
			public static global::Com.Sybeno.Pclservice.PCLFileSharing.Ntpt3Error? Ntpt3ErrorTimeout {
				get {
					const string __id = "NTPT3_ERROR_TIMEOUT.Lcom/sybeno/pclservice/PCLFileSharing$Ntpt3Error;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.Ntpt3Error> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// NTPT3_OK is read from the same enum as the two error constants.
			/// </summary>
			[Register ("NTPT3_OK")]
			public static global::Com.Sybeno.Pclservice.PCLFileSharing.Ntpt3Error? Ntpt3Ok {
				get {
					const string __id = "NTPT3_OK.Lcom/sybeno/pclservice/PCLFileSharing$Ntpt3Error;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.Ntpt3Error> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Handle of the nested enum class; new hides the inherited member of the same name.
			/// </summary>
			internal new static IntPtr class_ref {
				get {	return _members.JniPeerType.PeerReference.Handle;	}
			}

			/// <summary>
			/// Points the base class at the nested enum's member table rather than the outer
			/// class's.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override unsafe global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {	return _members;	}
			}
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// internal, so only this assembly and the runtime wrap Java enum values directly;
			/// outside code gets constants through the static properties, ValueOf or Values.
			/// </summary>
			internal Ntpt3Error (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

#pragma warning disable 1591

			/// <summary>
			/// Reads the Java getCode result on each access; nothing is cached.
			/// </summary>
			public unsafe int Code {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing.Ntpt3Error']/method[@name='getCode' and count(parameter)=0]"
				[Register ("getCode", "()I", "")]
				get {
					const string __id = "getCode.()I";
					// InvokeAbstract methods always make a plain virtual call. That is enough
					// here, because the class is sealed and no managed override can exist.
					return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing.Ntpt3Error']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("valueOf", "(I)Lcom/sybeno/pclservice/PCLFileSharing$Ntpt3Error;", "")]
			public static unsafe global::Com.Sybeno.Pclservice.PCLFileSharing.Ntpt3Error? ValueOf (int code)
			{
				// valueOf(int) is a Java lookup by code; what happens for a code with no matching
				// constant is decided in Java, and a Java null comes back as null.
				const string __id = "valueOf.(I)Lcom/sybeno/pclservice/PCLFileSharing$Ntpt3Error;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int goes by value into the single slot.
				__args [0] = new JniArgumentValue (code);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.Ntpt3Error> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing.Ntpt3Error']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/sybeno/pclservice/PCLFileSharing$Ntpt3Error;", "")]
			public static unsafe global::Com.Sybeno.Pclservice.PCLFileSharing.Ntpt3Error? ValueOf (string? name)
			{
				// The String overload is the standard Java enum lookup by constant name: passing
				// "NTPT3_OK" returns the same constant as the Ntpt3Ok property, whose Register
				// attribute names that field.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/sybeno/pclservice/PCLFileSharing$Ntpt3Error;";
				// A local string reference, freed in the finally.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.Ntpt3Error> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Freed even when valueOf throws, which Java enums do for a name that matches
					// no constant.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PCLFileSharing.Ntpt3Error']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/sybeno/pclservice/PCLFileSharing$Ntpt3Error;", "")]
			public static unsafe global::Com.Sybeno.Pclservice.PCLFileSharing.Ntpt3Error?[]? Values ()
			{
				// values takes no arguments and returns a Java array.
				const string __id = "values.()[Lcom/sybeno/pclservice/PCLFileSharing$Ntpt3Error;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray copies the Java array into a new managed array of Ntpt3Error wrappers
				// and frees the local reference. Java returns the constants in their declaration
				// order.
				return (global::Com.Sybeno.Pclservice.PCLFileSharing.Ntpt3Error?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Sybeno.Pclservice.PCLFileSharing.Ntpt3Error));
			}

#pragma warning restore 1591

			/// <summary>
			/// Separate member table for the nested enum, keyed by its own JNI name; the outer
			/// class's table cannot resolve these fields or methods.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/PCLFileSharing$Ntpt3Error", typeof (Ntpt3Error));
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='PCLFileSharing.PCLFileSharingOnDelete']"
		[Register ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnDelete", "", "Com.Sybeno.Pclservice.PCLFileSharing/IPCLFileSharingOnDeleteInvoker")]
		public interface IPCLFileSharingOnDelete : IJavaObject, IDisposable, IJavaPeerable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='PCLFileSharing.PCLFileSharingOnDelete']/method[@name='onDelete' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.PCLFileSharingResult']]"
			[Register ("onDelete", "(Lcom/sybeno/pclservice/PCLFileSharingResult;)V", "GetOnDelete_Lcom_sybeno_pclservice_PCLFileSharingResult_Handler:Com.Sybeno.Pclservice.PCLFileSharing/IPCLFileSharingOnDeleteInvoker, SybenowrapperBinding")]
			void OnDelete (global::Com.Sybeno.Pclservice.PCLFileSharingResult p0);

		}

		/// <summary>
		/// Wraps a Java object that implements PCLFileSharingOnDelete but has no managed peer, so
		/// managed code can call OnDelete on it. The interface's Register attribute names this
		/// type, which is how GetObject for IPCLFileSharingOnDelete builds it. Each instance holds
		/// a global reference to the wrapped object's runtime class for method lookups.
		/// </summary>
		[global::Android.Runtime.Register ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnDelete", DoNotGenerateAcw=true)]
		internal class IPCLFileSharingOnDeleteInvoker : global::Java.Lang.Object, IPCLFileSharingOnDelete {
			/// <summary>
			/// Global reference to the wrapped object's runtime class, not the interface; owned by
			/// this instance and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Handle of the interface class itself, used only by Validate to check the type before
			/// construction.
			/// </summary>
			static IntPtr java_class_ref {
				get {	return _members.JniPeerType.PeerReference.Handle;	}
			}

			/// <summary>
			/// Points the base class at this invoker's member table for the interface.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {	return _members;	}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Reports the object's runtime class, not the interface class.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Returns the existing managed peer when the Java object has one and builds an invoker
			/// otherwise.
			/// </summary>
			public static IPCLFileSharingOnDelete? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IPCLFileSharingOnDelete> (handle, transfer);
			}

			/// <summary>
			/// Runs as the argument of the base constructor call, so the check happens before any
			/// wrapper state is set up.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// A handle whose Java object does not implement the interface makes construction
				// fail with InvalidCastException naming both types, instead of failing later at
				// the first method call.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnDelete"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Frees the class reference once; resetting the field to zero makes a second
				// Dispose skip the delete, so the global reference is never deleted twice.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				// Base disposal runs last, after this type's own reference is gone.
				base.Dispose (disposing);
			}

			public IPCLFileSharingOnDeleteInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference to the object's class. It is promoted to
				// a global reference so it outlives this call, and the local one is freed at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cache for the OnDelete handler delegate, used when a managed class implements
			/// IPCLFileSharingOnDelete and Java calls onDelete on its Java peer.
			/// </summary>
			static Delegate? cb_onDelete_Lcom_sybeno_pclservice_PCLFileSharingResult_;
#pragma warning disable 1591
			/// <summary>
			/// This method is named in the Register attribute of IPCLFileSharingOnDelete.OnDelete,
			/// together with this invoker type and the SybenowrapperBinding assembly. Renaming
			/// the method, the type or the assembly breaks how Java calls reach managed
			/// implementations of the interface.
			/// </summary>
			static Delegate GetOnDelete_Lcom_sybeno_pclservice_PCLFileSharingResult_Handler ()
			{
				// Builds the delegate once and keeps it in the static slot so it stays reachable.
				if (cb_onDelete_Lcom_sybeno_pclservice_PCLFileSharingResult_ == null)
					cb_onDelete_Lcom_sybeno_pclservice_PCLFileSharingResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDelete_Lcom_sybeno_pclservice_PCLFileSharingResult_);
				return cb_onDelete_Lcom_sybeno_pclservice_PCLFileSharingResult_;
			}

			/// <summary>
			/// Java-to-managed entry for onDelete; the receiver is the Java peer of a managed
			/// implementation.
			/// </summary>
			static void n_OnDelete_Lcom_sybeno_pclservice_PCLFileSharingResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnDelete __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnDelete> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The ! only silences the nullable warning; a null result from Java still reaches
				// OnDelete as null despite the parameter's non-nullable type.
				global::Com.Sybeno.Pclservice.PCLFileSharingResult? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharingResult> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnDelete (p0);
			}

#pragma warning restore 1591

			/// <summary>
			/// Method ID cache, per instance because it is resolved against this instance's
			/// class_ref; it stays zero until the first OnDelete call.
			/// </summary>
			IntPtr id_onDelete_Lcom_sybeno_pclservice_PCLFileSharingResult_;
			public unsafe void OnDelete (global::Com.Sybeno.Pclservice.PCLFileSharingResult p0)
			{
				// Resolved on the runtime class rather than the interface, so the ID names that
				// class's own onDelete.
				if (id_onDelete_Lcom_sybeno_pclservice_PCLFileSharingResult_ == IntPtr.Zero)
					id_onDelete_Lcom_sybeno_pclservice_PCLFileSharingResult_ = JNIEnv.GetMethodID (class_ref, "onDelete", "(Lcom/sybeno/pclservice/PCLFileSharingResult;)V");
				JValue* __args = stackalloc JValue [1];
				// A null result goes to Java as null; a non-null one goes by its existing handle.
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// A direct virtual JNI call on the wrapped Java object, through the legacy JNIEnv
				// API rather than _members.
				JNIEnv.CallVoidMethod (Handle, id_onDelete_Lcom_sybeno_pclservice_PCLFileSharingResult_, __args);
			}

			/// <summary>
			/// Member table for the OnDelete interface, paired with this invoker type.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnDelete", typeof (IPCLFileSharingOnDeleteInvoker));
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='PCLFileSharing.PCLFileSharingOnDownload']"
		[Register ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnDownload", "", "Com.Sybeno.Pclservice.PCLFileSharing/IPCLFileSharingOnDownloadInvoker")]
		public interface IPCLFileSharingOnDownload : IJavaObject, IDisposable, IJavaPeerable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='PCLFileSharing.PCLFileSharingOnDownload']/method[@name='onDownload' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.PCLFileSharingResult']]"
			[Register ("onDownload", "(Lcom/sybeno/pclservice/PCLFileSharingResult;)V", "GetOnDownload_Lcom_sybeno_pclservice_PCLFileSharingResult_Handler:Com.Sybeno.Pclservice.PCLFileSharing/IPCLFileSharingOnDownloadInvoker, SybenowrapperBinding")]
			void OnDownload (global::Com.Sybeno.Pclservice.PCLFileSharingResult p0);

		}

		/// <summary>
		/// Wraps a Java implementation of PCLFileSharingOnDownload so managed code can call
		/// OnDownload on it; it follows the same pattern as the OnDelete invoker, with its own
		/// class reference and method ID cache.
		/// </summary>
		[global::Android.Runtime.Register ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnDownload", DoNotGenerateAcw=true)]
		internal class IPCLFileSharingOnDownloadInvoker : global::Java.Lang.Object, IPCLFileSharingOnDownload {
			/// <summary>
			/// Runtime-class reference owned by this wrapper; zero after Dispose.
			/// </summary>
			IntPtr class_ref;

			static IntPtr java_class_ref {
				get {	return _members.JniPeerType.PeerReference.Handle;	}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {	return _members;	}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// The runtime class, not the interface, is what the threshold reports.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Looks up or builds the managed side of a Java OnDownload object.
			/// </summary>
			public static IPCLFileSharingOnDownload? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IPCLFileSharingOnDownload> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Fails fast with InvalidCastException when the object does not implement
				// PCLFileSharingOnDownload.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnDownload"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Guarded delete followed by a reset, so a repeated Dispose does nothing further.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IPCLFileSharingOnDownloadInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Local class reference promoted to a global one and then freed, so only the
				// global reference remains.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_onDownload_Lcom_sybeno_pclservice_PCLFileSharingResult_;
#pragma warning disable 1591
			/// <summary>
			/// Handler getter named in the Register attribute of
			/// IPCLFileSharingOnDownload.OnDownload; it creates the delegate on first use.
			/// </summary>
			static Delegate GetOnDownload_Lcom_sybeno_pclservice_PCLFileSharingResult_Handler ()
			{
				if (cb_onDownload_Lcom_sybeno_pclservice_PCLFileSharingResult_ == null)
					cb_onDownload_Lcom_sybeno_pclservice_PCLFileSharingResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDownload_Lcom_sybeno_pclservice_PCLFileSharingResult_);
				return cb_onDownload_Lcom_sybeno_pclservice_PCLFileSharingResult_;
			}

			/// <summary>
			/// Java-to-managed entry for onDownload on a managed implementation.
			/// </summary>
			static void n_OnDownload_Lcom_sybeno_pclservice_PCLFileSharingResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnDownload __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnDownload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Borrowed result reference wrapped without taking ownership; the ! adds no null
				// check.
				global::Com.Sybeno.Pclservice.PCLFileSharingResult? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharingResult> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// Calls the managed implementation's OnDownload with that wrapper.
				__this.OnDownload (p0);
			}

#pragma warning restore 1591

			/// <summary>
			/// Zero until the first call, then reused for every later OnDownload on this instance.
			/// </summary>
			IntPtr id_onDownload_Lcom_sybeno_pclservice_PCLFileSharingResult_;
			public unsafe void OnDownload (global::Com.Sybeno.Pclservice.PCLFileSharingResult p0)
			{
				if (id_onDownload_Lcom_sybeno_pclservice_PCLFileSharingResult_ == IntPtr.Zero)
					id_onDownload_Lcom_sybeno_pclservice_PCLFileSharingResult_ = JNIEnv.GetMethodID (class_ref, "onDownload", "(Lcom/sybeno/pclservice/PCLFileSharingResult;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// A void call; the result argument goes by handle.
				JNIEnv.CallVoidMethod (Handle, id_onDownload_Lcom_sybeno_pclservice_PCLFileSharingResult_, __args);
			}

			/// <summary>
			/// Member table for the OnDownload interface.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnDownload", typeof (IPCLFileSharingOnDownloadInvoker));
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='PCLFileSharing.PCLFileSharingOnList']"
		[Register ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnList", "", "Com.Sybeno.Pclservice.PCLFileSharing/IPCLFileSharingOnListInvoker")]
		public interface IPCLFileSharingOnList : IJavaObject, IDisposable, IJavaPeerable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='PCLFileSharing.PCLFileSharingOnList']/method[@name='onList' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.TeliumFile[]']]"
			[Register ("onList", "([Lcom/sybeno/pclservice/TeliumFile;)V", "GetOnList_arrayLcom_sybeno_pclservice_TeliumFile_Handler:Com.Sybeno.Pclservice.PCLFileSharing/IPCLFileSharingOnListInvoker, SybenowrapperBinding")]
			void OnList (global::Com.Sybeno.Pclservice.TeliumFile[] p0);

		}

		/// <summary>
		/// Wraps a Java implementation of PCLFileSharingOnList. Unlike the other callbacks, its one
		/// method takes an array, so both directions copy elements between Java and managed arrays.
		/// </summary>
		[global::Android.Runtime.Register ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnList", DoNotGenerateAcw=true)]
		internal class IPCLFileSharingOnListInvoker : global::Java.Lang.Object, IPCLFileSharingOnList {
			/// <summary>
			/// Global runtime-class reference owned by this wrapper.
			/// </summary>
			IntPtr class_ref;

			static IntPtr java_class_ref {
				get {	return _members.JniPeerType.PeerReference.Handle;	}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {	return _members;	}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// The runtime class is reported here, as in the other invokers.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Existing managed peer or a new invoker for a Java OnList object.
			/// </summary>
			public static IPCLFileSharingOnList? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IPCLFileSharingOnList> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Checks the object against the PCLFileSharingOnList interface before
				// construction.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnList"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Deletes the class reference only while it is still set.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IPCLFileSharingOnListInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Same local-to-global class reference step as the other invokers.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_onList_arrayLcom_sybeno_pclservice_TeliumFile_;
#pragma warning disable 1591
			/// <summary>
			/// Handler getter for onList, created on first use and cached.
			/// </summary>
			static Delegate GetOnList_arrayLcom_sybeno_pclservice_TeliumFile_Handler ()
			{
				if (cb_onList_arrayLcom_sybeno_pclservice_TeliumFile_ == null)
					cb_onList_arrayLcom_sybeno_pclservice_TeliumFile_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnList_arrayLcom_sybeno_pclservice_TeliumFile_);
				return cb_onList_arrayLcom_sybeno_pclservice_TeliumFile_;
			}

			/// <summary>
			/// Java-to-managed entry for onList with an array of TeliumFile.
			/// </summary>
			static void n_OnList_arrayLcom_sybeno_pclservice_TeliumFile_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnList __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// GetArray copies the Java array into a new managed array of wrappers; the Java
				// array stays the caller's under DoNotTransfer. A Java null gives null, which is
				// passed to OnList despite the non-nullable parameter.
				global::Com.Sybeno.Pclservice.TeliumFile[]? p0 = (global::Com.Sybeno.Pclservice.TeliumFile[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Com.Sybeno.Pclservice.TeliumFile));
				__this.OnList (p0!);
				// After the handler returns, CopyArray writes the managed elements back into the
				// Java array, so elements the handler replaced are visible to Java; the step is
				// skipped when the array was null.
				if (p0 != null)
					JNIEnv.CopyArray<global::Com.Sybeno.Pclservice.TeliumFile> (p0, native_p0);
			}

#pragma warning restore 1591

			/// <summary>
			/// Per-instance method ID for onList, resolved on first use.
			/// </summary>
			IntPtr id_onList_arrayLcom_sybeno_pclservice_TeliumFile_;
			public unsafe void OnList (global::Com.Sybeno.Pclservice.TeliumFile[] p0)
			{
				if (id_onList_arrayLcom_sybeno_pclservice_TeliumFile_ == IntPtr.Zero)
					id_onList_arrayLcom_sybeno_pclservice_TeliumFile_ = JNIEnv.GetMethodID (class_ref, "onList", "([Lcom/sybeno/pclservice/TeliumFile;)V");
				// NewArray builds a new Java array from the managed elements as a local reference.
				IntPtr native_p0 = JNIEnv.NewArray<global::Com.Sybeno.Pclservice.TeliumFile> (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Java receives that new array, not the managed one, so changes Java makes land in
				// the Java copy first.
				JNIEnv.CallVoidMethod (Handle, id_onList_arrayLcom_sybeno_pclservice_TeliumFile_, __args);
				// When p0 was non-null, elements Java may have replaced are copied back into the
				// managed array before the local reference is freed, keeping the two arrays in
				// step.
				if (p0 != null) {
					JNIEnv.CopyArray<global::Com.Sybeno.Pclservice.TeliumFile> (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Member table for the OnList interface.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnList", typeof (IPCLFileSharingOnListInvoker));
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='PCLFileSharing.PCLFileSharingOnResult']"
		[Register ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnResult", "", "Com.Sybeno.Pclservice.PCLFileSharing/IPCLFileSharingOnResultInvoker")]
		public interface IPCLFileSharingOnResult : IJavaObject, IDisposable, IJavaPeerable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='PCLFileSharing.PCLFileSharingOnResult']/method[@name='onResult' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.PCLFileSharingResult']]"
			[Register ("onResult", "(Lcom/sybeno/pclservice/PCLFileSharingResult;)V", "GetOnResult_Lcom_sybeno_pclservice_PCLFileSharingResult_Handler:Com.Sybeno.Pclservice.PCLFileSharing/IPCLFileSharingOnResultInvoker, SybenowrapperBinding")]
			void OnResult (global::Com.Sybeno.Pclservice.PCLFileSharingResult p0);

		}

		/// <summary>
		/// Wraps a Java implementation of PCLFileSharingOnResult, the callback shared by the
		/// session methods and installOffline.
		/// </summary>
		[global::Android.Runtime.Register ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnResult", DoNotGenerateAcw=true)]
		internal class IPCLFileSharingOnResultInvoker : global::Java.Lang.Object, IPCLFileSharingOnResult {
			/// <summary>
			/// Global runtime-class reference owned by this wrapper.
			/// </summary>
			IntPtr class_ref;

			static IntPtr java_class_ref {
				get {	return _members.JniPeerType.PeerReference.Handle;	}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {	return _members;	}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Reports the runtime class held in class_ref.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Existing managed peer or a new invoker for a Java OnResult object.
			/// </summary>
			public static IPCLFileSharingOnResult? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IPCLFileSharingOnResult> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Rejects objects that do not implement PCLFileSharingOnResult before
				// construction.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnResult"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Guarded delete; the reset that follows prevents a double delete.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IPCLFileSharingOnResultInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Class reference made global so it survives past the constructor.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_onResult_Lcom_sybeno_pclservice_PCLFileSharingResult_;
#pragma warning disable 1591
			/// <summary>
			/// Handler getter for onResult, cached in the static slot.
			/// </summary>
			static Delegate GetOnResult_Lcom_sybeno_pclservice_PCLFileSharingResult_Handler ()
			{
				if (cb_onResult_Lcom_sybeno_pclservice_PCLFileSharingResult_ == null)
					cb_onResult_Lcom_sybeno_pclservice_PCLFileSharingResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnResult_Lcom_sybeno_pclservice_PCLFileSharingResult_);
				return cb_onResult_Lcom_sybeno_pclservice_PCLFileSharingResult_;
			}

			/// <summary>
			/// Java-to-managed entry for onResult.
			/// </summary>
			static void n_OnResult_Lcom_sybeno_pclservice_PCLFileSharingResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Wraps the borrowed result; the ! only affects the compiler's nullable analysis.
				global::Com.Sybeno.Pclservice.PCLFileSharingResult? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharingResult> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// A single implementation of the interface receives the results of every session
				// method it was passed to.
				__this.OnResult (p0);
			}

#pragma warning restore 1591

			/// <summary>
			/// Per-instance method ID, zero until the first OnResult call.
			/// </summary>
			IntPtr id_onResult_Lcom_sybeno_pclservice_PCLFileSharingResult_;
			public unsafe void OnResult (global::Com.Sybeno.Pclservice.PCLFileSharingResult p0)
			{
				if (id_onResult_Lcom_sybeno_pclservice_PCLFileSharingResult_ == IntPtr.Zero)
					id_onResult_Lcom_sybeno_pclservice_PCLFileSharingResult_ = JNIEnv.GetMethodID (class_ref, "onResult", "(Lcom/sybeno/pclservice/PCLFileSharingResult;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Void call on the wrapped Java object.
				JNIEnv.CallVoidMethod (Handle, id_onResult_Lcom_sybeno_pclservice_PCLFileSharingResult_, __args);
			}

			/// <summary>
			/// Member table for the OnResult interface.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnResult", typeof (IPCLFileSharingOnResultInvoker));
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='PCLFileSharing.PCLFileSharingOnStart']"
		[Register ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart", "", "Com.Sybeno.Pclservice.PCLFileSharing/IPCLFileSharingOnStartInvoker")]
		public interface IPCLFileSharingOnStart : IJavaObject, IDisposable, IJavaPeerable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='PCLFileSharing.PCLFileSharingOnStart']/method[@name='onStart' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.PCLFileSharingResult']]"
			[Register ("onStart", "(Lcom/sybeno/pclservice/PCLFileSharingResult;)V", "GetOnStart_Lcom_sybeno_pclservice_PCLFileSharingResult_Handler:Com.Sybeno.Pclservice.PCLFileSharing/IPCLFileSharingOnStartInvoker, SybenowrapperBinding")]
			void OnStart (global::Com.Sybeno.Pclservice.PCLFileSharingResult p0);

		}

		/// <summary>
		/// Wraps a Java implementation of PCLFileSharingOnStart, the callback type taken by every
		/// start, startAndLaunchDoUpdate and startAsLLTMode overload.
		/// </summary>
		[global::Android.Runtime.Register ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart", DoNotGenerateAcw=true)]
		internal class IPCLFileSharingOnStartInvoker : global::Java.Lang.Object, IPCLFileSharingOnStart {
			/// <summary>
			/// Global runtime-class reference owned by this wrapper.
			/// </summary>
			IntPtr class_ref;

			static IntPtr java_class_ref {
				get {	return _members.JniPeerType.PeerReference.Handle;	}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {	return _members;	}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Threshold is the runtime class, as in the other invokers.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Existing managed peer or a new invoker for a Java OnStart object.
			/// </summary>
			public static IPCLFileSharingOnStart? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IPCLFileSharingOnStart> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Type check against PCLFileSharingOnStart, run before the base constructor.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnStart"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Deletes the class reference once, then the field is reset.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IPCLFileSharingOnStartInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Local class reference promoted to global and then freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_onStart_Lcom_sybeno_pclservice_PCLFileSharingResult_;
#pragma warning disable 1591
			/// <summary>
			/// Handler getter for onStart, created on first use.
			/// </summary>
			static Delegate GetOnStart_Lcom_sybeno_pclservice_PCLFileSharingResult_Handler ()
			{
				if (cb_onStart_Lcom_sybeno_pclservice_PCLFileSharingResult_ == null)
					cb_onStart_Lcom_sybeno_pclservice_PCLFileSharingResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnStart_Lcom_sybeno_pclservice_PCLFileSharingResult_);
				return cb_onStart_Lcom_sybeno_pclservice_PCLFileSharingResult_;
			}

			/// <summary>
			/// Java-to-managed entry for onStart.
			/// </summary>
			static void n_OnStart_Lcom_sybeno_pclservice_PCLFileSharingResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStart> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Borrowed result wrapped without ownership; a Java null still arrives as null.
				global::Com.Sybeno.Pclservice.PCLFileSharingResult? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharingResult> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// Calls the managed OnStart implementation.
				__this.OnStart (p0);
			}

#pragma warning restore 1591

			/// <summary>
			/// Per-instance onStart method ID cache.
			/// </summary>
			IntPtr id_onStart_Lcom_sybeno_pclservice_PCLFileSharingResult_;
			public unsafe void OnStart (global::Com.Sybeno.Pclservice.PCLFileSharingResult p0)
			{
				if (id_onStart_Lcom_sybeno_pclservice_PCLFileSharingResult_ == IntPtr.Zero)
					id_onStart_Lcom_sybeno_pclservice_PCLFileSharingResult_ = JNIEnv.GetMethodID (class_ref, "onStart", "(Lcom/sybeno/pclservice/PCLFileSharingResult;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Void call with the result handle, or zero for null.
				JNIEnv.CallVoidMethod (Handle, id_onStart_Lcom_sybeno_pclservice_PCLFileSharingResult_, __args);
			}

			/// <summary>
			/// Member table for the OnStart interface.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStart", typeof (IPCLFileSharingOnStartInvoker));
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='PCLFileSharing.PCLFileSharingOnStop']"
		[Register ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStop", "", "Com.Sybeno.Pclservice.PCLFileSharing/IPCLFileSharingOnStopInvoker")]
		public interface IPCLFileSharingOnStop : IJavaObject, IDisposable, IJavaPeerable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='PCLFileSharing.PCLFileSharingOnStop']/method[@name='onStop' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.PCLFileSharingResult']]"
			[Register ("onStop", "(Lcom/sybeno/pclservice/PCLFileSharingResult;)V", "GetOnStop_Lcom_sybeno_pclservice_PCLFileSharingResult_Handler:Com.Sybeno.Pclservice.PCLFileSharing/IPCLFileSharingOnStopInvoker, SybenowrapperBinding")]
			void OnStop (global::Com.Sybeno.Pclservice.PCLFileSharingResult p0);

		}

		/// <summary>
		/// Wraps a Java implementation of PCLFileSharingOnStop, used by both Stop overloads.
		/// </summary>
		[global::Android.Runtime.Register ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStop", DoNotGenerateAcw=true)]
		internal class IPCLFileSharingOnStopInvoker : global::Java.Lang.Object, IPCLFileSharingOnStop {
			/// <summary>
			/// Global runtime-class reference owned by this wrapper.
			/// </summary>
			IntPtr class_ref;

			static IntPtr java_class_ref {
				get {	return _members.JniPeerType.PeerReference.Handle;	}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {	return _members;	}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Reports the runtime class as the threshold.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Existing managed peer or a new invoker for a Java OnStop object.
			/// </summary>
			public static IPCLFileSharingOnStop? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IPCLFileSharingOnStop> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Type check against PCLFileSharingOnStop before the base constructor runs.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnStop"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Guarded delete of the class reference.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IPCLFileSharingOnStopInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Class reference made global for the wrapper's lifetime.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_onStop_Lcom_sybeno_pclservice_PCLFileSharingResult_;
#pragma warning disable 1591
			/// <summary>
			/// Handler getter for onStop, cached after first use.
			/// </summary>
			static Delegate GetOnStop_Lcom_sybeno_pclservice_PCLFileSharingResult_Handler ()
			{
				if (cb_onStop_Lcom_sybeno_pclservice_PCLFileSharingResult_ == null)
					cb_onStop_Lcom_sybeno_pclservice_PCLFileSharingResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnStop_Lcom_sybeno_pclservice_PCLFileSharingResult_);
				return cb_onStop_Lcom_sybeno_pclservice_PCLFileSharingResult_;
			}

			/// <summary>
			/// Java-to-managed entry for onStop.
			/// </summary>
			static void n_OnStop_Lcom_sybeno_pclservice_PCLFileSharingResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStop __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnStop> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The result is wrapped as borrowed; the ! adds no null check.
				global::Com.Sybeno.Pclservice.PCLFileSharingResult? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharingResult> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// Forwards to the managed OnStop implementation.
				__this.OnStop (p0);
			}

#pragma warning restore 1591

			/// <summary>
			/// Per-instance onStop method ID, zero until first use.
			/// </summary>
			IntPtr id_onStop_Lcom_sybeno_pclservice_PCLFileSharingResult_;
			public unsafe void OnStop (global::Com.Sybeno.Pclservice.PCLFileSharingResult p0)
			{
				if (id_onStop_Lcom_sybeno_pclservice_PCLFileSharingResult_ == IntPtr.Zero)
					id_onStop_Lcom_sybeno_pclservice_PCLFileSharingResult_ = JNIEnv.GetMethodID (class_ref, "onStop", "(Lcom/sybeno/pclservice/PCLFileSharingResult;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Void call on the wrapped object with the result handle.
				JNIEnv.CallVoidMethod (Handle, id_onStop_Lcom_sybeno_pclservice_PCLFileSharingResult_, __args);
			}

			/// <summary>
			/// Member table for the OnStop interface.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnStop", typeof (IPCLFileSharingOnStopInvoker));
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='PCLFileSharing.PCLFileSharingOnUpload']"
		[Register ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnUpload", "", "Com.Sybeno.Pclservice.PCLFileSharing/IPCLFileSharingOnUploadInvoker")]
		public interface IPCLFileSharingOnUpload : IJavaObject, IDisposable, IJavaPeerable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='PCLFileSharing.PCLFileSharingOnUpload']/method[@name='onUpload' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.PCLFileSharingResult']]"
			[Register ("onUpload", "(Lcom/sybeno/pclservice/PCLFileSharingResult;)V", "GetOnUpload_Lcom_sybeno_pclservice_PCLFileSharingResult_Handler:Com.Sybeno.Pclservice.PCLFileSharing/IPCLFileSharingOnUploadInvoker, SybenowrapperBinding")]
			void OnUpload (global::Com.Sybeno.Pclservice.PCLFileSharingResult p0);

		}

		/// <summary>
		/// Wraps a Java implementation of PCLFileSharingOnUpload, the single-file upload callback
		/// that receives one result.
		/// </summary>
		[global::Android.Runtime.Register ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnUpload", DoNotGenerateAcw=true)]
		internal class IPCLFileSharingOnUploadInvoker : global::Java.Lang.Object, IPCLFileSharingOnUpload {
			/// <summary>
			/// Global runtime-class reference owned by this wrapper.
			/// </summary>
			IntPtr class_ref;

			static IntPtr java_class_ref {
				get {	return _members.JniPeerType.PeerReference.Handle;	}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {	return _members;	}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Reports the runtime class held in class_ref.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Existing managed peer or a new invoker for a Java OnUpload object.
			/// </summary>
			public static IPCLFileSharingOnUpload? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IPCLFileSharingOnUpload> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Rejects objects that do not implement PCLFileSharingOnUpload.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnUpload"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Deletes the class reference only while it is set.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IPCLFileSharingOnUploadInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Local class reference promoted to a global one, then freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_onUpload_Lcom_sybeno_pclservice_PCLFileSharingResult_;
#pragma warning disable 1591
			/// <summary>
			/// Handler getter for the one-argument onUpload, distinct from the three-argument one
			/// in OnUploads.
			/// </summary>
			static Delegate GetOnUpload_Lcom_sybeno_pclservice_PCLFileSharingResult_Handler ()
			{
				if (cb_onUpload_Lcom_sybeno_pclservice_PCLFileSharingResult_ == null)
					cb_onUpload_Lcom_sybeno_pclservice_PCLFileSharingResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnUpload_Lcom_sybeno_pclservice_PCLFileSharingResult_);
				return cb_onUpload_Lcom_sybeno_pclservice_PCLFileSharingResult_;
			}

			/// <summary>
			/// Java-to-managed entry for the one-argument onUpload.
			/// </summary>
			static void n_OnUpload_Lcom_sybeno_pclservice_PCLFileSharingResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnUpload __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnUpload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Borrowed result wrapped; the ! only silences the nullable warning.
				global::Com.Sybeno.Pclservice.PCLFileSharingResult? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharingResult> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// Forwards to the managed OnUpload implementation.
				__this.OnUpload (p0);
			}

#pragma warning restore 1591

			/// <summary>
			/// Per-instance method ID for the one-argument onUpload.
			/// </summary>
			IntPtr id_onUpload_Lcom_sybeno_pclservice_PCLFileSharingResult_;
			public unsafe void OnUpload (global::Com.Sybeno.Pclservice.PCLFileSharingResult p0)
			{
				if (id_onUpload_Lcom_sybeno_pclservice_PCLFileSharingResult_ == IntPtr.Zero)
					id_onUpload_Lcom_sybeno_pclservice_PCLFileSharingResult_ = JNIEnv.GetMethodID (class_ref, "onUpload", "(Lcom/sybeno/pclservice/PCLFileSharingResult;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Void call with the result handle.
				JNIEnv.CallVoidMethod (Handle, id_onUpload_Lcom_sybeno_pclservice_PCLFileSharingResult_, __args);
			}

			/// <summary>
			/// Member table for the OnUpload interface.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnUpload", typeof (IPCLFileSharingOnUploadInvoker));
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='PCLFileSharing.PCLFileSharingOnUploads']"
		[Register ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnUploads", "", "Com.Sybeno.Pclservice.PCLFileSharing/IPCLFileSharingOnUploadsInvoker")]
		public interface IPCLFileSharingOnUploads : IJavaObject, IDisposable, IJavaPeerable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/interface[@name='PCLFileSharing.PCLFileSharingOnUploads']/method[@name='onUpload' and count(parameter)=3 and parameter[1][@type='java.lang.Integer'] and parameter[2][@type='java.lang.Integer'] and parameter[3][@type='com.sybeno.pclservice.PCLFileSharingResult']]"
			[Register ("onUpload", "(Ljava/lang/Integer;Ljava/lang/Integer;Lcom/sybeno/pclservice/PCLFileSharingResult;)V", "GetOnUpload_Ljava_lang_Integer_Ljava_lang_Integer_Lcom_sybeno_pclservice_PCLFileSharingResult_Handler:Com.Sybeno.Pclservice.PCLFileSharing/IPCLFileSharingOnUploadsInvoker, SybenowrapperBinding")]
			void OnUpload (global::Java.Lang.Integer? p0, global::Java.Lang.Integer? p1, global::Com.Sybeno.Pclservice.PCLFileSharingResult? p2);

		}

		/// <summary>
		/// Wraps a Java implementation of PCLFileSharingOnUploads, the list-upload callback, whose
		/// onUpload takes two boxed Integers and a result.
		/// </summary>
		[global::Android.Runtime.Register ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnUploads", DoNotGenerateAcw=true)]
		internal class IPCLFileSharingOnUploadsInvoker : global::Java.Lang.Object, IPCLFileSharingOnUploads {
			/// <summary>
			/// Global runtime-class reference owned by this wrapper.
			/// </summary>
			IntPtr class_ref;

			static IntPtr java_class_ref {
				get {	return _members.JniPeerType.PeerReference.Handle;	}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {	return _members;	}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Reports the runtime class held in class_ref.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Existing managed peer or a new invoker for a Java OnUploads object.
			/// </summary>
			public static IPCLFileSharingOnUploads? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IPCLFileSharingOnUploads> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Rejects objects that do not implement PCLFileSharingOnUploads.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.sybeno.pclservice.PCLFileSharing.PCLFileSharingOnUploads"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Guarded delete of the class reference, followed by a reset.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IPCLFileSharingOnUploadsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Same local-to-global class reference step as the other invokers.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_onUpload_Ljava_lang_Integer_Ljava_lang_Integer_Lcom_sybeno_pclservice_PCLFileSharingResult_;
#pragma warning disable 1591
			/// <summary>
			/// Handler getter for the three-argument onUpload, cached in its own static slot.
			/// </summary>
			static Delegate GetOnUpload_Ljava_lang_Integer_Ljava_lang_Integer_Lcom_sybeno_pclservice_PCLFileSharingResult_Handler ()
			{
				if (cb_onUpload_Ljava_lang_Integer_Ljava_lang_Integer_Lcom_sybeno_pclservice_PCLFileSharingResult_ == null)
					cb_onUpload_Ljava_lang_Integer_Ljava_lang_Integer_Lcom_sybeno_pclservice_PCLFileSharingResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_OnUpload_Ljava_lang_Integer_Ljava_lang_Integer_Lcom_sybeno_pclservice_PCLFileSharingResult_);
				return cb_onUpload_Ljava_lang_Integer_Ljava_lang_Integer_Lcom_sybeno_pclservice_PCLFileSharingResult_;
			}

			/// <summary>
			/// Java-to-managed entry with three borrowed references: two boxed Integers and a
			/// result.
			/// </summary>
			static void n_OnUpload_Ljava_lang_Integer_Ljava_lang_Integer_Lcom_sybeno_pclservice_PCLFileSharingResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnUploads __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharing.IPCLFileSharingOnUploads> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Each Integer is wrapped separately and may be null.
				global::Java.Lang.Integer? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Integer? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_p1, JniHandleOwnership.DoNotTransfer);
				// Unlike the single-result callbacks, p2 carries no !, matching the nullable
				// parameters of this OnUpload.
				global::Com.Sybeno.Pclservice.PCLFileSharingResult? p2 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PCLFileSharingResult> (native_p2, JniHandleOwnership.DoNotTransfer);
				// Passes all three values on in Java order.
				__this.OnUpload (p0, p1, p2);
			}

#pragma warning restore 1591

			/// <summary>
			/// Per-instance method ID for the three-argument onUpload.
			/// </summary>
			IntPtr id_onUpload_Ljava_lang_Integer_Ljava_lang_Integer_Lcom_sybeno_pclservice_PCLFileSharingResult_;
			public unsafe void OnUpload (global::Java.Lang.Integer? p0, global::Java.Lang.Integer? p1, global::Com.Sybeno.Pclservice.PCLFileSharingResult? p2)
			{
				if (id_onUpload_Ljava_lang_Integer_Ljava_lang_Integer_Lcom_sybeno_pclservice_PCLFileSharingResult_ == IntPtr.Zero)
					id_onUpload_Ljava_lang_Integer_Ljava_lang_Integer_Lcom_sybeno_pclservice_PCLFileSharingResult_ = JNIEnv.GetMethodID (class_ref, "onUpload", "(Ljava/lang/Integer;Ljava/lang/Integer;Lcom/sybeno/pclservice/PCLFileSharingResult;)V");
				JValue* __args = stackalloc JValue [3];
				// Each of the three arguments may be null and is then sent as Java null; for
				// OnUpload(null, n, r), slot 0 is zero while slots 1 and 2 hold handles.
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// Void call on the wrapped object with all three slots.
				JNIEnv.CallVoidMethod (Handle, id_onUpload_Ljava_lang_Integer_Ljava_lang_Integer_Lcom_sybeno_pclservice_PCLFileSharingResult_, __args);
			}

			/// <summary>
			/// Member table for the OnUploads interface.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/PCLFileSharing$PCLFileSharingOnUploads", typeof (IPCLFileSharingOnUploadsInvoker));
		}
	}
}
