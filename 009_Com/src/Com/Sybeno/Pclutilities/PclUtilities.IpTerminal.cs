/*
 * Lets managed code create, read and change the Java inner class PclUtilities$IpTerminal, a
 * Companion subclass that holds a name, a MAC string, an IP string and an integer ssl setting.
 * Each property reaches the Java getter or setter through this class's own _members table. Managed
 * strings are turned into short-lived Java local references, which are always deleted in finally
 * blocks once the call returns. Java calls into managed overrides come back through the n_
 * methods. Their delegates are built once per method and cached in static fields. The public
 * constructor passes the enclosing PclUtilities first, then the name, mac, ip and ssl values, in
 * the order the JNI signature lists them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Sybeno.Pclutilities {
	public partial class PclUtilities {

		[global::Android.Runtime.Register ("com/sybeno/pclutilities/PclUtilities$IpTerminal", DoNotGenerateAcw=true)]
		public class IpTerminal : global::Com.Sybeno.Pclutilities.PclUtilities.Companion {

		/// <summary>
		/// Lookup table for PclUtilities$IpTerminal; it shadows Companion's table, so members here
		/// resolve against this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclutilities/PclUtilities$IpTerminal", typeof (IpTerminal));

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
		/// Wraps an existing Java IpTerminal; transfer says whether the wrapper takes over
		/// javaReference.
		/// </summary>
		protected IpTerminal (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		[Register (".ctor", "(Lcom/sybeno/pclutilities/PclUtilities;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)V", "")]
		public unsafe IpTerminal (global::Com.Sybeno.Pclutilities.PclUtilities? __self, string? name, string? mac, string? ip, int ssl)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// With DeclaringType PclUtilities, __id becomes
			// "(Lcom/sybeno/pclutilities/PclUtilities;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)V":
			// outer instance, three strings, one int.
			string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)V";

			// A non-zero handle means Java created the object and is attaching this wrapper, so no
			// second Java instance is made.
			if (Handle != IntPtr.Zero)
				return;

			// The three strings are converted to Java local references before the try so the
			// finally block can delete each one.
			var native_name = JNIEnv.NewString (name);
			var native_mac = JNIEnv.NewString (mac);
			var native_ip = JNIEnv.NewString (ip);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// Argument slots must follow the signature order exactly: outer instance, name,
				// mac, ip, ssl. Swapping two string slots would still run but would store the
				// wrong values.
				__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : __self.Handle);
				__args [1] = new JniArgumentValue (native_name);
				__args [2] = new JniArgumentValue (native_mac);
				__args [3] = new JniArgumentValue (native_ip);
				// ssl goes across as a plain JNI int, with no conversion or range check on this
				// side.
				__args [4] = new JniArgumentValue (ssl);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// Binding the new Java object to this wrapper must come before
				// FinishCreateInstance so that step finds the managed peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Local references are released here whether the constructor succeeds or throws,
				// because the JVM's local reference table is limited.
				JNIEnv.DeleteLocalRef (native_name);
				JNIEnv.DeleteLocalRef (native_mac);
				JNIEnv.DeleteLocalRef (native_ip);
				GC.KeepAlive (__self);
			}
		}
		/// <summary>
		/// Cache for the getIp callback delegate, created on the first call to GetGetIpHandler.
		/// </summary>
		static Delegate cb_getIp;
#pragma warning disable 0169
		static Delegate GetGetIpHandler ()
		{
			if (cb_getIp == null)
				cb_getIp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetIp);
			return cb_getIp;
		}

		/// <summary>
		/// Entry point for Java's getIp when a managed subclass overrides Ip; returns a new local
		/// Java String that Java owns.
		/// </summary>
		static IntPtr n_GetIp (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.IpTerminal> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Ip);
		}
#pragma warning restore 0169

		static Delegate cb_setIp_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetIp_Ljava_lang_String_Handler ()
		{
			if (cb_setIp_Ljava_lang_String_ == null)
				cb_setIp_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetIp_Ljava_lang_String_);
			return cb_setIp_Ljava_lang_String_;
		}

		/// <summary>
		/// The incoming string reference belongs to the Java caller, so it is read with
		/// DoNotTransfer and not deleted here.
		/// </summary>
		static void n_SetIp_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ip)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.IpTerminal> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var ip = JNIEnv.GetString (native_ip, JniHandleOwnership.DoNotTransfer)!;
			__this.Ip = ip;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads and writes go through Java getIp/setIp, so any Java-side logic in those methods
		/// runs.
		/// </summary>
		public virtual unsafe string? Ip {
			[Register ("getIp", "()Ljava/lang/String;", "GetGetIpHandler")]
			get {
				const string __id = "getIp.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets GetString release the returned local reference once the
				// managed string is built.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setIp", "(Ljava/lang/String;)V", "GetSetIp_Ljava_lang_String_Handler")]
			set {
				const string __id = "setIp.(Ljava/lang/String;)V";
				// The value is converted to a local Java String, passed to setIp, and deleted in
				// the finally block after the call.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getMac;
#pragma warning disable 0169
		static Delegate GetGetMacHandler ()
		{
			if (cb_getMac == null)
				cb_getMac = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMac);
			return cb_getMac;
		}

		/// <summary>
		/// Called from Java for getMac; wraps the managed Mac value in a new local Java String.
		/// </summary>
		static IntPtr n_GetMac (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.IpTerminal> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Mac);
		}
#pragma warning restore 0169

		static Delegate cb_setMac_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetMac_Ljava_lang_String_Handler ()
		{
			if (cb_setMac_Ljava_lang_String_ == null)
				cb_setMac_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetMac_Ljava_lang_String_);
			return cb_setMac_Ljava_lang_String_;
		}

		/// <summary>
		/// Java's setMac reaches the managed setter here; native_mac stays owned by the Java
		/// caller.
		/// </summary>
		static void n_SetMac_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mac)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.IpTerminal> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var mac = JNIEnv.GetString (native_mac, JniHandleOwnership.DoNotTransfer)!;
			__this.Mac = mac;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same get/set pattern as Ip, against the Java getMac and setMac methods.
		/// </summary>
		public virtual unsafe string? Mac {
			[Register ("getMac", "()Ljava/lang/String;", "GetGetMacHandler")]
			get {
				const string __id = "getMac.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setMac", "(Ljava/lang/String;)V", "GetSetMac_Ljava_lang_String_Handler")]
			set {
				const string __id = "setMac.(Ljava/lang/String;)V";
				// Local string reference for the call only; it is deleted even if setMac throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getSsl;
#pragma warning disable 0169
		static Delegate GetGetSslHandler ()
		{
			if (cb_getSsl == null)
				cb_getSsl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetSsl);
			return cb_getSsl;
		}

		/// <summary>
		/// Called from Java for getSsl; the int comes back without conversion.
		/// </summary>
		static int n_GetSsl (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.IpTerminal> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Ssl;
		}
#pragma warning restore 0169

		static Delegate cb_setSsl_I;
#pragma warning disable 0169
		static Delegate GetSetSsl_IHandler ()
		{
			if (cb_setSsl_I == null)
				cb_setSsl_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetSsl_I);
			return cb_setSsl_I;
		}

		/// <summary>
		/// Applies an int from Java's setSsl through the managed property so a managed override
		/// runs.
		/// </summary>
		static void n_SetSsl_I (IntPtr jnienv, IntPtr native__this, int ssl)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.IpTerminal> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Ssl = ssl;
		}
#pragma warning restore 0169

		/// <summary>
		/// Goes through Java getSsl/setSsl with "()I" and "(I)V" signatures, so no local references
		/// are needed.
		/// </summary>
		public virtual unsafe int Ssl {
			[Register ("getSsl", "()I", "GetGetSslHandler")]
			get {
				const string __id = "getSsl.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setSsl", "(I)V", "GetSetSsl_IHandler")]
			set {
				const string __id = "setSsl.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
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
		/// Java's activate() comes here when a managed subclass overrides Activate.
		/// </summary>
		static bool n_Activate (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.IpTerminal> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Activate ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Redeclares activate for this Java class, so the call is looked up under
		/// PclUtilities$IpTerminal's table and dispatched virtually.
		/// </summary>
		[Register ("activate", "()Z", "GetActivateHandler")]
		public virtual unsafe bool Activate ()
		{
			const string __id = "activate.()Z";
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
	}
	}
}
