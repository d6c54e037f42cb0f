/*
 * Exposes the Java class org/altbeacon/beacon/logging/Loggers to .NET as a sealed wrapper. Its
 * static methods call the matching Java static factory methods through JNI and wrap each returned
 * Java object as a managed logger type. One static JniPeerMembers table, built at type
 * initialization, resolves the Java class. That table is shared by the type-handle properties and
 * by every static call. Each result is declared nullable.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace AltBeaconOrg.BoundBeacon.Logging {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.logging']/class[@name='Loggers']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/logging/Loggers", DoNotGenerateAcw=true)]
	public sealed class Loggers : global::Java.Lang.Object {
		// AltBeaconOrg.BoundBeacon.Logging.Loggers is not directly inheritable.

		static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/logging/Loggers", typeof (Loggers));

		/// <summary>
		/// Gives the JNI handle of the Java class resolved by _members, so other code in this
		/// assembly can refer to the class directly.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object this type's shared member table, so inherited JNI
		/// dispatch resolves against the Loggers class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and managed type
		/// this wrapper binds to. Both come from the same _members table, so they cannot disagree.
		/// </summary>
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
		/// Used by the runtime to wrap an existing Java instance, and transfer says how the given
		/// JNI reference is owned. The class is sealed and has no public constructor, so managed
		/// code cannot create instances itself.
		/// </summary>
		internal Loggers (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.logging']/class[@name='Loggers']/method[@name='apiTrackingLogger' and count(parameter)=0]"
		[Register ("apiTrackingLogger", "()Lorg/altbeacon/beacon/logging/ApiTrackingLogger;", "")]
		public static unsafe global::AltBeaconOrg.BoundBeacon.Logging.ApiTrackingLogger? ApiTrackingLogger ()
		{
			// The key is the Java method name, a dot, then its JNI signature, and a mismatch with
			// the Java class only fails when the call runs. Null means no arguments.
			// TransferLocalRef hands the returned local reference to the wrapper, which then owns
			// it.
			return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Logging.ApiTrackingLogger> (_members.StaticMethods.InvokeObjectMethod ("apiTrackingLogger.()Lorg/altbeacon/beacon/logging/ApiTrackingLogger;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.logging']/class[@name='Loggers']/method[@name='empty' and count(parameter)=0]"
		[Register ("empty", "()Lorg/altbeacon/beacon/logging/Logger;", "")]
		public static unsafe global::AltBeaconOrg.BoundBeacon.Logging.ILogger? Empty ()
		{
			// The Java return type is the Logger interface, so the result is wrapped through
			// ILogger rather than a concrete class.
			return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Logging.ILogger> (_members.StaticMethods.InvokeObjectMethod ("empty.()Lorg/altbeacon/beacon/logging/Logger;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.logging']/class[@name='Loggers']/method[@name='infoLogger' and count(parameter)=0]"
		[Register ("infoLogger", "()Lorg/altbeacon/beacon/logging/Logger;", "")]
		public static unsafe global::AltBeaconOrg.BoundBeacon.Logging.ILogger? InfoLogger ()
		{
			return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Logging.ILogger> (_members.StaticMethods.InvokeObjectMethod ("infoLogger.()Lorg/altbeacon/beacon/logging/Logger;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.logging']/class[@name='Loggers']/method[@name='verboseLogger' and count(parameter)=0]"
		[Register ("verboseLogger", "()Lorg/altbeacon/beacon/logging/Logger;", "")]
		public static unsafe global::AltBeaconOrg.BoundBeacon.Logging.ILogger? VerboseLogger ()
		{
			return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Logging.ILogger> (_members.StaticMethods.InvokeObjectMethod ("verboseLogger.()Lorg/altbeacon/beacon/logging/Logger;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.logging']/class[@name='Loggers']/method[@name='warningLogger' and count(parameter)=0]"
		[Register ("warningLogger", "()Lorg/altbeacon/beacon/logging/Logger;", "")]
		public static unsafe global::AltBeaconOrg.BoundBeacon.Logging.ILogger? WarningLogger ()
		{
			// Follows the same invoke-then-wrap steps as the factories above, differing only in
			// the method name in the key.
			return global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.Logging.ILogger> (_members.StaticMethods.InvokeObjectMethod ("warningLogger.()Lorg/altbeacon/beacon/logging/Logger;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
