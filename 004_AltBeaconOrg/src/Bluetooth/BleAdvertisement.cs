/*
 * Wraps the Java class org/altbeacon/bluetooth/BleAdvertisement so managed code can build one from
 * raw bytes and read its Pdu list. Every call goes through the JniPeerMembers in _members: the
 * constructor creates the Java peer, and the Pdus getter invokes getPdus over JNI.
 * GetGetPdusHandler and n_GetPdus handle the reverse direction, where Java calls getPdus and gets
 * a managed override's result.
 */
using Android.Runtime;
using Java.Interop;
using System.Collections.Generic;
using System;

namespace AltBeaconOrg.Bluetooth
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BleAdvertisement']"
	[global::Android.Runtime.Register("org/altbeacon/bluetooth/BleAdvertisement", DoNotGenerateAcw=true)]
	public class BleAdvertisement : global::Java.Lang.Object
	{
		/// <summary>
		/// Resolves the Java class once and is shared by every instance; every JNI call and both
		/// threshold values below read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/bluetooth/BleAdvertisement", typeof (BleAdvertisement));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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

		protected BleAdvertisement (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BleAdvertisement']/constructor[@name='BleAdvertisement' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register (".ctor", "([B)V", "")]
		public unsafe BleAdvertisement (byte[]? bytes) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "([B)V";

			// A non-zero handle means a Java peer is already attached, so creating a second one is
			// skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The managed bytes are copied into a new Java byte[] because JNI calls take Java
			// arrays.
			IntPtr native_bytes = JNIEnv.NewArray (bytes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_bytes);
				// Creation runs in two steps around SetHandle: this wrapper takes the new object's
				// local reference before FinishCreateInstance completes it.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Copies the Java array back into bytes, so changes the Java constructor made to
				// its argument reach the caller's array, then frees the temporary local reference.
				if (bytes != null) {
					JNIEnv.CopyArray (native_bytes, bytes);
					JNIEnv.DeleteLocalRef (native_bytes);
				}
				global::System.GC.KeepAlive (bytes);
			}
		}

		static Delegate? cb_getPdus_GetPdus_Ljava_util_List_;
		/// <summary>
		/// Builds the delegate on first request and reuses it; the Register attribute on Pdus names
		/// this method as the handler Java uses to reach a managed getPdus.
		/// </summary>
		static Delegate GetGetPdusHandler ()
		{
			if (cb_getPdus_GetPdus_Ljava_util_List_ == null)
				cb_getPdus_GetPdus_Ljava_util_List_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetPdus));
			return cb_getPdus_GetPdus_Ljava_util_List_;
		}

		/// <summary>
		/// Finds the managed object for the Java this pointer, reads its Pdus and returns them to
		/// Java as a local java.util.List reference.
		/// </summary>
		static IntPtr n_GetPdus (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.Bluetooth.BleAdvertisement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaList<global::AltBeaconOrg.Bluetooth.Pdu>.ToLocalJniHandle (__this.Pdus);
		}

		public virtual unsafe global::System.Collections.Generic.IList<global::AltBeaconOrg.Bluetooth.Pdu>? Pdus
		{
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BleAdvertisement']/method[@name='getPdus' and count(parameter)=0]"
			[Register ("getPdus", "()Ljava/util/List;", "GetGetPdusHandler")]
			get {
				const string __id = "getPdus.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef makes the list wrapper own the returned local reference and
				// release it later.
				return global::Android.Runtime.JavaList<global::AltBeaconOrg.Bluetooth.Pdu>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
