/*
 * Exposes the Java class org/altbeacon/beacon/utils/ProcessUtils, which is built from an Android
 * Context and offers four read-only properties bound to Java getters. Every read of a property
 * calls its Java getter through the shared _members table, and nothing is cached on the managed
 * side. When a managed subclass overrides a property, Java reaches it through a static n_ method,
 * which finds the managed peer and reads the virtual property. The delegate for that route is
 * created once on demand. The only public constructor takes the Context, so a new Java instance
 * always receives one, possibly null.
 */
using AltBeaconOrg.BoundBeacon.Utils;
using System;
using System.Runtime.CompilerServices;
using System.Text;
using Android.Runtime;
using Java.Interop;
using System.Diagnostics.CodeAnalysis;
using Android.Content;
using Object = Java.Lang.Object;


namespace AltBeaconOrg.BoundBeacon.Utils {
	[global::Android.Runtime.Register ("org/altbeacon/beacon/utils/ProcessUtils", DoNotGenerateAcw=true)]
	public partial class ProcessUtils : global::Java.Lang.Object {


		/// <summary>
		/// JNI handle of the Java class, read from the shared member table and hiding the base
		/// class_ref.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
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
		/// Wraps an existing Java object; transfer decides who owns the reference afterward.
		/// </summary>
		protected ProcessUtils (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Blittable types should be used in constructors for exported types. Use coreclr_delegate_1_t/coreclr_delegate_2_t and appropriate structure pointers", "CA1019")]
		public unsafe ProcessUtils (global::Android.Content.Context? context) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Key for the Java constructor that takes a Context.
			const string __id = "(Landroid/content/Context;)V";

			// A nonzero handle means this object is the peer of an existing Java instance, so no
			// new one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The same argument array serves both steps: Start allocates the object for
				// GetType(), SetHandle binds it to this wrapper, and Finish then passes the
				// context to the Java constructor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps context reachable until construction ends, since Java received only its
				// raw handle.
				GC.KeepAlive (context);
			}
		}

		static Delegate? cb_isMainProcess_IsMainProcess_Z;
#pragma warning disable 0169
		static Delegate GetIsMainProcessHandler ()
		{
			if (cb_isMainProcess_IsMainProcess_Z == null)
				cb_isMainProcess_IsMainProcess_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsMainProcess);
			return cb_isMainProcess_IsMainProcess_Z;
		}

		/// <summary>
		/// Reads the virtual property so a managed override supplies the answer; a bool crosses JNI
		/// without conversion.
		/// </summary>
		static bool n_IsMainProcess (IntPtr jnienv, IntPtr native__this)
		{
			ProcessUtils __this = global::Java.Lang.Object.GetObject<ProcessUtils> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.IsMainProcess;
		}
#pragma warning restore 0169

		static Delegate? cb_getPackageName_GetPackageName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetPackageNameHandler ()
		{
			if (cb_getPackageName_GetPackageName_Ljava_lang_String_ == null)
				cb_getPackageName_GetPackageName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPackageName);
			return cb_getPackageName_GetPackageName_Ljava_lang_String_;
		}

		/// <summary>
		/// Builds a new Java string from the property value for the Java caller.
		/// </summary>
		static IntPtr n_GetPackageName (IntPtr jnienv, IntPtr native__this)
		{
			ProcessUtils __this = global::Java.Lang.Object.GetObject<ProcessUtils> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.PackageName);
		}
#pragma warning restore 0169

		static Delegate? cb_getPid_GetPid_I;
#pragma warning disable 0169
		static Delegate GetGetPidHandler ()
		{
			if (cb_getPid_GetPid_I == null)
				cb_getPid_GetPid_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPid);
			return cb_getPid_GetPid_I;
		}

		/// <summary>
		/// The process id crosses JNI as a plain int and is returned as is.
		/// </summary>
		static int n_GetPid (IntPtr jnienv, IntPtr native__this)
		{
			ProcessUtils __this = global::Java.Lang.Object.GetObject<ProcessUtils> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.Pid;
		}
#pragma warning restore 0169

		static Delegate? cb_getProcessName_GetProcessName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetProcessNameHandler ()
		{
			if (cb_getProcessName_GetProcessName_Ljava_lang_String_ == null)
				cb_getProcessName_GetProcessName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetProcessName);
			return cb_getProcessName_GetProcessName_Ljava_lang_String_;
		}

		static IntPtr n_GetProcessName (IntPtr jnienv, IntPtr native__this)
		{
			ProcessUtils __this = global::Java.Lang.Object.GetObject<ProcessUtils> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ProcessName);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's isMainProcess on every read and returns its boolean unchanged.
		/// </summary>
		public virtual unsafe bool IsMainProcess {
			[Register ("isMainProcess", "()Z", "GetIsMainProcessHandler")]
			get {
				const string __id = "isMainProcess.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Each read fetches the string from Java; GetString copies it and frees the local
		/// reference, turning a Java null into null.
		/// </summary>
		public virtual unsafe string? PackageName {
			[Register ("getPackageName", "()Ljava/lang/String;", "GetGetPackageNameHandler")]
			get {
				const string __id = "getPackageName.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public virtual unsafe int Pid {
			[Register ("getPid", "()I", "GetGetPidHandler")]
			get {
				const string __id = "getPid.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Same string handling as PackageName, aimed at Java's getProcessName.
		/// </summary>
		public virtual unsafe string? ProcessName {
			[Register ("getProcessName", "()Ljava/lang/String;", "GetGetProcessNameHandler")]
			get {
				const string __id = "getProcessName.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Per-class table pairing the Java class name with this managed type; the constructor and
		/// all four properties resolve their Java members through it.
		/// </summary>
		private static  readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/utils/ProcessUtils", typeof (ProcessUtils));
	}
}
