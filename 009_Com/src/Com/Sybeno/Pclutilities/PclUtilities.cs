/*
 * Lets managed code drive the Java class PclUtilities, which lists and activates companion devices
 * over Bluetooth, USB, serial port and IP, and controls logging. Each constructor passes an
 * Android Context plus package and file names to the Java constructor. The longer one also sets
 * log options. Most members follow one pattern: convert arguments to JNI values, call the Java
 * method virtually through _members under a "name.signature" key, release any local string
 * references in finally, and wrap the result so the wrapper owns its reference. Sets and lists
 * come back as managed ICollection or IList views. Java calls into managed overrides return
 * through the n_ methods, whose delegates are created on first use and cached in static fields.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Sybeno.Pclutilities {

	[global::Android.Runtime.Register ("com/sybeno/pclutilities/PclUtilities", DoNotGenerateAcw=true)]
	public partial class PclUtilities : global::Java.Lang.Object {

		/// <summary>
		/// Mirrors the Java field IPTERMINAL_MSG_KEY. As a C# const, its value is copied into any
		/// assembly that uses it, so changing it here means rebuilding those callers.
		/// </summary>
		[Android.Runtime.RegisterAttribute ("IPTERMINAL_MSG_KEY")]
		public const string IpterminalMsgKey = "IPTERMINAL";

		/// <summary>
		/// Single lookup table for com/sybeno/pclutilities/PclUtilities. Every instance and static
		/// call below resolves its Java method through it, so the class string must match the Java
		/// class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclutilities/PclUtilities", typeof (PclUtilities));

		/// <summary>
		/// JNI handle of the Java class, taken from the same table.
		/// </summary>
		internal static IntPtr class_ref {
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
		/// Wraps an existing Java PclUtilities object; transfer says whether the wrapper takes over
		/// javaReference.
		/// </summary>
		protected PclUtilities (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		/// <summary>
		/// Builds a Java PclUtilities from an application Context and two strings; the Java
		/// constructor decides what to do with them.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe PclUtilities (global::Android.Content.Context? appContext, string? packageName, string? fileName)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means Java created the object and is attaching this wrapper, so no
			// second instance is made.
			if (Handle != IntPtr.Zero)
				return;

			// Both strings are converted before the try so the finally block can always delete
			// their local references.
			var native_packageName = JNIEnv.NewString (packageName);
			var native_fileName = JNIEnv.NewString (fileName);
			// This is a top-level class, so unlike the inner companions there is no outer-instance
			// argument and the signature can be a fixed constant.
			const string __id = "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [3];
				// Context is cast to Java.Lang.Object to reach its handle; a null context is sent
				// as a null reference.
				__args [0] = new JniArgumentValue ((appContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appContext).Handle);
				__args [1] = new JniArgumentValue (native_packageName);
				__args [2] = new JniArgumentValue (native_fileName);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// The wrapper owns the new object's local reference and is bound before
				// FinishCreateInstance so that step finds this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// The string local references are released and the Context is kept alive whether
				// or not construction succeeds.
				JNIEnv.DeleteLocalRef (native_packageName);
				JNIEnv.DeleteLocalRef (native_fileName);
				GC.KeepAlive (appContext);
			}
		}

		/// <summary>
		/// Extended constructor: adds two log flags and a log path to the three basic arguments.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;ZZLjava/lang/String;)V", "")]
		public unsafe PclUtilities (global::Android.Content.Context? appContext, string? packageName, string? fileName, bool logEnabled, bool logcat, string? logpath)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var native_packageName = JNIEnv.NewString (packageName);
			var native_fileName = JNIEnv.NewString (fileName);
			var native_logpath = JNIEnv.NewString (logpath);
			// Signature "(...ZZLjava/lang/String;)V": two booleans then a String after the context
			// and two strings, matching slots 0 to 5 below.
			const string __id = "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;ZZLjava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((appContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appContext).Handle);
				__args [1] = new JniArgumentValue (native_packageName);
				__args [2] = new JniArgumentValue (native_fileName);
				// Slots 3 and 4 are JNI booleans, logEnabled then logcat; swapping them would swap
				// the two settings.
				__args [3] = new JniArgumentValue (logEnabled);
				__args [4] = new JniArgumentValue (logcat);
				__args [5] = new JniArgumentValue (native_logpath);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_packageName);
				JNIEnv.DeleteLocalRef (native_fileName);
				// The third local string, for logpath, is released with the other two.
				JNIEnv.DeleteLocalRef (native_logpath);
				GC.KeepAlive (appContext);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetActivatedCompanionHandler ()
		{
			if (cb_getActivatedCompanion == null)
				cb_getActivatedCompanion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetActivatedCompanion);
			return cb_getActivatedCompanion;
		}

		/// <summary>
		/// Java's getActivatedCompanion reaches a managed override here; the managed string goes
		/// back as a new local Java String.
		/// </summary>
		static IntPtr n_GetActivatedCompanion (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ActivatedCompanion);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the callback above, empty until GetGetActivatedCompanionHandler first
		/// runs.
		/// </summary>
		static Delegate cb_getActivatedCompanion;

		/// <summary>
		/// Read-only string from Java getActivatedCompanion; the shown code does not say what it
		/// holds.
		/// </summary>
		public virtual unsafe string? ActivatedCompanion {
			[Register ("getActivatedCompanion", "()Ljava/lang/String;", "GetGetActivatedCompanionHandler")]
			get {
				const string __id = "getActivatedCompanion.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets GetString release the Java string reference after copying
				// it.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetIPTerminalsHandler ()
		{
			if (cb_getIPTerminals == null)
				cb_getIPTerminals = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetIPTerminals);
			return cb_getIPTerminals;
		}

		/// <summary>
		/// Turns the managed set from an overriding IPTerminals into a Java Set reference handed
		/// back to Java.
		/// </summary>
		static IntPtr n_GetIPTerminals (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JavaSet<global::Com.Sybeno.Pclutilities.PclUtilities.IpTerminal>.ToLocalJniHandle (__this.IPTerminals);
		}
#pragma warning restore 0169

		static Delegate cb_getIPTerminals;

		/// <summary>
		/// Calls Java getIPTerminals() with no arguments; the overload that takes a Handler is the
		/// method GetIPTerminals.
		/// </summary>
		public virtual unsafe ICollection<global::Com.Sybeno.Pclutilities.PclUtilities.IpTerminal>? IPTerminals {
			[Register ("getIPTerminals", "()Ljava/util/Set;", "GetGetIPTerminalsHandler")]
			get {
				const string __id = "getIPTerminals.()Ljava/util/Set;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned java.util.Set is exposed as an ICollection of IpTerminal wrappers
				// that owns the local reference.
				return JavaSet<global::Com.Sybeno.Pclutilities.PclUtilities.IpTerminal>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetIsLogHandler ()
		{
			if (cb_isLog == null)
				cb_isLog = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsLog);
			return cb_isLog;
		}

		/// <summary>
		/// Java's isLog reaches a managed override of Log through here.
		/// </summary>
		static bool n_IsLog (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Log;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetLog_ZHandler ()
		{
			if (cb_setLog_Z == null)
				cb_setLog_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetLog_Z);
			return cb_setLog_Z;
		}

		/// <summary>
		/// Java's setLog(boolean) applies the flag through the managed property so an override
		/// runs.
		/// </summary>
		static void n_SetLog_Z (IntPtr jnienv, IntPtr native__this, bool yes)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Log = yes;
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches for the isLog and setLog delegates; each starts null and is filled by its
		/// Get...Handler on first use.
		/// </summary>
		static Delegate cb_isLog;
		static Delegate cb_setLog_Z;

		/// <summary>
		/// Both directions go through Java isLog/setLog; the shown code does not show whether this
		/// flag matches the logEnabled constructor argument.
		/// </summary>
		public virtual unsafe bool Log {
			[Register ("isLog", "()Z", "GetIsLogHandler")]
			get {
				const string __id = "isLog.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setLog", "(Z)V", "GetSetLog_ZHandler")]
			set {
				const string __id = "setLog.(Z)V";
				// One boolean slot for "(Z)V".
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetLogCatSetHandler ()
		{
			if (cb_getLogCatSet == null)
				cb_getLogCatSet = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetLogCatSet);
			return cb_getLogCatSet;
		}

		/// <summary>
		/// Java's getLogCatSet reaches a managed override through here.
		/// </summary>
		static bool n_GetLogCatSet (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.LogCatSet;
		}
#pragma warning restore 0169

		static Delegate cb_getLogCatSet;

		/// <summary>
		/// Read-only here: it is changed through the separate method SetLogCat, not through a
		/// property setter.
		/// </summary>
		public virtual unsafe bool LogCatSet {
			[Register ("getLogCatSet", "()Z", "GetGetLogCatSetHandler")]
			get {
				const string __id = "getLogCatSet.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetPairedCompanionsHandler ()
		{
			if (cb_GetPairedCompanions == null)
				cb_GetPairedCompanions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPairedCompanions);
			return cb_GetPairedCompanions;
		}

		/// <summary>
		/// Turns the managed result of PairedCompanions into a Java Set reference for the caller.
		/// </summary>
		static IntPtr n_GetPairedCompanions (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JavaSet<global::Com.Sybeno.Pclutilities.PclUtilities.BluetoothCompanion>.ToLocalJniHandle (__this.PairedCompanions);
		}
#pragma warning restore 0169

		static Delegate cb_GetPairedCompanions;

		/// <summary>
		/// Binds the no-argument Java overload; the one taking useFilter is the GetPairedCompanions
		/// method further down.
		/// </summary>
		public virtual unsafe ICollection<global::Com.Sybeno.Pclutilities.PclUtilities.BluetoothCompanion>? PairedCompanions {
			[Register ("GetPairedCompanions", "()Ljava/util/Set;", "GetGetPairedCompanionsHandler")]
			get {
				// The Java method name starts with a capital G; JNI lookup is case-sensitive, so
				// the key must keep it.
				const string __id = "GetPairedCompanions.()Ljava/util/Set;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JavaSet<global::Com.Sybeno.Pclutilities.PclUtilities.BluetoothCompanion>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetSerialPortDevicesHandler ()
		{
			if (cb_getSerialPortDevices == null)
				cb_getSerialPortDevices = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSerialPortDevices);
			return cb_getSerialPortDevices;
		}

		/// <summary>
		/// Converts the managed set of strings into a Java Set reference for Java.
		/// </summary>
		static IntPtr n_GetSerialPortDevices (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JavaSet<string>.ToLocalJniHandle (__this.SerialPortDevices);
		}
#pragma warning restore 0169

		static Delegate cb_getSerialPortDevices;

		/// <summary>
		/// Set of Java strings from getSerialPortDevices, exposed as an ICollection of string.
		/// </summary>
		public virtual unsafe ICollection<string>? SerialPortDevices {
			[Register ("getSerialPortDevices", "()Ljava/util/Set;", "GetGetSerialPortDevicesHandler")]
			get {
				const string __id = "getSerialPortDevices.()Ljava/util/Set;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The wrapped set owns the local reference, and its elements come back as managed
				// strings.
				return JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetUsbCompanionsHandler ()
		{
			if (cb_getUsbCompanions == null)
				cb_getUsbCompanions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetUsbCompanions);
			return cb_getUsbCompanions;
		}

		/// <summary>
		/// Returns a managed UsbCompanions result to Java as a Set reference.
		/// </summary>
		static IntPtr n_GetUsbCompanions (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JavaSet<global::Com.Sybeno.Pclutilities.PclUtilities.UsbCompanion>.ToLocalJniHandle (__this.UsbCompanions);
		}
#pragma warning restore 0169

		static Delegate cb_getUsbCompanions;

		/// <summary>
		/// Set of UsbCompanion wrappers from Java getUsbCompanions.
		/// </summary>
		public virtual unsafe ICollection<global::Com.Sybeno.Pclutilities.PclUtilities.UsbCompanion>? UsbCompanions {
			[Register ("getUsbCompanions", "()Ljava/util/Set;", "GetGetUsbCompanionsHandler")]
			get {
				const string __id = "getUsbCompanions.()Ljava/util/Set;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JavaSet<global::Com.Sybeno.Pclutilities.PclUtilities.UsbCompanion>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetUsbDevicesHandler ()
		{
			if (cb_getUsbDevices == null)
				cb_getUsbDevices = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetUsbDevices);
			return cb_getUsbDevices;
		}

		/// <summary>
		/// Returns a managed UsbDevices result to Java as a Set reference.
		/// </summary>
		static IntPtr n_GetUsbDevices (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JavaSet<global::Android.Hardware.Usb.UsbDevice>.ToLocalJniHandle (__this.UsbDevices);
		}
#pragma warning restore 0169

		static Delegate cb_getUsbDevices;

		/// <summary>
		/// Set of Android UsbDevice objects from Java getUsbDevices.
		/// </summary>
		public virtual unsafe ICollection<global::Android.Hardware.Usb.UsbDevice>? UsbDevices {
			[Register ("getUsbDevices", "()Ljava/util/Set;", "GetGetUsbDevicesHandler")]
			get {
				const string __id = "getUsbDevices.()Ljava/util/Set;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JavaSet<global::Android.Hardware.Usb.UsbDevice>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetActivateCompanion_Ljava_lang_String_Handler ()
		{
			if (cb_ActivateCompanion_Ljava_lang_String_ == null)
				cb_ActivateCompanion_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_ActivateCompanion_Ljava_lang_String_);
			return cb_ActivateCompanion_Ljava_lang_String_;
		}

		/// <summary>
		/// The address string from Java is read without taking ownership. The ! only silences the
		/// nullable warning; it does not check for null.
		/// </summary>
		static int n_ActivateCompanion_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sBtAddress)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var sBtAddress = JNIEnv.GetString (native_sBtAddress, JniHandleOwnership.DoNotTransfer)!;
			return __this.ActivateCompanion (sBtAddress);
		}
#pragma warning restore 0169

		static Delegate cb_ActivateCompanion_Ljava_lang_String_;

		/// <summary>
		/// Single-argument overload. "(Ljava/lang/String;)I" means a String in and an int out; the
		/// code here gives the int no meaning.
		/// </summary>
		[Register ("ActivateCompanion", "(Ljava/lang/String;)I", "GetActivateCompanion_Ljava_lang_String_Handler")]
		public virtual unsafe int ActivateCompanion (string? sBtAddress)
		{
			const string __id = "ActivateCompanion.(Ljava/lang/String;)I";
			// Local Java String for the address, kept only for the call and deleted in finally.
			IntPtr native_sBtAddress = JNIEnv.NewString (sBtAddress);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_sBtAddress);
				// The return inside try still runs the finally block, so the local reference is
				// released before the int reaches the caller.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_sBtAddress);
			}
		}

#pragma warning disable 0169
		static Delegate GetActivateCompanion_Ljava_lang_String_ZHandler ()
		{
			if (cb_ActivateCompanion_Ljava_lang_String_Z == null)
				cb_ActivateCompanion_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_I) n_ActivateCompanion_Ljava_lang_String_Z);
			return cb_ActivateCompanion_Ljava_lang_String_Z;
		}

		/// <summary>
		/// The two-argument Java overload, with a useFilter flag, comes back to the matching
		/// managed overload here.
		/// </summary>
		static int n_ActivateCompanion_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_sBtAddress, bool useFilter)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var sBtAddress = JNIEnv.GetString (native_sBtAddress, JniHandleOwnership.DoNotTransfer)!;
			return __this.ActivateCompanion (sBtAddress, useFilter);
		}
#pragma warning restore 0169

		static Delegate cb_ActivateCompanion_Ljava_lang_String_Z;

		/// <summary>
		/// Overload with useFilter. It is keyed separately by signature "(Ljava/lang/String;Z)I",
		/// so the two overloads can be overridden separately.
		/// </summary>
		[Register ("ActivateCompanion", "(Ljava/lang/String;Z)I", "GetActivateCompanion_Ljava_lang_String_ZHandler")]
		public virtual unsafe int ActivateCompanion (string? sBtAddress, bool useFilter)
		{
			const string __id = "ActivateCompanion.(Ljava/lang/String;Z)I";
			IntPtr native_sBtAddress = JNIEnv.NewString (sBtAddress);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_sBtAddress);
				// useFilter fills slot 1 after the address, following the signature order.
				__args [1] = new JniArgumentValue (useFilter);
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_sBtAddress);
			}
		}

#pragma warning disable 0169
		static Delegate GetAddAuthorizedBTAddr_Ljava_lang_String_Handler ()
		{
			if (cb_AddAuthorizedBTAddr_Ljava_lang_String_ == null)
				cb_AddAuthorizedBTAddr_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_AddAuthorizedBTAddr_Ljava_lang_String_);
			return cb_AddAuthorizedBTAddr_Ljava_lang_String_;
		}

		/// <summary>
		/// Java's AddAuthorizedBTAddr reaches a managed override here with the address read as a
		/// managed string.
		/// </summary>
		static bool n_AddAuthorizedBTAddr_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pAddr)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var pAddr = JNIEnv.GetString (native_pAddr, JniHandleOwnership.DoNotTransfer)!;
			return __this.AddAuthorizedBTAddr (pAddr);
		}
#pragma warning restore 0169

		static Delegate cb_AddAuthorizedBTAddr_Ljava_lang_String_;

		/// <summary>
		/// Sends one address string to Java AddAuthorizedBTAddr and returns its boolean result.
		/// </summary>
		[Register ("AddAuthorizedBTAddr", "(Ljava/lang/String;)Z", "GetAddAuthorizedBTAddr_Ljava_lang_String_Handler")]
		public virtual unsafe bool AddAuthorizedBTAddr (string? pAddr)
		{
			const string __id = "AddAuthorizedBTAddr.(Ljava/lang/String;)Z";
			IntPtr native_pAddr = JNIEnv.NewString (pAddr);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_pAddr);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// The address's local reference is deleted after the call, whatever the outcome.
				JNIEnv.DeleteLocalRef (native_pAddr);
			}
		}

#pragma warning disable 0169
		static Delegate GetAddAuthorizedVidPid_IIHandler ()
		{
			if (cb_AddAuthorizedVidPid_II == null)
				cb_AddAuthorizedVidPid_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_Z) n_AddAuthorizedVidPid_II);
			return cb_AddAuthorizedVidPid_II;
		}

		/// <summary>
		/// Both ints arrive as plain JNI ints and go straight to the managed override.
		/// </summary>
		static bool n_AddAuthorizedVidPid_II (IntPtr jnienv, IntPtr native__this, int vid, int pid)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.AddAuthorizedVidPid (vid, pid);
		}
#pragma warning restore 0169

		static Delegate cb_AddAuthorizedVidPid_II;

		/// <summary>
		/// "(II)Z": vid then pid, both int, boolean back. No strings, so nothing needs releasing.
		/// </summary>
		[Register ("AddAuthorizedVidPid", "(II)Z", "GetAddAuthorizedVidPid_IIHandler")]
		public virtual unsafe bool AddAuthorizedVidPid (int vid, int pid)
		{
			const string __id = "AddAuthorizedVidPid.(II)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Slot order is vid first, pid second; swapping the two would register a different
			// pair.
			__args [0] = new JniArgumentValue (vid);
			__args [1] = new JniArgumentValue (pid);
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
		}

#pragma warning disable 0169
		static Delegate GetGetPairedCompanions_ZHandler ()
		{
			if (cb_GetPairedCompanions_Z == null)
				cb_GetPairedCompanions_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_GetPairedCompanions_Z);
			return cb_GetPairedCompanions_Z;
		}

		/// <summary>
		/// Turns the managed set from an overriding GetPairedCompanions(bool) into a Java Set
		/// reference.
		/// </summary>
		static IntPtr n_GetPairedCompanions_Z (IntPtr jnienv, IntPtr native__this, bool useFilter)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JavaSet<global::Com.Sybeno.Pclutilities.PclUtilities.BluetoothCompanion>.ToLocalJniHandle (__this.GetPairedCompanions (useFilter));
		}
#pragma warning restore 0169

		static Delegate cb_GetPairedCompanions_Z;

		/// <summary>
		/// Same Java method name as the PairedCompanions property but with signature
		/// "(Z)Ljava/util/Set;", so it is found as a different method.
		/// </summary>
		[Register ("GetPairedCompanions", "(Z)Ljava/util/Set;", "GetGetPairedCompanions_ZHandler")]
		public virtual unsafe ICollection<global::Com.Sybeno.Pclutilities.PclUtilities.BluetoothCompanion>? GetPairedCompanions (bool useFilter)
		{
			const string __id = "GetPairedCompanions.(Z)Ljava/util/Set;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (useFilter);
			// The returned set is wrapped with TransferLocalRef so the ICollection owns the
			// reference.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JavaSet<global::Com.Sybeno.Pclutilities.PclUtilities.BluetoothCompanion>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		static Delegate GetActivateIpTerminal_Lcom_sybeno_pclutilities_PclUtilities_IpTerminal_Handler ()
		{
			if (cb_activateIpTerminal_Lcom_sybeno_pclutilities_PclUtilities_IpTerminal_ == null)
				cb_activateIpTerminal_Lcom_sybeno_pclutilities_PclUtilities_IpTerminal_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_ActivateIpTerminal_Lcom_sybeno_pclutilities_PclUtilities_IpTerminal_);
			return cb_activateIpTerminal_Lcom_sybeno_pclutilities_PclUtilities_IpTerminal_;
		}

		/// <summary>
		/// Looks up both the PclUtilities wrapper and the IpTerminal argument without taking
		/// ownership of either Java reference.
		/// </summary>
		static int n_ActivateIpTerminal_Lcom_sybeno_pclutilities_PclUtilities_IpTerminal_ (IntPtr jnienv, IntPtr native__this, IntPtr native_terminal)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var terminal = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.IpTerminal> (native_terminal, JniHandleOwnership.DoNotTransfer)!;
			return __this.ActivateIpTerminal (terminal);
		}
#pragma warning restore 0169

		static Delegate cb_activateIpTerminal_Lcom_sybeno_pclutilities_PclUtilities_IpTerminal_;

		/// <summary>
		/// Passes an IpTerminal to Java activateIpTerminal and returns its int result.
		/// </summary>
		[Register ("activateIpTerminal", "(Lcom/sybeno/pclutilities/PclUtilities$IpTerminal;)I", "GetActivateIpTerminal_Lcom_sybeno_pclutilities_PclUtilities_IpTerminal_Handler")]
		public virtual unsafe int ActivateIpTerminal (global::Com.Sybeno.Pclutilities.PclUtilities.IpTerminal? terminal)
		{
			const string __id = "activateIpTerminal.(Lcom/sybeno/pclutilities/PclUtilities$IpTerminal;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// IpTerminal is a class derived from Java.Lang.Object, so its handle is read
				// directly; a null terminal is sent as a null reference.
				__args [0] = new JniArgumentValue ((terminal == null) ? IntPtr.Zero : terminal.Handle);
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			} finally {
				// Keeps the terminal wrapper alive until Java has finished with its handle.
				GC.KeepAlive (terminal);
			}
		}

#pragma warning disable 0169
		static Delegate GetActivateSerialPortCompanion_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_activateSerialPortCompanion_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_activateSerialPortCompanion_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_I) n_ActivateSerialPortCompanion_Ljava_lang_String_Ljava_lang_String_);
			return cb_activateSerialPortCompanion_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// device is read with ! while name is not, so a null name is passed to the override as it
		/// stands.
		/// </summary>
		static int n_ActivateSerialPortCompanion_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_device, IntPtr native_name)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var device = JNIEnv.GetString (native_device, JniHandleOwnership.DoNotTransfer)!;
			var name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			return __this.ActivateSerialPortCompanion (device, name);
		}
#pragma warning restore 0169

		static Delegate cb_activateSerialPortCompanion_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Two strings, device then name, go to Java activateSerialPortCompanion, which returns an
		/// int.
		/// </summary>
		[Register ("activateSerialPortCompanion", "(Ljava/lang/String;Ljava/lang/String;)I", "GetActivateSerialPortCompanion_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe int ActivateSerialPortCompanion (string? device, string? name)
		{
			const string __id = "activateSerialPortCompanion.(Ljava/lang/String;Ljava/lang/String;)I";
			// Both local strings are created before the try so the finally block can delete both.
			IntPtr native_device = JNIEnv.NewString (device);
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_device);
				__args [1] = new JniArgumentValue (native_name);
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			} finally {
				// Each local reference is deleted after the call, including when it throws.
				JNIEnv.DeleteLocalRef (native_device);
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

#pragma warning disable 0169
		static Delegate GetActivateUsbCompanion_Ljava_lang_String_Handler ()
		{
			if (cb_activateUsbCompanion_Ljava_lang_String_ == null)
				cb_activateUsbCompanion_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_ActivateUsbCompanion_Ljava_lang_String_);
			return cb_activateUsbCompanion_Ljava_lang_String_;
		}

		/// <summary>
		/// The name from Java is read without ! and may reach the override as null.
		/// </summary>
		static int n_ActivateUsbCompanion_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			return __this.ActivateUsbCompanion (name);
		}
#pragma warning restore 0169

		static Delegate cb_activateUsbCompanion_Ljava_lang_String_;

		/// <summary>
		/// Sends a single name string to Java activateUsbCompanion and returns its int result.
		/// </summary>
		[Register ("activateUsbCompanion", "(Ljava/lang/String;)I", "GetActivateUsbCompanion_Ljava_lang_String_Handler")]
		public virtual unsafe int ActivateUsbCompanion (string? name)
		{
			const string __id = "activateUsbCompanion.(Ljava/lang/String;)I";
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			} finally {
				// Releases the name's local reference after the call.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

#pragma warning disable 0169
		static Delegate GetAddUsbErrorEventListener_Lcom_sybeno_pclutilities_UsbError_EventListener_Handler ()
		{
			if (cb_addUsbErrorEventListener_Lcom_sybeno_pclutilities_UsbError_EventListener_ == null)
				cb_addUsbErrorEventListener_Lcom_sybeno_pclutilities_UsbError_EventListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddUsbErrorEventListener_Lcom_sybeno_pclutilities_UsbError_EventListener_);
			return cb_addUsbErrorEventListener_Lcom_sybeno_pclutilities_UsbError_EventListener_;
		}

		/// <summary>
		/// Maps the Java listener reference to its managed UsbError.EventListener wrapper before
		/// calling the override.
		/// </summary>
		static void n_AddUsbErrorEventListener_Lcom_sybeno_pclutilities_UsbError_EventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var listener = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.UsbError.EventListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			__this.AddUsbErrorEventListener (listener);
		}
#pragma warning restore 0169

		static Delegate cb_addUsbErrorEventListener_Lcom_sybeno_pclutilities_UsbError_EventListener_;

		/// <summary>
		/// Registers a listener with Java addUsbErrorEventListener; the Java object holds the
		/// listener reference from then on.
		/// </summary>
		[Register ("addUsbErrorEventListener", "(Lcom/sybeno/pclutilities/UsbError$EventListener;)V", "GetAddUsbErrorEventListener_Lcom_sybeno_pclutilities_UsbError_EventListener_Handler")]
		public virtual unsafe void AddUsbErrorEventListener (global::Com.Sybeno.Pclutilities.UsbError.EventListener? listener)
		{
			const string __id = "addUsbErrorEventListener.(Lcom/sybeno/pclutilities/UsbError$EventListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent as a null reference, which passes null to the Java
				// method.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : listener.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper alive until Java has read its handle.
				GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetConnectedUsbCompanion_Landroid_hardware_usb_UsbDevice_Handler ()
		{
			if (cb_getConnectedUsbCompanion_Landroid_hardware_usb_UsbDevice_ == null)
				cb_getConnectedUsbCompanion_Landroid_hardware_usb_UsbDevice_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetConnectedUsbCompanion_Landroid_hardware_usb_UsbDevice_);
			return cb_getConnectedUsbCompanion_Landroid_hardware_usb_UsbDevice_;
		}

		/// <summary>
		/// The UsbDevice reference from Java is wrapped without taking ownership; the result goes
		/// back as a new local reference.
		/// </summary>
		static IntPtr n_GetConnectedUsbCompanion_Landroid_hardware_usb_UsbDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_device)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var device = global::Java.Lang.Object.GetObject<global::Android.Hardware.Usb.UsbDevice> (native_device, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.GetConnectedUsbCompanion (device));
		}
#pragma warning restore 0169

		static Delegate cb_getConnectedUsbCompanion_Landroid_hardware_usb_UsbDevice_;

		/// <summary>
		/// Asks Java getConnectedUsbCompanion for the UsbCompanion that matches the given device.
		/// </summary>
		[Register ("getConnectedUsbCompanion", "(Landroid/hardware/usb/UsbDevice;)Lcom/sybeno/pclutilities/PclUtilities$UsbCompanion;", "GetGetConnectedUsbCompanion_Landroid_hardware_usb_UsbDevice_Handler")]
		public virtual unsafe global::Com.Sybeno.Pclutilities.PclUtilities.UsbCompanion? GetConnectedUsbCompanion (global::Android.Hardware.Usb.UsbDevice? device)
		{
			const string __id = "getConnectedUsbCompanion.(Landroid/hardware/usb/UsbDevice;)Lcom/sybeno/pclutilities/PclUtilities$UsbCompanion;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// UsbDevice is cast to Java.Lang.Object to read its handle; null is sent as a null
				// reference.
				__args [0] = new JniArgumentValue ((device == null) ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned companion wrapper takes over the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.UsbCompanion> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (device);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetIPTerminals_Landroid_os_Handler_Handler ()
		{
			if (cb_getIPTerminals_Landroid_os_Handler_ == null)
				cb_getIPTerminals_Landroid_os_Handler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetIPTerminals_Landroid_os_Handler_);
			return cb_getIPTerminals_Landroid_os_Handler_;
		}

		/// <summary>
		/// The Handler reference is wrapped without taking ownership, and the managed result
		/// becomes a Java Set reference.
		/// </summary>
		static IntPtr n_GetIPTerminals_Landroid_os_Handler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_handler)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var handler = global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (native_handler, JniHandleOwnership.DoNotTransfer)!;
			return JavaSet<global::Com.Sybeno.Pclutilities.PclUtilities.IpTerminal>.ToLocalJniHandle (__this.GetIPTerminals (handler));
		}
#pragma warning restore 0169

		static Delegate cb_getIPTerminals_Landroid_os_Handler_;

		/// <summary>
		/// Overload of Java getIPTerminals that also takes an Android Handler. The Handler is only
		/// passed through; this code does not show how Java uses it.
		/// </summary>
		[Register ("getIPTerminals", "(Landroid/os/Handler;)Ljava/util/Set;", "GetGetIPTerminals_Landroid_os_Handler_Handler")]
		public virtual unsafe ICollection<global::Com.Sybeno.Pclutilities.PclUtilities.IpTerminal>? GetIPTerminals (global::Android.OS.Handler? handler)
		{
			const string __id = "getIPTerminals.(Landroid/os/Handler;)Ljava/util/Set;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((handler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The resulting java.util.Set is exposed as an ICollection of IpTerminal wrappers.
				return JavaSet<global::Com.Sybeno.Pclutilities.PclUtilities.IpTerminal>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (handler);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetSerialPortCompanion_Ljava_lang_String_Handler ()
		{
			if (cb_getSerialPortCompanion_Ljava_lang_String_ == null)
				cb_getSerialPortCompanion_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetSerialPortCompanion_Ljava_lang_String_);
			return cb_getSerialPortCompanion_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the device string from Java and returns the managed companion as a new local
		/// reference.
		/// </summary>
		static IntPtr n_GetSerialPortCompanion_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_device)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var device = JNIEnv.GetString (native_device, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.GetSerialPortCompanion (device));
		}
#pragma warning restore 0169

		static Delegate cb_getSerialPortCompanion_Ljava_lang_String_;

		/// <summary>
		/// Looks up a SerialPortCompanion by device string through Java getSerialPortCompanion.
		/// </summary>
		[Register ("getSerialPortCompanion", "(Ljava/lang/String;)Lcom/sybeno/pclutilities/PclUtilities$SerialPortCompanion;", "GetGetSerialPortCompanion_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Sybeno.Pclutilities.PclUtilities.SerialPortCompanion? GetSerialPortCompanion (string? device)
		{
			const string __id = "getSerialPortCompanion.(Ljava/lang/String;)Lcom/sybeno/pclutilities/PclUtilities$SerialPortCompanion;";
			IntPtr native_device = JNIEnv.NewString (device);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_device);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The companion wrapper owns the returned reference; the device string's local
				// reference is deleted in finally.
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.SerialPortCompanion> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_device);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetUsbCompanion_Landroid_hardware_usb_UsbDevice_Handler ()
		{
			if (cb_getUsbCompanion_Landroid_hardware_usb_UsbDevice_ == null)
				cb_getUsbCompanion_Landroid_hardware_usb_UsbDevice_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetUsbCompanion_Landroid_hardware_usb_UsbDevice_);
			return cb_getUsbCompanion_Landroid_hardware_usb_UsbDevice_;
		}

		/// <summary>
		/// Wraps the incoming UsbDevice and returns the managed companion as a new local reference.
		/// </summary>
		static IntPtr n_GetUsbCompanion_Landroid_hardware_usb_UsbDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_device)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var device = global::Java.Lang.Object.GetObject<global::Android.Hardware.Usb.UsbDevice> (native_device, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.GetUsbCompanion (device));
		}
#pragma warning restore 0169

		static Delegate cb_getUsbCompanion_Landroid_hardware_usb_UsbDevice_;

		/// <summary>
		/// Differs from GetConnectedUsbCompanion only in the Java method it calls, getUsbCompanion.
		/// </summary>
		[Register ("getUsbCompanion", "(Landroid/hardware/usb/UsbDevice;)Lcom/sybeno/pclutilities/PclUtilities$UsbCompanion;", "GetGetUsbCompanion_Landroid_hardware_usb_UsbDevice_Handler")]
		public virtual unsafe global::Com.Sybeno.Pclutilities.PclUtilities.UsbCompanion? GetUsbCompanion (global::Android.Hardware.Usb.UsbDevice? device)
		{
			const string __id = "getUsbCompanion.(Landroid/hardware/usb/UsbDevice;)Lcom/sybeno/pclutilities/PclUtilities$UsbCompanion;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((device == null) ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned UsbCompanion wrapper owns the local reference from the call.
				return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities.UsbCompanion> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (device);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetUsbSerialPort_Landroid_hardware_usb_UsbDevice_Handler ()
		{
			if (cb_getUsbSerialPort_Landroid_hardware_usb_UsbDevice_ == null)
				cb_getUsbSerialPort_Landroid_hardware_usb_UsbDevice_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetUsbSerialPort_Landroid_hardware_usb_UsbDevice_);
			return cb_getUsbSerialPort_Landroid_hardware_usb_UsbDevice_;
		}

		/// <summary>
		/// Returns the port from a managed override to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetUsbSerialPort_Landroid_hardware_usb_UsbDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_device)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var device = global::Java.Lang.Object.GetObject<global::Android.Hardware.Usb.UsbDevice> (native_device, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.GetUsbSerialPort (device));
		}
#pragma warning restore 0169

		static Delegate cb_getUsbSerialPort_Landroid_hardware_usb_UsbDevice_;

		/// <summary>
		/// Gets one UsbSerialPort for a device from Java getUsbSerialPort.
		/// </summary>
		[Register ("getUsbSerialPort", "(Landroid/hardware/usb/UsbDevice;)Lcom/hoho/android/usbserial/driver/UsbSerialPort;", "GetGetUsbSerialPort_Landroid_hardware_usb_UsbDevice_Handler")]
		public virtual unsafe global::Com.Hoho.Android.Usbserial.Driver.IUsbSerialPort? GetUsbSerialPort (global::Android.Hardware.Usb.UsbDevice? device)
		{
			const string __id = "getUsbSerialPort.(Landroid/hardware/usb/UsbDevice;)Lcom/hoho/android/usbserial/driver/UsbSerialPort;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((device == null) ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The Java object comes back typed as the IUsbSerialPort interface, wrapped so it
				// owns the reference.
				return global::Java.Lang.Object.GetObject<global::Com.Hoho.Android.Usbserial.Driver.IUsbSerialPort> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (device);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetUsbSerialPorts_Landroid_hardware_usb_UsbDevice_Handler ()
		{
			if (cb_getUsbSerialPorts_Landroid_hardware_usb_UsbDevice_ == null)
				cb_getUsbSerialPorts_Landroid_hardware_usb_UsbDevice_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetUsbSerialPorts_Landroid_hardware_usb_UsbDevice_);
			return cb_getUsbSerialPorts_Landroid_hardware_usb_UsbDevice_;
		}

		/// <summary>
		/// Converts the managed list of ports into a Java List reference for the caller.
		/// </summary>
		static IntPtr n_GetUsbSerialPorts_Landroid_hardware_usb_UsbDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_device)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var device = global::Java.Lang.Object.GetObject<global::Android.Hardware.Usb.UsbDevice> (native_device, JniHandleOwnership.DoNotTransfer)!;
			return JavaList<global::Com.Hoho.Android.Usbserial.Driver.IUsbSerialPort>.ToLocalJniHandle (__this.GetUsbSerialPorts (device));
		}
#pragma warning restore 0169

		static Delegate cb_getUsbSerialPorts_Landroid_hardware_usb_UsbDevice_;

		/// <summary>
		/// Gets every port Java getUsbSerialPorts reports for a device, as an IList.
		/// </summary>
		[Register ("getUsbSerialPorts", "(Landroid/hardware/usb/UsbDevice;)Ljava/util/List;", "GetGetUsbSerialPorts_Landroid_hardware_usb_UsbDevice_Handler")]
		public virtual unsafe IList<global::Com.Hoho.Android.Usbserial.Driver.IUsbSerialPort>? GetUsbSerialPorts (global::Android.Hardware.Usb.UsbDevice? device)
		{
			const string __id = "getUsbSerialPorts.(Landroid/hardware/usb/UsbDevice;)Ljava/util/List;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((device == null) ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// JavaList wraps the returned java.util.List and takes over its local reference.
				return JavaList<global::Com.Hoho.Android.Usbserial.Driver.IUsbSerialPort>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (device);
			}
		}

		/// <summary>
		/// Static binding with an empty connector string, so there is no callback and managed code
		/// cannot override it.
		/// </summary>
		[Register ("isSybenoBtDevice", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsSybenoBtDevice (string? btAddr)
		{
			const string __id = "isSybenoBtDevice.(Ljava/lang/String;)Z";
			IntPtr native_btAddr = JNIEnv.NewString (btAddr);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_btAddr);
				// Static call through StaticMethods: no instance and no virtual dispatch, only the
				// address argument.
				return _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_btAddr);
			}
		}

		/// <summary>
		/// Static test on a UsbDevice with no override route, like IsSybenoBtDevice.
		/// </summary>
		[Register ("isSybenoUsbDevice", "(Landroid/hardware/usb/UsbDevice;)Z", "")]
		public static unsafe bool IsSybenoUsbDevice (global::Android.Hardware.Usb.UsbDevice? device)
		{
			const string __id = "isSybenoUsbDevice.(Landroid/hardware/usb/UsbDevice;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((device == null) ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				// A null device is sent as a null reference; the wrapper is kept alive in finally
				// until the call returns.
				return _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			} finally {
				GC.KeepAlive (device);
			}
		}

#pragma warning disable 0169
		static Delegate GetRemoveUsbErrorEventListener_Lcom_sybeno_pclutilities_UsbError_EventListener_Handler ()
		{
			if (cb_removeUsbErrorEventListener_Lcom_sybeno_pclutilities_UsbError_EventListener_ == null)
				cb_removeUsbErrorEventListener_Lcom_sybeno_pclutilities_UsbError_EventListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveUsbErrorEventListener_Lcom_sybeno_pclutilities_UsbError_EventListener_);
			return cb_removeUsbErrorEventListener_Lcom_sybeno_pclutilities_UsbError_EventListener_;
		}

		/// <summary>
		/// The listener reference from Java is mapped to its managed wrapper before the override
		/// runs.
		/// </summary>
		static void n_RemoveUsbErrorEventListener_Lcom_sybeno_pclutilities_UsbError_EventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var listener = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.UsbError.EventListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			__this.RemoveUsbErrorEventListener (listener);
		}
#pragma warning restore 0169

		static Delegate cb_removeUsbErrorEventListener_Lcom_sybeno_pclutilities_UsbError_EventListener_;

		/// <summary>
		/// Counterpart of AddUsbErrorEventListener. Whether a listener counts as registered is
		/// decided by Java removeUsbErrorEventListener.
		/// </summary>
		[Register ("removeUsbErrorEventListener", "(Lcom/sybeno/pclutilities/UsbError$EventListener;)V", "GetRemoveUsbErrorEventListener_Lcom_sybeno_pclutilities_UsbError_EventListener_Handler")]
		public virtual unsafe void RemoveUsbErrorEventListener (global::Com.Sybeno.Pclutilities.UsbError.EventListener? listener)
		{
			const string __id = "removeUsbErrorEventListener.(Lcom/sybeno/pclutilities/UsbError$EventListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : listener.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		static Delegate GetSetLogCat_ZHandler ()
		{
			if (cb_setLogCat_Z == null)
				cb_setLogCat_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetLogCat_Z);
			return cb_setLogCat_Z;
		}

		/// <summary>
		/// Java's setLogCat(boolean) reaches a managed override here.
		/// </summary>
		static void n_SetLogCat_Z (IntPtr jnienv, IntPtr native__this, bool yes)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclutilities.PclUtilities> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetLogCat (yes);
		}
#pragma warning restore 0169

		static Delegate cb_setLogCat_Z;

		/// <summary>
		/// Setter for the flag that LogCatSet reads; it is bound as a method because the Java
		/// getter and setter names do not form a property pair.
		/// </summary>
		[Register ("setLogCat", "(Z)V", "GetSetLogCat_ZHandler")]
		public virtual unsafe void SetLogCat (bool yes)
		{
			const string __id = "setLogCat.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// One boolean slot for "(Z)V"; nothing comes back.
			__args [0] = new JniArgumentValue (yes);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
}
