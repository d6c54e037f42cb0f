/*
 * Wraps the Java class org/ini4j/spi/Warnings and exposes its UNCHECKED string constant. The class
 * is sealed and has only an internal wrapping constructor, so managed code does not create
 * instances, and its use is the constant.
 */
using System;

namespace Org.Ini4j.Spi;

[global::Android.Runtime.Register ("org/ini4j/spi/Warnings", DoNotGenerateAcw=true)]
public sealed class Warnings : global::Java.Lang.Object
{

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
	/// Only the runtime wraps an existing Java object with this; there is no public constructor.
	/// </summary>
	internal Warnings (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/ini4j/spi/Warnings", typeof (Warnings));


	/// <summary>
	/// The Register attribute ties this const to the Java field UNCHECKED; because it is const, its
	/// value is copied into callers at compile time and reading it makes no JNI call.
	/// </summary>
	[global::Android.Runtime.Register ("UNCHECKED")]
	public const string Unchecked = "unchecked";
}
