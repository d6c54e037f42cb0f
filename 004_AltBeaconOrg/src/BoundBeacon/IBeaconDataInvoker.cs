/*
 * Wraps a Java object that implements the BeaconData interface so managed code can call it, and
 * also holds the callbacks that let Java call a managed implementation of the same interface.
 * Outward calls all go through the static _members field: each member fills a JniArgumentValue
 * array, invokes the Java method by its name-plus-descriptor id string, and wraps the result.
 * Inward calls arrive at the static n_ methods, which find the managed peer for the raw
 * this-pointer, convert the arguments, and call the matching member. Each Get...Handler builds its
 * callback delegate on first request and caches it in a static field. Local string references are
 * deleted, and argument wrappers kept alive, in finally blocks, so cleanup runs even when the Java
 * call throws.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AltBeaconOrg.BoundBeacon {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']"
	[Register ("org/altbeacon/beacon/BeaconData", DoNotGenerateAcw=true)]
	internal partial class IBeaconDataInvoker : global::Java.Lang.Object, global::AltBeaconOrg.BoundBeacon.IBeaconData {
		/// <summary>
		/// Cached delegate for the inward isDirty callback; it stays null until GetIsDirtyHandler
		/// first runs.
		/// </summary>
		static Delegate? cb_isDirty_IsDirty_Z;
#pragma warning disable 0169
		/// <summary>
		/// On first call this wraps n_IsDirty with JNINativeWrapper.CreateDelegate and stores it;
		/// later calls return the same delegate. The _JniMarshal_PP_Z shape takes two pointers (JNI
		/// env and this) and returns a boolean, matching the ()Z descriptor.
		/// </summary>
		static Delegate GetIsDirtyHandler ()
		{
			if (cb_isDirty_IsDirty_Z == null)
				cb_isDirty_IsDirty_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDirty);
			return cb_isDirty_IsDirty_Z;
		}

		/// <summary>
		/// Runs when Java calls isDirty on an object whose implementation is managed; it returns
		/// the managed IsDirty value as the JNI boolean.
		/// </summary>
		static bool n_IsDirty (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the this-reference belongs to the JNI call and the VM
			// releases it when this method returns.
			global::AltBeaconOrg.BoundBeacon.IBeaconData __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IBeaconData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.IsDirty;
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Raw JNI class handle for org/altbeacon/beacon/BeaconData, taken from the shared member
		/// table.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members_org_altbeacon_beacon_BeaconData.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Gives the base Java.Lang.Object the member table for BeaconData, so calls made through
		/// this wrapper resolve against that Java type.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2111:Method with parameters or return value with `DynamicallyAccessedMembersAttribute` is accessed via reflection. Trimmer can't guarantee availability of the requirements of the method.", Justification = "MCW classes are preserved by the runtime.")]
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members_org_altbeacon_beacon_BeaconData;

		/// <summary>
		/// ThresholdClass and ThresholdType both read the same static field, so the Java class and
		/// the managed type reported to the base class always match.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_org_altbeacon_beacon_BeaconData.JniPeerType.PeerReference.Handle; }
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_org_altbeacon_beacon_BeaconData.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle; transfer tells whether this wrapper takes over the
		/// reference or leaves it with the caller.
		/// </summary>
		public IBeaconDataInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public unsafe bool IsDirty {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='isDirty' and count(parameter)=0]"
			get {
				// The id is the Java method name, a dot, and its JNI descriptor: ()Z means no
				// arguments and a boolean result. InvokeAbstract dispatches through the interface
				// to the Java object's real class, and null means no argument array.
				return _members_org_altbeacon_beacon_BeaconData.InstanceMethods.InvokeAbstractBooleanMethod ("isDirty.()Z", this, null);
			}
		}

		/// <summary>
		/// The delegate caches for the latitude getter and setter follow the same lazy create-once
		/// pattern as isDirty.
		/// </summary>
		static Delegate? cb_getLatitude_GetLatitude_Ljava_lang_Double_;
#pragma warning disable 0169
		static Delegate GetGetLatitudeHandler ()
		{
			if (cb_getLatitude_GetLatitude_Ljava_lang_Double_ == null)
				cb_getLatitude_GetLatitude_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLatitude);
			return cb_getLatitude_GetLatitude_Ljava_lang_Double_;
		}

		/// <summary>
		/// Java-side getLatitude on a managed implementation; it reads Latitude and returns a new
		/// local reference that Java then owns.
		/// </summary>
		static IntPtr n_GetLatitude (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.IBeaconData __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IBeaconData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Latitude);
		}
#pragma warning restore 0169

		static Delegate? cb_setLatitude_SetLatitude_Ljava_lang_Double__V;
#pragma warning disable 0169
		static Delegate GetSetLatitude_Ljava_lang_Double_Handler ()
		{
			if (cb_setLatitude_SetLatitude_Ljava_lang_Double__V == null)
				cb_setLatitude_SetLatitude_Ljava_lang_Double__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLatitude_Ljava_lang_Double_);
			return cb_setLatitude_SetLatitude_Ljava_lang_Double__V;
		}

		/// <summary>
		/// Java-side setLatitude: it wraps the incoming Double without taking over its reference
		/// and stores it in the managed Latitude.
		/// </summary>
		static void n_SetLatitude_Ljava_lang_Double_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AltBeaconOrg.BoundBeacon.IBeaconData __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IBeaconData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Double? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Latitude = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Latitude is a boxed java.lang.Double, so it can carry Java null as C# null.
		/// </summary>
		public unsafe global::Java.Lang.Double? Latitude {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2111:Method with parameters or return value with `DynamicallyAccessedMembersAttribute` is accessed via reflection. Trimmer can't guarantee availability of the requirements of the method.", Justification = "Return type preserved by the MCW binding generator.")]
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='getLatitude' and count(parameter)=0]"
			get {
				const string __id = "getLatitude.()Ljava/lang/Double;";
				// The call returns a local reference. GetObject with TransferLocalRef takes
				// ownership of it, so the reference is released along with the wrapper. A Java
				// null comes back as null.
				var __rm = _members_org_altbeacon_beacon_BeaconData.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='setLatitude' and count(parameter)=1 and parameter[1][@type='java.lang.Double']]"
			set {
				// The descriptor (Ljava/lang/Double;)V means one java.lang.Double argument and a
				// void result, which is why there is exactly one argument slot.
				const string __id = "setLatitude.(Ljava/lang/Double;)V";
				try {
					var __a = stackalloc JniArgumentValue [1];
					// A null value is sent as IntPtr.Zero, which Java receives as null; otherwise
					// the Double's existing handle is passed and no new reference is made.
					__a [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members_org_altbeacon_beacon_BeaconData.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __a);
				} finally {
					// Keeps value reachable until the Java call returns, so the collector cannot
					// finalize it and free its handle during the call.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Longitude mirrors Latitude: the same callback caching, the same boxed Double, and the
		/// same null and ownership handling.
		/// </summary>
		static Delegate? cb_getLongitude_GetLongitude_Ljava_lang_Double_;
#pragma warning disable 0169
		static Delegate GetGetLongitudeHandler ()
		{
			if (cb_getLongitude_GetLongitude_Ljava_lang_Double_ == null)
				cb_getLongitude_GetLongitude_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLongitude);
			return cb_getLongitude_GetLongitude_Ljava_lang_Double_;
		}

		static IntPtr n_GetLongitude (IntPtr jnienv, IntPtr native__this)
		{
			global::AltBeaconOrg.BoundBeacon.IBeaconData __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IBeaconData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Longitude);
		}
#pragma warning restore 0169

		static Delegate? cb_setLongitude_SetLongitude_Ljava_lang_Double__V;
#pragma warning disable 0169
		static Delegate GetSetLongitude_Ljava_lang_Double_Handler ()
		{
			if (cb_setLongitude_SetLongitude_Ljava_lang_Double__V == null)
				cb_setLongitude_SetLongitude_Ljava_lang_Double__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLongitude_Ljava_lang_Double_);
			return cb_setLongitude_SetLongitude_Ljava_lang_Double__V;
		}

		static void n_SetLongitude_Ljava_lang_Double_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AltBeaconOrg.BoundBeacon.IBeaconData __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IBeaconData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Double? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Longitude = p0;
		}
#pragma warning restore 0169

		public unsafe global::Java.Lang.Double? Longitude {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2111:Method with parameters or return value with `DynamicallyAccessedMembersAttribute` is accessed via reflection. Trimmer can't guarantee availability of the requirements of the method.", Justification = "Return type preserved by the MCW binding generator.")]
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='getLongitude' and count(parameter)=0]"
			get {
				const string __id = "getLongitude.()Ljava/lang/Double;";
				var __rm = _members_org_altbeacon_beacon_BeaconData.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/interface[@name='BeaconData']/method[@name='setLongitude' and count(parameter)=1 and parameter[1][@type='java.lang.Double']]"
			set {
				const string __id = "setLongitude.(Ljava/lang/Double;)V";
				try {
					var __a = stackalloc JniArgumentValue [1];
					__a [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members_org_altbeacon_beacon_BeaconData.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __a);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the inward get(String) callback, whose descriptor is a string in and
		/// a string out.
		/// </summary>
		static Delegate? cb_get_Get_Ljava_lang_String__Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGet_Ljava_lang_String_Handler ()
		{
			if (cb_get_Get_Ljava_lang_String__Ljava_lang_String_ == null)
				cb_get_Get_Ljava_lang_String__Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Get_Ljava_lang_String_);
			return cb_get_Get_Ljava_lang_String__Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side get: copies the incoming Java string into a managed string, calls Get, and
		/// copies the answer into a new Java string that is returned as a local reference.
		/// </summary>
		static IntPtr n_Get_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AltBeaconOrg.BoundBeacon.IBeaconData __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IBeaconData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Get (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Outward get: the managed key is copied into a new Java string, passed as the only
		/// argument, and the Java result is copied back into a managed string.
		/// </summary>
		public unsafe string? Get (string? p0)
		{
			const string __id = "get.(Ljava/lang/String;)Ljava/lang/String;";
			// NewString creates a local reference that this method owns, so the finally block
			// deletes it whether or not the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				var __a = stackalloc JniArgumentValue [1];
				__a [0] = new JniArgumentValue (native_p0);
				var __rm = _members_org_altbeacon_beacon_BeaconData.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __a);
				// TransferLocalRef lets GetString release the result's local reference once it has
				// copied the text.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate? cb_set_Set_Ljava_lang_String_Ljava_lang_String__V;
#pragma warning disable 0169
		static Delegate GetSet_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_set_Set_Ljava_lang_String_Ljava_lang_String__V == null)
				cb_set_Set_Ljava_lang_String_Ljava_lang_String__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Set_Ljava_lang_String_Ljava_lang_String_);
			return cb_set_Set_Ljava_lang_String_Ljava_lang_String__V;
		}

		/// <summary>
		/// Both Java strings are converted in order, and the first becomes the first argument of
		/// Set, keeping the parameter order of the Java set method.
		/// </summary>
		static void n_Set_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::AltBeaconOrg.BoundBeacon.IBeaconData __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IBeaconData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Set (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Outward set: both managed strings become Java local references in argument order, and
		/// both are deleted in finally.
		/// </summary>
		public unsafe void Set (string? p0, string? p1)
		{
			const string __id = "set.(Ljava/lang/String;Ljava/lang/String;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// There are two slots, ordered as in the descriptor (String, String); for example,
				// Set("a", "b") puts "a" in slot 0 and "b" in slot 1.
				var __a = stackalloc JniArgumentValue [2];
				__a [0] = new JniArgumentValue (native_p0);
				__a [1] = new JniArgumentValue (native_p1);
				_members_org_altbeacon_beacon_BeaconData.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __a);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate cache for the inward sync(BeaconDataNotifier) callback.
		/// </summary>
		static Delegate? cb_sync_Sync_Lorg_altbeacon_beacon_BeaconDataNotifier__V;
#pragma warning disable 0169
		static Delegate GetSync_Lorg_altbeacon_beacon_BeaconDataNotifier_Handler ()
		{
			if (cb_sync_Sync_Lorg_altbeacon_beacon_BeaconDataNotifier__V == null)
				cb_sync_Sync_Lorg_altbeacon_beacon_BeaconDataNotifier__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Sync_Lorg_altbeacon_beacon_BeaconDataNotifier_);
			return cb_sync_Sync_Lorg_altbeacon_beacon_BeaconDataNotifier__V;
		}

		/// <summary>
		/// Java-side sync: wraps the notifier handle as IBeaconDataNotifier without taking over the
		/// reference, then calls the managed Sync with it.
		/// </summary>
		static void n_Sync_Lorg_altbeacon_beacon_BeaconDataNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AltBeaconOrg.BoundBeacon.IBeaconData __this = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IBeaconData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::AltBeaconOrg.BoundBeacon.IBeaconDataNotifier p0 = global::Java.Lang.Object.GetObject<global::AltBeaconOrg.BoundBeacon.IBeaconDataNotifier> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Sync (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Outward sync: passes the notifier's existing handle, or IntPtr.Zero for null, and keeps
		/// the notifier wrapper alive until the Java call has returned.
		/// </summary>
		public unsafe void Sync (global::AltBeaconOrg.BoundBeacon.IBeaconDataNotifier? p0)
		{
			const string __id = "sync.(Lorg/altbeacon/beacon/BeaconDataNotifier;)V";
			try {
				var __a = stackalloc JniArgumentValue [1];
				__a [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members_org_altbeacon_beacon_BeaconData.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __a);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Shared member table for the BeaconData class. It is used by every outward call and by
		/// the class-handle properties, resolves method ids from the id strings and caches them,
		/// and is created once when the type is initialized.
		/// </summary>
		static readonly JniPeerMembers _members_org_altbeacon_beacon_BeaconData =new XAPeerMembers ("org/altbeacon/beacon/BeaconData", typeof (IBeaconDataInvoker));
	}
}
