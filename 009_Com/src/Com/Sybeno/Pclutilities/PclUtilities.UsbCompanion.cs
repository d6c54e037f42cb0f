/*
 * Lets managed code use the Java inner class PclUtilities$UsbCompanion, a Companion subclass that
 * holds an Android UsbDevice and, optionally, a UsbSerialPort from the USB serial driver library.
 * It has two public constructors: one without a port and one that also takes a port. The port can
 * be read and replaced later through UsbSerialPort. activate, openDevice and closeDevice are
 * passed to Java virtually through this class's own _members table. Each returned Java object is
 * wrapped so the wrapper owns the local reference. Java calls to managed overrides come back
 * through the n_ methods, whose delegates are built once and cached.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Sybeno.Pclutilities {
	public partial class PclUtilities {

		[global::Android.Runtime.Register ("com/sybeno/pclutilities/PclUtilities$UsbCompanion", DoNotGenerateAcw=true)]
		public class UsbCompanion : global::Com.Sybeno.Pclutilities.PclUtilities.Companion {

		/// <summary>
		/// Lookup table for PclUtilities$UsbCompanion; it shadows Companion's so all members here
		/// resolve against this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclutilities/PclUtilities$UsbCompanion", typeof (UsbCompanion));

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
		/// Wraps an existing Java UsbCompanion; transfer says whether the wrapper takes over
		/// javaReference.
		/// </summary>
		protected UsbCompanion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		[Register (".ctor", "(Lcom/sybeno/pclutilities/PclUtilities;Landroid/hardware/usb/UsbDevice;Ljava/lang/String;)V", "")]
		public unsafe UsbCompanion (global::Com.Sybeno.Pclutilities.PclUtilities? __self, global::Android.Hardware.Usb.UsbDevice? usbDevice, string? name)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// With DeclaringType PclUtilities, __id becomes
			// "(Lcom/sybeno/pclutilities/PclUtilities;Landroid/hardware/usb/UsbDevice;Ljava/lang/String;)V".
			string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";Landroid/hardware/usb/UsbDevice;Ljava/lang/String;)V";

			// A non-zero handle means Java already created the object, so no second instance is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			var native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : __self.Handle);
				// A null usbDevice goes across as a null Java reference.
				__args [1] = new JniArgumentValue ((usbDevice == null) ? IntPtr.Zero : ((global::Java.Lang.Object) usbDevice).Handle);
				__args [2] = new JniArgumentValue (native_name);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// Binding precedes FinishCreateInstance so the finishing step finds this managed
				// peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// The name's local reference is deleted, and both wrappers are kept alive until
				// the constructor call has returned.
				JNIEnv.DeleteLocalRef (native_name);
				GC.KeepAlive (__self);
				GC.KeepAlive (usbDevice);
			}
		}

		/// <summary>
		/// Same as the three-argument constructor plus a UsbSerialPort, passed last to match the
		/// Java signature.
		/// </summary>
		[Register (".ctor", "(Lcom/sybeno/pclutilities/PclUtilities;Landroid/hardware/usb/UsbDevice;Ljava/lang/String;Lcom/hoho/android/usbserial/driver/UsbSerialPort;)V", "")]
		public unsafe UsbCompanion (global::Com.Sybeno.Pclutilities.PclUtilities? __self, global::Android.Hardware.Usb.UsbDevice? usbDevice, string? name, global::Com.Hoho.Android.Usbserial.Driver.IUsbSerialPort? port)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";Landroid/hardware/usb/UsbDevice;Ljava/lang/String;Lcom/hoho/android/usbserial/driver/UsbSerialPort;)V";

			if (Handle != IntPtr.Zero)
				return;

			var native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : __self.Handle);
				__args [1] = new JniArgumentValue ((usbDevice == null) ? IntPtr.Zero : ((global::Java.Lang.Object) usbDevice).Handle);
				__args [2] = new JniArgumentValue (native_name);
				// The port is typed as an interface, so it is cast to Java.Lang.Object to get its
				// handle; an implementation that is not a Java.Lang.Object makes this cast throw.
				__args [3] = new JniArgumentValue ((port == null) ? IntPtr.Zero : ((global::Java.Lang.Object) port).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
				GC.KeepAlive (__self);
				GC.KeepAlive (usbDevice);
				// port is also kept alive, since Java reads its handle during the constructor
				// call.
				GC.KeepAlive (port);
			}
		}
		static Delegate cb_getUsbDevice;
#pragma warning disable 0169
		static Delegate GetGetUsbDeviceHandler ()
		{
			if (cb_getUsbDevice == null)
				cb_getUsbDevice = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetUsbDevice);
			return cb_getUsbDevice;
		}

		/// <summary>
		/// Java's getUsbDevice reaches a managed override here; the device goes back as a new local
		/// reference.
		/// </summary>
		static IntPtr n_GetUsbDevice (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.UsbCompanion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.UsbDevice);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only; the device comes from the constructor.
		/// </summary>
		public virtual unsafe global::Android.Hardware.Usb.UsbDevice? UsbDevice {
			[Register ("getUsbDevice", "()Landroid/hardware/usb/UsbDevice;", "GetGetUsbDeviceHandler")]
			get {
				const string __id = "getUsbDevice.()Landroid/hardware/usb/UsbDevice;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Hardware.Usb.UsbDevice> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getUsbSerialPort;
#pragma warning disable 0169
		static Delegate GetGetUsbSerialPortHandler ()
		{
			if (cb_getUsbSerialPort == null)
				cb_getUsbSerialPort = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetUsbSerialPort);
			return cb_getUsbSerialPort;
		}

		/// <summary>
		/// Returns the managed UsbSerialPort to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetUsbSerialPort (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.UsbCompanion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.UsbSerialPort);
		}
#pragma warning restore 0169

		static Delegate cb_setUsbSerialPort_Lcom_hoho_android_usbserial_driver_UsbSerialPort_;
#pragma warning disable 0169
		static Delegate GetSetUsbSerialPort_Lcom_hoho_android_usbserial_driver_UsbSerialPort_Handler ()
		{
			if (cb_setUsbSerialPort_Lcom_hoho_android_usbserial_driver_UsbSerialPort_ == null)
				cb_setUsbSerialPort_Lcom_hoho_android_usbserial_driver_UsbSerialPort_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetUsbSerialPort_Lcom_hoho_android_usbserial_driver_UsbSerialPort_);
			return cb_setUsbSerialPort_Lcom_hoho_android_usbserial_driver_UsbSerialPort_;
		}

		/// <summary>
		/// Both references belong to the Java caller. They are read with DoNotTransfer, and the
		/// port is mapped to a managed IUsbSerialPort wrapper before the setter runs.
		/// </summary>
		static void n_SetUsbSerialPort_Lcom_hoho_android_usbserial_driver_UsbSerialPort_ (IntPtr jnienv, IntPtr native__this, IntPtr native_port)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.UsbCompanion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var port = global::Java.Lang.Object.GetObject<global::Com.Hoho.Android.Usbserial.Driver.IUsbSerialPort> (native_port, JniHandleOwnership.DoNotTransfer)!;
			__this.UsbSerialPort = port;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads and replaces the port through Java getUsbSerialPort/setUsbSerialPort, so Java-side
		/// logic in those methods runs.
		/// </summary>
		public virtual unsafe global::Com.Hoho.Android.Usbserial.Driver.IUsbSerialPort? UsbSerialPort {
			[Register ("getUsbSerialPort", "()Lcom/hoho/android/usbserial/driver/UsbSerialPort;", "GetGetUsbSerialPortHandler")]
			get {
				const string __id = "getUsbSerialPort.()Lcom/hoho/android/usbserial/driver/UsbSerialPort;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Hoho.Android.Usbserial.Driver.IUsbSerialPort> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setUsbSerialPort", "(Lcom/hoho/android/usbserial/driver/UsbSerialPort;)V", "GetSetUsbSerialPort_Lcom_hoho_android_usbserial_driver_UsbSerialPort_Handler")]
			set {
				const string __id = "setUsbSerialPort.(Lcom/hoho/android/usbserial/driver/UsbSerialPort;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is sent as a null reference, which passes null to
					// setUsbSerialPort.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// There is no string to delete here; the only cleanup is keeping the port
					// wrapper alive until the call returns.
					GC.KeepAlive (value);
				}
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
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.UsbCompanion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Activate ();
		}
#pragma warning restore 0169

		[Register ("activate", "()Z", "GetActivateHandler")]
		public virtual unsafe bool Activate ()
		{
			const string __id = "activate.()Z";
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

		static Delegate cb_closeDevice;
#pragma warning disable 0169
		static Delegate GetCloseDeviceHandler ()
		{
			if (cb_closeDevice == null)
				cb_closeDevice = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CloseDevice);
			return cb_closeDevice;
		}

		/// <summary>
		/// Java's closeDevice() reaches a managed override through this callback; nothing is
		/// returned.
		/// </summary>
		static void n_CloseDevice (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.UsbCompanion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CloseDevice ();
		}
#pragma warning restore 0169

		/// <summary>
		/// "()V" means no arguments and no result, so no argument array is built.
		/// </summary>
		[Register ("closeDevice", "()V", "GetCloseDeviceHandler")]
		public virtual unsafe void CloseDevice ()
		{
			const string __id = "closeDevice.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_openDevice;
#pragma warning disable 0169
		static Delegate GetOpenDeviceHandler ()
		{
			if (cb_openDevice == null)
				cb_openDevice = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_OpenDevice);
			return cb_openDevice;
		}

		/// <summary>
		/// Wraps whatever connection a managed OpenDevice override returns into a new local
		/// reference for Java.
		/// </summary>
		static IntPtr n_OpenDevice (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.UsbCompanion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.OpenDevice ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java openDevice() and returns the UsbDeviceConnection it gives back.
		/// </summary>
		[Register ("openDevice", "()Landroid/hardware/usb/UsbDeviceConnection;", "GetOpenDeviceHandler")]
		public virtual unsafe global::Android.Hardware.Usb.UsbDeviceConnection? OpenDevice ()
		{
			const string __id = "openDevice.()Landroid/hardware/usb/UsbDeviceConnection;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The returned connection wrapper takes over the local reference from the call.
			return global::Java.Lang.Object.GetObject<global::Android.Hardware.Usb.UsbDeviceConnection> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	}
}
