/*
 * Wraps the Java class org/ini4j/spi/WinEscapeTool, another EscapeTool subclass, adding only a
 * shared-instance accessor and a constructor; all other behavior comes from the EscapeTool wrapper
 * it extends.
 */
using System;

namespace Org.Ini4j.Spi;

[global::Android.Runtime.Register("org/ini4j/spi/WinEscapeTool", DoNotGenerateAcw=true)]
public class WinEscapeTool : global::Org.Ini4j.Spi.EscapeTool {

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
	/// Each read calls the static Java getInstance method through JNI and wraps the returned local
	/// reference, taking it over.
	/// </summary>
	public static unsafe global::Org.Ini4j.Spi.WinEscapeTool Instance {
		[global::Android.Runtime.Register ("getInstance", "()Lorg/ini4j/spi/WinEscapeTool;", "")]
		get {
			const string __id = "getInstance.()Lorg/ini4j/spi/WinEscapeTool;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.WinEscapeTool> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
		}
	}

	protected WinEscapeTool (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe WinEscapeTool ()
		: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
	{
		// Already set when this object is the peer of an existing Java object, so no second Java
		// instance is created.
		if (Handle != IntPtr.Zero)
			return;

		const string __id = "()V";
		// Create, bind, then finish, in the same order as the other wrappers, so the handle is
		// attached before construction completes.
		var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
		SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}

	/// <summary>
	/// Member table that ties this class's calls to org/ini4j/spi/WinEscapeTool.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/ini4j/spi/WinEscapeTool", typeof (WinEscapeTool));
}
