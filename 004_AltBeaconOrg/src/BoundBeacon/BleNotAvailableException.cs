/*
 * Managed peer for a Java runtime exception class, so it can be created from C# and caught as a
 * Java.Lang.RuntimeException subtype. It has the same peer layout as BeaconTransmitter: a member
 * table, handle and type thresholds, a wrapping constructor and a message constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon
{
	[Register("org/altbeacon/beacon/BleNotAvailableException", DoNotGenerateAcw = true)]
	public class BleNotAvailableException : Java.Lang.RuntimeException
	{
		static readonly JniPeerMembers _members = new XAPeerMembers("org/altbeacon/beacon/BleNotAvailableException", typeof(BleNotAvailableException));

		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected override Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		protected BleNotAvailableException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register(".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe BleNotAvailableException(string message) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string signature = "(Ljava/lang/String;)V";

			// Skips creation when the runtime is wrapping an exception that Java already
			// constructed.
			if (Handle != IntPtr.Zero)
				return;

			// The message is copied into a new Java string local reference. This constructor owns
			// that reference and deletes it in finally, whether or not construction succeeds;
			// deleting the local reference does not affect the string the Java object keeps.
			IntPtr nativeMessage = JNIEnv.NewString(message);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(nativeMessage);
				var reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
				SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(signature, this, args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(nativeMessage);
			}
		}
	}
}
