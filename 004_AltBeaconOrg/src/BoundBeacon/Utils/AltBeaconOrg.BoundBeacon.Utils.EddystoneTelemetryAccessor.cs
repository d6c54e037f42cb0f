/*
 * Lets managed code call the Java class org/altbeacon/beacon/utils/EddystoneTelemetryAccessor,
 * which takes a Beacon and returns either a string or a byte array. Each public method passes the
 * beacon's handle to the Java method through the shared _members table and converts the reply into
 * a managed string or a copied byte array. When a managed subclass overrides one of these methods,
 * Java reaches it through the matching static n_ method. That method's delegate is built once by
 * its Get...Handler and cached in a static field.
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
	[global::Android.Runtime.Register ("org/altbeacon/beacon/utils/EddystoneTelemetryAccessor", DoNotGenerateAcw=true)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Class", "CA1711", Justification = "Existing member '_JniMarshal_PPL_L.Delegate' on base class '_JniMarshal_PPL_L' was not renamed before bind was first shipped.")]
	public partial class EddystoneTelemetryAccessor : global::Java.Lang.Object {


		/// <summary>
		/// JNI handle of the Java class, taken from the shared member table and hiding the base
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
		/// Wraps an existing Java object; transfer decides whether this wrapper takes ownership of
		/// the given reference.
		/// </summary>
		protected EddystoneTelemetryAccessor (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Blittable types should be used in constructors for exported types. Use coreclr_delegate_1_t/coreclr_delegate_2_t and appropriate structure pointers", "CA1019")]
		public unsafe EddystoneTelemetryAccessor () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java creation when this object is being built as the peer of an existing Java
			// instance.
			if (Handle != IntPtr.Zero)
				return;

			// Allocate, bind, then run the Java ()V constructor; binding first means callbacks
			// made during construction already find this wrapper.
			global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached delegate for Java calls into getBase64EncodedTelemetry, null until first
		/// requested.
		/// </summary>
		static Delegate? cb_getBase64EncodedTelemetry_GetBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon__Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon_Handler ()
		{
			if (cb_getBase64EncodedTelemetry_GetBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon__Ljava_lang_String_ == null)
				cb_getBase64EncodedTelemetry_GetBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon__Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon_);
			return cb_getBase64EncodedTelemetry_GetBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon__Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry: the beacon handle is wrapped without taking ownership, the
		/// virtual method runs so an override answers, and the result becomes a new Java string.
		/// The null-forgiving operator only affects compile-time checks, so a null beacon from Java
		/// reaches the override as null.
		/// </summary>
		static IntPtr n_GetBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_beacon)
		{
			EddystoneTelemetryAccessor __this = global::Java.Lang.Object.GetObject<EddystoneTelemetryAccessor> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::AltBeaconOrg.BoundBeacon.Beacon? beacon = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (native_beacon, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string? __ret = __this.GetBase64EncodedTelemetry (beacon!);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		[Register ("getBase64EncodedTelemetry", "(Lorg/altbeacon/beacon/Beacon;)Ljava/lang/String;", "GetGetBase64EncodedTelemetry_Lorg_altbeacon_beacon_Beacon_Handler")]
		public virtual unsafe string? GetBase64EncodedTelemetry (global::AltBeaconOrg.BoundBeacon.Beacon? beacon)
		{
			// The key joins the Java method name and its JNI signature; a change to either makes
			// the run-time lookup fail.
			const string __id = "getBase64EncodedTelemetry.(Lorg/altbeacon/beacon/Beacon;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((beacon == null) ? IntPtr.Zero : ((global::Java.Lang.Object) beacon).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetString copies the returned Java string and frees the local reference because
				// of TransferLocalRef; a Java null becomes null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (beacon);
			}
		}

		static Delegate? cb_getTelemetryBytes_GetTelemetryBytes_Lorg_altbeacon_beacon_Beacon__arrayB;
#pragma warning disable 0169
		static Delegate GetGetTelemetryBytes_Lorg_altbeacon_beacon_Beacon_Handler ()
		{
			if (cb_getTelemetryBytes_GetTelemetryBytes_Lorg_altbeacon_beacon_Beacon__arrayB == null)
				cb_getTelemetryBytes_GetTelemetryBytes_Lorg_altbeacon_beacon_Beacon__arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetTelemetryBytes_Lorg_altbeacon_beacon_Beacon_);
			return cb_getTelemetryBytes_GetTelemetryBytes_Lorg_altbeacon_beacon_Beacon__arrayB;
		}

		static IntPtr n_GetTelemetryBytes_Lorg_altbeacon_beacon_Beacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_beacon)
		{
			EddystoneTelemetryAccessor __this = global::Java.Lang.Object.GetObject<EddystoneTelemetryAccessor> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::AltBeaconOrg.BoundBeacon.Beacon? beacon = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Beacon> (native_beacon, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			byte[]? __ret = __this.GetTelemetryBytes (beacon!);
			// Copies the managed byte array into a new Java byte array for the Java caller.
			return JNIEnv.NewArray (__ret);
		}
#pragma warning restore 0169

		[Register ("getTelemetryBytes", "(Lorg/altbeacon/beacon/Beacon;)[B", "GetGetTelemetryBytes_Lorg_altbeacon_beacon_Beacon_Handler")]
		public virtual unsafe byte[]? GetTelemetryBytes (global::AltBeaconOrg.BoundBeacon.Beacon? beacon)
		{
			const string __id = "getTelemetryBytes.(Lorg/altbeacon/beacon/Beacon;)[B";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((beacon == null) ? IntPtr.Zero : ((global::Java.Lang.Object) beacon).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetArray copies the Java byte[] into a new managed array and frees the local
				// reference, so changes to the result do not reach Java; the cast is needed
				// because GetArray returns an untyped Array.
				return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				GC.KeepAlive (beacon);
			}
		}

		/// <summary>
		/// Per-class table pairing the Java class name with this managed type; both methods and the
		/// constructor resolve their Java members through it.
		/// </summary>
		private static  readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/utils/EddystoneTelemetryAccessor", typeof (EddystoneTelemetryAccessor));
	}
}
