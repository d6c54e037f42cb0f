/*
 * Lets managed code use the Java inner class PclUtilities$SerialPortCompanion, a Companion
 * subclass that holds a SerialPort object and its device name. The constructor passes the
 * enclosing PclUtilities, the SerialPort, the device name and the display name to Java in
 * signature order. The two string arguments become Java local references, which are released in
 * finally. The getters and activate go through this class's own _members table. Java calls to
 * managed overrides come back through the n_ methods, whose delegates are created on first use and
 * cached.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Sybeno.Pclutilities {
	public partial class PclUtilities {

		[global::Android.Runtime.Register ("com/sybeno/pclutilities/PclUtilities$SerialPortCompanion", DoNotGenerateAcw=true)]
		public class SerialPortCompanion : global::Com.Sybeno.Pclutilities.PclUtilities.Companion {

		/// <summary>
		/// Lookup table for PclUtilities$SerialPortCompanion; it shadows Companion's so members
		/// here resolve against this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclutilities/PclUtilities$SerialPortCompanion", typeof (SerialPortCompanion));

		/// <summary>
		/// Hides Companion.class_ref so this type reports its own Java class handle.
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
		/// Wraps an existing Java object; transfer says whether the wrapper owns javaReference.
		/// </summary>
		protected SerialPortCompanion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		[Register (".ctor", "(Lcom/sybeno/pclutilities/PclUtilities;Landroid_serialport_api/lib/SerialPort;Ljava/lang/String;Ljava/lang/String;)V", "")]
		protected unsafe SerialPortCompanion (global::Com.Sybeno.Pclutilities.PclUtilities? __self, global::Android_serialport_api.Lib.SerialPort? spDevice, string? deviceName, string? name)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// With DeclaringType PclUtilities, __id becomes
			// "(Lcom/sybeno/pclutilities/PclUtilities;Landroid_serialport_api/lib/SerialPort;Ljava/lang/String;Ljava/lang/String;)V".
			string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";Landroid_serialport_api/lib/SerialPort;Ljava/lang/String;Ljava/lang/String;)V";

			// Skips creation when the Java side already made the object and is only attaching this
			// wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// deviceName comes before name here, matching the Java signature; the same order is
			// used for the argument slots below.
			var native_deviceName = JNIEnv.NewString (deviceName);
			var native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : __self.Handle);
				// A null spDevice is passed as a null Java reference.
				__args [1] = new JniArgumentValue ((spDevice == null) ? IntPtr.Zero : spDevice.Handle);
				__args [2] = new JniArgumentValue (native_deviceName);
				__args [3] = new JniArgumentValue (native_name);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// The handle is bound before FinishCreateInstance so the finishing step finds this
				// managed peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Releases both string local references and keeps the outer instance and
				// SerialPort wrappers alive until the call is done.
				JNIEnv.DeleteLocalRef (native_deviceName);
				JNIEnv.DeleteLocalRef (native_name);
				GC.KeepAlive (__self);
				GC.KeepAlive (spDevice);
			}
		}
		static Delegate cb_getDeviceName;
#pragma warning disable 0169
		static Delegate GetGetDeviceNameHandler ()
		{
			if (cb_getDeviceName == null)
				cb_getDeviceName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDeviceName);
			return cb_getDeviceName;
		}

		/// <summary>
		/// Java's getDeviceName reaches a managed override here; the result goes back as a new
		/// local Java String.
		/// </summary>
		static IntPtr n_GetDeviceName (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.SerialPortCompanion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DeviceName);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only; the device name is fixed through the constructor in this binding.
		/// </summary>
		public virtual unsafe string? DeviceName {
			[Register ("getDeviceName", "()Ljava/lang/String;", "GetGetDeviceNameHandler")]
			get {
				const string __id = "getDeviceName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSerialPortDevice;
#pragma warning disable 0169
		static Delegate GetGetSerialPortDeviceHandler ()
		{
			if (cb_getSerialPortDevice == null)
				cb_getSerialPortDevice = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSerialPortDevice);
			return cb_getSerialPortDevice;
		}

		/// <summary>
		/// Returns the managed SerialPortDevice to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetSerialPortDevice (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.SerialPortCompanion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SerialPortDevice);
		}
#pragma warning restore 0169

		public virtual unsafe global::Android_serialport_api.Lib.SerialPort? SerialPortDevice {
			[Register ("getSerialPortDevice", "()Landroid_serialport_api/lib/SerialPort;", "GetGetSerialPortDeviceHandler")]
			get {
				const string __id = "getSerialPortDevice.()Landroid_serialport_api/lib/SerialPort;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned reference is handed to GetObject, which gives back a matching
				// managed SerialPort wrapper that owns it.
				return global::Java.Lang.Object.GetObject<global::Android_serialport_api.Lib.SerialPort> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_activate;
#pragma warning disable 0169
		static Delegate GetActivateHandler ()
		{
			if (cb_activate == null)
				cb_activate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Activate);
			return cb_activate;
		}

		/// <summary>
		/// Java's activate() lands here when a managed subclass overrides Activate.
		/// </summary>
		static bool n_Activate (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.SerialPortCompanion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Activate ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Bound against this class's own table, so it calls
		/// PclUtilities$SerialPortCompanion.activate virtually.
		/// </summary>
		[Register ("activate", "()Z", "GetActivateHandler")]
		public virtual unsafe bool Activate ()
		{
			const string __id = "activate.()Z";
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
	}
	}
}
