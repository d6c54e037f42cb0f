/*
 * Gives managed code a peer for the Java device class, pairing a Bluetooth device with an
 * activated flag. The constructor creates the Java object from both values. The Activated and
 * Device properties then read and write those values by calling the Java getters and setters
 * through the shared _members cache. The static n_ methods carry the same calls from Java back
 * into managed code for types that override these properties.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Pcl {

	/// <summary>
	/// Binds the existing Java class eu/nets/cynolia/pcl/PCLDevice. DoNotGenerateAcw stops a second
	/// Java class being generated for it.
	/// </summary>
	[global::Android.Runtime.Register ("eu/nets/cynolia/pcl/PCLDevice", DoNotGenerateAcw=true)]
	public class PCLDevice : global::Java.Lang.Object {

		/// <summary>
		/// Delegate that Java's isActivated is bound to; the handler getter named in the getter's
		/// Register attribute creates it once and returns the cached instance afterwards.
		/// </summary>
		static Delegate? cb_isActivated;
#pragma warning disable 0169
		static Delegate GetIsActivatedHandler ()
		{
			if (cb_isActivated == null)
				cb_isActivated = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsActivated);
			return cb_isActivated;
		}

		/// <summary>
		/// Resolves the managed peer without taking ownership of the Java reference and returns its
		/// Activated value as the JNI boolean result.
		/// </summary>
		static bool n_IsActivated (System.IntPtr jnienv, System.IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Pcl.PCLDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Activated;
		}
#pragma warning restore 0169

		static Delegate? cb_setActivated_Z;
#pragma warning disable 0169
		static Delegate GetSetActivated_ZHandler ()
		{
			if (cb_setActivated_Z == null)
				cb_setActivated_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetActivated_Z);
			return cb_setActivated_Z;
		}

		static void n_SetActivated_Z (IntPtr jnienv, IntPtr native__this, bool activated)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Pcl.PCLDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Activated = activated;
		}
#pragma warning restore 0169

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsableAttribute (System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java object already exists and only its managed wrapper is needed; transfer
		/// tells the base class whether to take over the passed reference.
		/// </summary>
		protected PCLDevice (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.pcl']/class[@name='PCLDevice']/constructor[@name='PCLDevice' and count(parameter)=2 and parameter[1][@type='android.bluetooth.BluetoothDevice'] and parameter[2][@type='boolean']]"
		[Register (".ctor", "(Landroid/bluetooth/BluetoothDevice;Z)V", "")]
		public unsafe PCLDevice (global::Android.Bluetooth.BluetoothDevice? device, bool activated)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached when the body runs, the Java object exists, so
			// construction stops here rather than creating a second one for the same peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				__args [1] = new JniArgumentValue (activated);
				// StartCreateInstance receives the runtime type, so a managed subclass is created
				// as its own Java type; the handle is attached, taking over the local reference,
				// and FinishCreateInstance completes creation with the same signature and
				// arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/bluetooth/BluetoothDevice;Z)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/bluetooth/BluetoothDevice;Z)V", this, __args);
			} finally {
				// Only the raw handle of device sits in the argument buffer, so the managed
				// wrapper is kept reachable until the JNI call has finished with it.
				GC.KeepAlive (device);
			}
		}

#pragma warning disable 0169
		public virtual unsafe bool Activated {
			[Register ("isActivated", "()Z", "GetIsActivatedHandler")]
			get {
				// The id string pairs the Java method name with its JNI signature and is the key
				// under which _members looks up and caches the method ID.
				const string __id = "isActivated.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			[Register ("setActivated", "(Z)V", "GetSetActivated_ZHandler")]
			set {
				const string __id = "setActivated.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}
#pragma warning restore 0169

		static Delegate? cb_getDevice;
#pragma warning disable 0169
		static Delegate GetGetDeviceHandler ()
		{
			if (cb_getDevice == null)
				cb_getDevice = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDevice);
			return cb_getDevice;
		}

		/// <summary>
		/// Java receives the result as a reference it can own, so the managed device is turned into
		/// a new local JNI handle.
		/// </summary>
		static IntPtr n_GetDevice (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Pcl.PCLDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Device);
		}
#pragma warning restore 0169

		static Delegate? cb_setDevice_Landroid_bluetooth_BluetoothDevice_;
#pragma warning disable 0169
		static Delegate GetSetDevice_Landroid_bluetooth_BluetoothDevice_Handler ()
		{
			if (cb_setDevice_Landroid_bluetooth_BluetoothDevice_ == null)
				cb_setDevice_Landroid_bluetooth_BluetoothDevice_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDevice_Landroid_bluetooth_BluetoothDevice_);
			return cb_setDevice_Landroid_bluetooth_BluetoothDevice_;
		}

		static void n_SetDevice_Landroid_bluetooth_BluetoothDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_device)
		{
			var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Pcl.PCLDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var device = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothDevice> (native_device, JniHandleOwnership.DoNotTransfer)!;
			__this.Device = device;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		public virtual unsafe global::Android.Bluetooth.BluetoothDevice? Device {
			[Register ("getDevice", "()Landroid/bluetooth/BluetoothDevice;", "GetGetDeviceHandler")]
			get {
				const string __id = "getDevice.()Landroid/bluetooth/BluetoothDevice;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned local reference goes to GetObject with TransferLocalRef, so the
				// wrapper owns it and no separate delete is needed; a Java null comes back as
				// null.
				return global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothDevice> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setDevice", "(Landroid/bluetooth/BluetoothDevice;)V", "GetSetDevice_Landroid_bluetooth_BluetoothDevice_Handler")]
			set {
				const string __id = "setDevice.(Landroid/bluetooth/BluetoothDevice;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value passes IntPtr.Zero, which the Java setter receives as null;
					// KeepAlive in the finally block holds the wrapper until the call is done.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// Static initializers run before any member of the class is first used, so placing this
		/// field at the end does not affect the members above that read it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/pcl/PCLDevice", typeof (PCLDevice));

	}
}
