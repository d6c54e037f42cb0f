/*
 * Wraps the Java class org/ini4j/IniPreferencesFactory so .NET code can use it as a
 * java.util.prefs preferences factory through JNI. Every call passes through the shared _members
 * table. The public constructor creates the Java object. The protected one wraps a reference that
 * already exists. SystemRoot and UserRoot call into Java in one direction. The n_ callbacks go the
 * other way, letting Java reach managed overrides of those methods. The handler names in their
 * Register attributes tie the two directions together.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Ini4j {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.ini4j']/class[@name='IniPreferencesFactory']"
	[global::Android.Runtime.Register ("org/ini4j/IniPreferencesFactory", DoNotGenerateAcw=true)]
	public class IniPreferencesFactory : global::Java.Lang.Object, global::Java.Util.Prefs.IPreferencesFactory {
		/// <summary>
		/// Peer-member table built from the Java class name and this managed type; the handles,
		/// constructor calls and method calls below resolve through it, so the name must match the
		/// Java class exactly.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("org/ini4j/IniPreferencesFactory", typeof (IniPreferencesFactory));
		
		
		/// <summary>
		/// Hides the base member so that class lookups for this type return the handle of this Java
		/// class.
		/// </summary>
		internal static new global::System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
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
		/// Wraps an existing Java object; transfer tells the base class whether this wrapper takes
		/// over the given reference.
		/// </summary>
		protected IniPreferencesFactory (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j']/class[@name='IniPreferencesFactory']/constructor[@name='IniPreferencesFactory' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe  IniPreferencesFactory () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle here means a Java peer is already attached, so creating another
			// object would leave two Java instances for one wrapper.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// Uses GetType() rather than this class so a managed subclass gets its own matching
			// Java peer; "()V" selects the no-argument Java constructor.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle must be set before FinishCreateInstance runs, because that step works on
			// this wrapper's own handle.
			SetHandle (__o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
		static Delegate? cb_systemRoot;
#pragma warning disable 0169
		/// <summary>
		/// Builds the marshalling delegate once and caches it; the name of this method appears in
		/// the Register attribute on SystemRoot.
		/// </summary>
		static Delegate GetSystemRootHandler ()
		{
			if (cb_systemRoot == null)
				cb_systemRoot = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_SystemRoot);
			return cb_systemRoot;
		}

		/// <summary>
		/// Reached when Java calls systemRoot on a peer. It finds the existing managed wrapper
		/// without taking ownership and calls the virtual SystemRoot, so an override runs. The
		/// result goes back to Java as a fresh local reference.
		/// </summary>
		static IntPtr n_SystemRoot (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Ini4j.IniPreferencesFactory __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IniPreferencesFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SystemRoot ());
		}
#pragma warning restore 0169

		static Delegate? cb_userRoot;
#pragma warning disable 0169
		static Delegate GetUserRootHandler ()
		{
			if (cb_userRoot == null)
				cb_userRoot = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_UserRoot);
			return cb_userRoot;
		}

		/// <summary>
		/// Same path as n_SystemRoot, but it dispatches to UserRoot.
		/// </summary>
		static IntPtr n_UserRoot (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Ini4j.IniPreferencesFactory __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IniPreferencesFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.UserRoot ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='IniPreferencesFactory']/method[@name='systemRoot' and count(parameter)=0]"
		[global::Android.Runtime.Register ("systemRoot", "()Ljava/util/prefs/Preferences;", "GetSystemRootHandler")]
		public virtual unsafe global::Java.Util.Prefs.Preferences? SystemRoot ()
		{
			// The key joins the Java method name and its JNI descriptor; the call is virtual, so a
			// Java subclass's override is used.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("systemRoot.()Ljava/util/prefs/Preferences;", this, null);
			// Wraps the returned local reference and takes ownership of it, so that reference is
			// released through the wrapper.
			return global::Java.Lang.Object.GetObject<global::Java.Util.Prefs.Preferences> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='IniPreferencesFactory']/method[@name='userRoot' and count(parameter)=0]"
		[global::Android.Runtime.Register ("userRoot", "()Ljava/util/prefs/Preferences;", "GetUserRootHandler")]
		public virtual unsafe global::Java.Util.Prefs.Preferences? UserRoot ()
		{
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("userRoot.()Ljava/util/prefs/Preferences;", this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Util.Prefs.Preferences> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='IniPreferencesFactory']/field[@name='KEY_SYSTEM']"
		[global::Android.Runtime.Register ("KEY_SYSTEM")]
		public const string KeySystem = (string) "org.ini4j.prefs.system";

		// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='IniPreferencesFactory']/field[@name='KEY_USER']"
		[global::Android.Runtime.Register ("KEY_USER")]
		public const string KeyUser = (string) "org.ini4j.prefs.user";

		// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='IniPreferencesFactory']/field[@name='PROPERTIES']"
		[global::Android.Runtime.Register ("PROPERTIES")]
		public const string Properties = (string) "ini4j.properties";
	}
}
