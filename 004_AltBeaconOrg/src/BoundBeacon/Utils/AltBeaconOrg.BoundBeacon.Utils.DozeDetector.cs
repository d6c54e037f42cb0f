/*
 * Exposes the Java class org/altbeacon/beacon/utils/DozeDetector to managed code. Each method and
 * property passes its Context and BroadcastReceiver arguments as raw handles to the matching Java
 * method, found by name and JNI signature through the shared _members table. Results come back as
 * managed strings and booleans. Calls also run the other way: when a managed subclass overrides a
 * member, Java reaches a static n_ method, which looks up the managed peer and calls the virtual
 * member. The delegate for that route is built once by its Get...Handler and cached in a static
 * field, and a wrapper must be bound to a Java object by one of the constructors before any member
 * is called.
 */
using AltBeaconOrg.BoundBeacon.Utils;
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;
using Object = Java.Lang.Object;


namespace AltBeaconOrg.BoundBeacon.Utils {
	/// <summary>
	/// <para>Detects and gets callbacks when Android's Doze or App Standy mode is engaged.</para>
	/// </summary>
	[global::Android.Runtime.Register ("org/altbeacon/beacon/utils/DozeDetector", DoNotGenerateAcw=true)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Class", "CA1711", Justification = "Existing member '_JniMarshal_PPL_Z.Delegate' on base class '_JniMarshal_PPL_Z' was not renamed before bind was first shipped.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Class", "CA1711", Justification = "Existing member '_JniMarshal_PPLL_V.Delegate' on base class '_JniMarshal_PPLL_V' was not renamed before bind was first shipped.")]
	public partial class DozeDetector : global::Java.Lang.Object {


		/// <summary>
		/// JNI handle of the Java class, read from the shared member table; the new modifier hides
		/// the base class's class_ref, so code in this assembly that reads it here gets the
		/// DozeDetector class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Object the member table for this type, so its Java method lookups for
		/// this wrapper resolve against the DozeDetector class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType below, tells the runtime which Java class and managed type
		/// this binding stands for; both read the same _members table, so they always describe the
		/// same pair.
		/// </summary>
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
		/// Wraps a Java object that already exists, such as one handed over from Java through
		/// GetObject; transfer says whether this wrapper takes over the reference it is given or
		/// leaves it with the caller.
		/// </summary>
		protected DozeDetector (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Blittable types should be used in constructors for exported types. Use coreclr_delegate_1_t/coreclr_delegate_2_t and appropriate structure pointers", "CA1019")]
		public unsafe DozeDetector () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means this managed object is being built as the peer of an existing
			// Java instance, so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// GetType() lets a managed subclass create an instance of its own Java type. Start
			// allocates the object, SetHandle binds it to this wrapper and takes over the local
			// reference, and only then does Finish run the ()V constructor, so callbacks made
			// during construction already find this wrapper.
			global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached delegate for Java calls into getLightIdleModeChangeAction; null until the handler
		/// below first builds it.
		/// </summary>
		static Delegate? cb_getLightIdleModeChangeAction_GetLightIdleModeChangeAction_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on LightIdleModeChangeAction, so the runtime can fetch
		/// the delegate when a managed override must be reachable from Java; it is built on the
		/// first request and reused after that.
		/// </summary>
		static Delegate GetGetLightIdleModeChangeActionHandler ()
		{
			if (cb_getLightIdleModeChangeAction_GetLightIdleModeChangeAction_Ljava_lang_String_ == null)
				cb_getLightIdleModeChangeAction_GetLightIdleModeChangeAction_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLightIdleModeChangeAction);
			return cb_getLightIdleModeChangeAction_GetLightIdleModeChangeAction_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for Java calls. It finds the managed peer without taking over the Java
		/// reference, reads the virtual property so a managed override supplies the value, and
		/// returns it as a new Java string reference.
		/// </summary>
		static IntPtr n_GetLightIdleModeChangeAction (IntPtr jnienv, IntPtr native__this)
		{
			DozeDetector __this = global::Java.Lang.Object.GetObject<DozeDetector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.LightIdleModeChangeAction);
		}
#pragma warning restore 0169

		/// <summary>
		/// Each read calls Java's getLightIdleModeChangeAction. GetString with TransferLocalRef
		/// copies the result into a managed string and frees the local reference, and a Java null
		/// comes back as null.
		/// </summary>
		public virtual unsafe string? LightIdleModeChangeAction {
			[Register ("getLightIdleModeChangeAction", "()Ljava/lang/String;", "GetGetLightIdleModeChangeActionHandler")]
			get {
				const string __id = "getLightIdleModeChangeAction.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into isInDozeMode, built on demand by the handler below.
		/// </summary>
		static Delegate? cb_isInDozeMode_IsInDozeMode_Landroid_content_Context__Z;
#pragma warning disable 0169
		static Delegate GetIsInDozeMode_Landroid_content_Context_Handler ()
		{
			if (cb_isInDozeMode_IsInDozeMode_Landroid_content_Context__Z == null)
				cb_isInDozeMode_IsInDozeMode_Landroid_content_Context__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsInDozeMode_Landroid_content_Context_);
			return cb_isInDozeMode_IsInDozeMode_Landroid_content_Context__Z;
		}

		/// <summary>
		/// The context arrives as a raw handle and is wrapped with DoNotTransfer, so the reference
		/// stays owned by the JNI call; a null handle gives a null context, which is passed on to
		/// the override.
		/// </summary>
		static bool n_IsInDozeMode_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			DozeDetector __this = global::Java.Lang.Object.GetObject<DozeDetector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsInDozeMode (context);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes context as its handle, or IntPtr.Zero so Java receives null, and returns Java's
		/// boolean unchanged; __id joins the Java name and JNI signature and is the key _members
		/// uses to find the method.
		/// </summary>
		[Register ("isInDozeMode", "(Landroid/content/Context;)Z", "GetIsInDozeMode_Landroid_content_Context_Handler")]
		public virtual unsafe bool IsInDozeMode (global::Android.Content.Context? context)
		{
			const string __id = "isInDozeMode.(Landroid/content/Context;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps context reachable until the Java call returns, because only its raw handle
				// was passed and collecting the wrapper could release that handle mid-call.
				GC.KeepAlive (context);
			}
		}

		static Delegate? cb_isInFullDozeMode_IsInFullDozeMode_Landroid_content_Context__Z;
#pragma warning disable 0169
		static Delegate GetIsInFullDozeMode_Landroid_content_Context_Handler ()
		{
			if (cb_isInFullDozeMode_IsInFullDozeMode_Landroid_content_Context__Z == null)
				cb_isInFullDozeMode_IsInFullDozeMode_Landroid_content_Context__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsInFullDozeMode_Landroid_content_Context_);
			return cb_isInFullDozeMode_IsInFullDozeMode_Landroid_content_Context__Z;
		}

		static bool n_IsInFullDozeMode_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			DozeDetector __this = global::Java.Lang.Object.GetObject<DozeDetector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsInFullDozeMode (context);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same marshaling and lifetime handling as IsInDozeMode, aimed at Java's isInFullDozeMode.
		/// </summary>
		[Register ("isInFullDozeMode", "(Landroid/content/Context;)Z", "GetIsInFullDozeMode_Landroid_content_Context_Handler")]
		public virtual unsafe bool IsInFullDozeMode (global::Android.Content.Context? context)
		{
			const string __id = "isInFullDozeMode.(Landroid/content/Context;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (context);
			}
		}

		static Delegate? cb_isInLightDozeMode_IsInLightDozeMode_Landroid_content_Context__Z;
#pragma warning disable 0169
		static Delegate GetIsInLightDozeMode_Landroid_content_Context_Handler ()
		{
			if (cb_isInLightDozeMode_IsInLightDozeMode_Landroid_content_Context__Z == null)
				cb_isInLightDozeMode_IsInLightDozeMode_Landroid_content_Context__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsInLightDozeMode_Landroid_content_Context_);
			return cb_isInLightDozeMode_IsInLightDozeMode_Landroid_content_Context__Z;
		}

		static bool n_IsInLightDozeMode_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			DozeDetector __this = global::Java.Lang.Object.GetObject<DozeDetector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsInLightDozeMode (context);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same marshaling and lifetime handling as IsInDozeMode, aimed at Java's
		/// isInLightDozeMode.
		/// </summary>
		[Register ("isInLightDozeMode", "(Landroid/content/Context;)Z", "GetIsInLightDozeMode_Landroid_content_Context_Handler")]
		public virtual unsafe bool IsInLightDozeMode (global::Android.Content.Context? context)
		{
			const string __id = "isInLightDozeMode.(Landroid/content/Context;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (context);
			}
		}

		static Delegate? cb_registerDozeCallbacks_RegisterDozeCallbacks_Landroid_content_Context_Landroid_content_BroadcastReceiver__V;
#pragma warning disable 0169
		static Delegate GetRegisterDozeCallbacks_Landroid_content_Context_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_registerDozeCallbacks_RegisterDozeCallbacks_Landroid_content_Context_Landroid_content_BroadcastReceiver__V == null)
				cb_registerDozeCallbacks_RegisterDozeCallbacks_Landroid_content_Context_Landroid_content_BroadcastReceiver__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_RegisterDozeCallbacks_Landroid_content_Context_Landroid_content_BroadcastReceiver_);
			return cb_registerDozeCallbacks_RegisterDozeCallbacks_Landroid_content_Context_Landroid_content_BroadcastReceiver__V;
		}

		/// <summary>
		/// Wraps both handles, either of which may be null, and forwards them to the virtual
		/// RegisterDozeCallbacks; the Java signature returns void, so nothing goes back.
		/// </summary>
		static void n_RegisterDozeCallbacks_Landroid_content_Context_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_receiver)
		{
			DozeDetector __this = global::Java.Lang.Object.GetObject<DozeDetector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver? receiver = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_receiver, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.RegisterDozeCallbacks (context, receiver);
		}
#pragma warning restore 0169

		[Register ("registerDozeCallbacks", "(Landroid/content/Context;Landroid/content/BroadcastReceiver;)V", "GetRegisterDozeCallbacks_Landroid_content_Context_Landroid_content_BroadcastReceiver_Handler")]
		public virtual unsafe void RegisterDozeCallbacks (global::Android.Content.Context? context, global::Android.Content.BroadcastReceiver? receiver)
		{
			const string __id = "registerDozeCallbacks.(Landroid/content/Context;Landroid/content/BroadcastReceiver;)V";
			try {
				// Two slots in signature order, context first and receiver second; swapping them
				// would hand Java objects of the wrong type.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((receiver == null) ? IntPtr.Zero : ((global::Java.Lang.Object) receiver).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both wrappers are kept alive until the call ends, since Java received only their
				// raw handles.
				GC.KeepAlive (context);
				GC.KeepAlive (receiver);
			}
		}

		/// <summary>
		/// Single table for the whole class, pairing the Java class name with this managed type; it
		/// resolves and caches the class and the method IDs named by the __id strings, and every
		/// member above goes through it.
		/// </summary>
		private static  readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/utils/DozeDetector", typeof (DozeDetector));
	}
}
