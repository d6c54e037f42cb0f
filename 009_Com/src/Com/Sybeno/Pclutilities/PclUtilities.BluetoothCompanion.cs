/*
 * Lets managed code create and drive the Java inner class PclUtilities$BluetoothCompanion, a
 * Companion subclass that holds a BluetoothDevice. Managed calls pass through the class's own
 * _members table, which finds each Java method by a "name.signature" key and dispatches it
 * virtually. Java calls into a managed override come back through the n_ callbacks. Their
 * delegates are built on first request by the Get...Handler methods and cached in static fields.
 * The constructor runs three steps in a fixed order: start the Java instance, bind its handle to
 * this wrapper, then finish construction.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Sybeno.Pclutilities {
	public partial class PclUtilities {

		[global::Android.Runtime.Register ("com/sybeno/pclutilities/PclUtilities$BluetoothCompanion", DoNotGenerateAcw=true)]
		public class BluetoothCompanion : global::Com.Sybeno.Pclutilities.PclUtilities.Companion {

		/// <summary>
		/// Lookup table for this Java class only; it shadows Companion's table, so members declared
		/// here resolve against PclUtilities$BluetoothCompanion and not the base class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclutilities/PclUtilities$BluetoothCompanion", typeof (BluetoothCompanion));

		/// <summary>
		/// Declared with new to hide Companion.class_ref, so code asking this type gets this
		/// class's JNI handle rather than the base's.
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
		/// Used when a Java object already exists and only needs a managed wrapper; transfer
		/// decides whether the wrapper takes over javaReference.
		/// </summary>
		protected BluetoothCompanion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		[Register (".ctor", "(Lcom/sybeno/pclutilities/PclUtilities;Landroid/bluetooth/BluetoothDevice;)V", "")]
		protected unsafe BluetoothCompanion (global::Com.Sybeno.Pclutilities.PclUtilities? __self, global::Android.Bluetooth.BluetoothDevice? btDevice)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The outer type's JNI name is looked up at run time. Here DeclaringType is
			// PclUtilities, so __id becomes
			// "(Lcom/sybeno/pclutilities/PclUtilities;Landroid/bluetooth/BluetoothDevice;)V".
			string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";Landroid/bluetooth/BluetoothDevice;)V";

			// A handle already set means the Java side built this object and is only attaching the
			// wrapper, so a second Java instance must not be made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A JNI inner-class constructor takes the enclosing PclUtilities instance as its
				// first argument; a null __self is passed as a null reference.
				__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : __self.Handle);
				__args [1] = new JniArgumentValue ((btDevice == null) ? IntPtr.Zero : ((global::Java.Lang.Object) btDevice).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// The wrapper takes over the local reference from StartCreateInstance. It is bound
				// before FinishCreateInstance so the finishing step finds this managed peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps both wrappers reachable until the JNI calls return, so their handles stay
				// valid while Java still reads the arguments.
				GC.KeepAlive (__self);
				GC.KeepAlive (btDevice);
			}
		}
		static Delegate cb_getBluetoothDevice;
#pragma warning disable 0169
		static Delegate GetGetBluetoothDeviceHandler ()
		{
			if (cb_getBluetoothDevice == null)
				cb_getBluetoothDevice = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBluetoothDevice);
			return cb_getBluetoothDevice;
		}

		/// <summary>
		/// Entry point for a Java call to getBluetoothDevice. It looks up the existing wrapper
		/// without taking ownership of native__this, then reads the possibly overridden property
		/// and hands Java a fresh local reference.
		/// </summary>
		static IntPtr n_GetBluetoothDevice (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.BluetoothCompanion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.BluetoothDevice);
		}
#pragma warning restore 0169

		public virtual unsafe global::Android.Bluetooth.BluetoothDevice? BluetoothDevice {
			[Register ("getBluetoothDevice", "()Landroid/bluetooth/BluetoothDevice;", "GetGetBluetoothDeviceHandler")]
			get {
				const string __id = "getBluetoothDevice.()Landroid/bluetooth/BluetoothDevice;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets the returned wrapper own and later release the local
				// reference that the Java call produced.
				return global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothDevice> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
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
		/// Java's activate() ends up here when a managed subclass overrides Activate; the boolean
		/// goes straight back to Java.
		/// </summary>
		static bool n_Activate (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.BluetoothCompanion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Activate ();
		}
#pragma warning restore 0169

		[Register ("activate", "()Z", "GetActivateHandler")]
		public virtual unsafe bool Activate ()
		{
			const string __id = "activate.()Z";
			// "activate.()Z" means no arguments and a boolean result; the key must match the Java
			// method exactly or the lookup fails at run time.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
	}
	}
}
