/*
 * Exposes a Java power-saving class to managed code as a peer that adds only constructors and JNI
 * plumbing over its base type. Each public constructor creates the Java object through JNI, binds
 * the returned reference to this managed instance, and then completes construction. The overridden
 * peer properties all read the one static _members cache, so JNI lookups for this type resolve
 * against this Java class rather than the base class.
 */
using Android.Content;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;

namespace AltBeaconOrg.BoundBeacon.Powersave;

[global::System.Obsolete ("This class is obsoleted in this android platform")]
// __NO_NAME_MATCH__
// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.powersave']/class[@name='BackgroundPowerSaver']"
[Register ("org/altbeacon/beacon/powersave/BackgroundPowerSaver", DoNotGenerateAcw=true)]
public class BackgroundPowerSaver : global::AltBeaconOrg.BoundBeacon.Powersave.BackgroundPowerSaverInternal {

	/// <summary>
	/// JNI handle of the Java class, resolved through _members and shared with other types in this
	/// assembly.
	/// </summary>
	internal static IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		// Returning this type's own cache makes inherited member lookups target this Java class.
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		// ThresholdClass and ThresholdType let the runtime tell an exact instance of this type
		// from a managed subclass when it dispatches calls.
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Called by the runtime to wrap an existing Java object; transfer decides whether this peer
	/// adopts the given reference.
	/// </summary>
	protected BackgroundPowerSaver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon.powersave']/class[@name='BackgroundPowerSaver']/constructor[@name='BackgroundPowerSaver' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
	[Register (".ctor", "(Landroid/content/Context;)V", "")]
	public unsafe BackgroundPowerSaver (global::Android.Content.Context? context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A managed subclass activated from Java already has its handle bound, so the constructor
		// returns instead of creating a second Java object.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context reaches Java as a null reference.
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			const string __id = "(Landroid/content/Context;)V";
			var __New_0 = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// The new local reference is adopted before FinishCreateInstance completes
			// construction, so Java code running during construction can reach this peer.
			SetHandle (__New_0.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		} finally {
			// Keeps context reachable until the JNI call returns, since only its raw handle sat in
			// the argument block.
			global::System.GC.KeepAlive (context);
		}
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon.powersave']/class[@name='BackgroundPowerSaver']/constructor[@name='BackgroundPowerSaver' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='boolean']]"
	[Obsolete ("deprecated")]
	[Register (".ctor", "(Landroid/content/Context;Z)V", "")]
	public unsafe BackgroundPowerSaver (global::Android.Content.Context? context, bool countActiveActivityStrategy) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// Marshalled as a JNI boolean to match the Z in the signature string.
			__args [1] = new JniArgumentValue (countActiveActivityStrategy);
			const string __id = "(Landroid/content/Context;Z)V";
			var __New_0 = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__New_0.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (context);
		}
	}

	/// <summary>
	/// Per-type cache of JNI class and method lookups keyed by the name and signature strings
	/// above; static, so every instance shares it.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/powersave/BackgroundPowerSaver", typeof (BackgroundPowerSaver));
}
