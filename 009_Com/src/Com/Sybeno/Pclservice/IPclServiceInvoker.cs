/*
 * Lets managed code call a Java object that implements the IPclService interface, and lets Java
 * call a managed IPclService implementation. The constructor first checks the handle against the
 * interface class. It then keeps the object's own runtime class as a global reference; every
 * outgoing call resolves its method ID against that class, and Dispose releases it. Each interface
 * member comes as a set of two paths. The public method marshals arguments into a stack JValue
 * buffer, calls through JNI and copies array arguments back. The static n_ callback, reached
 * through a cached delegate, unwraps the Java arguments, calls the managed implementation and
 * copies arrays back into the Java arrays. Method IDs are looked up on first use and kept per
 * instance, while callback delegates are built on first request and kept per type.
 */
using Android.Runtime;
using Java.Interop;
using System;
namespace Com.Sybeno.Pclservice
{
    [global::Android.Runtime.RegisterAttribute("com/sybeno/pclservice/IPclService", DoNotGenerateAcw=true)]
    internal partial class IPclServiceInvoker : global::Java.Lang.Object, global::Com.Sybeno.Pclservice.IPclService
    {
        /// <summary>
        /// Peer metadata for the Java interface, built once per type and shared by every instance.
        /// java_class_ref, JniPeerMembers and ThresholdType all read from it. It also ties the JNI
        /// type name to IPclServiceInvoker so the runtime can map one to the other.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/IPclService", typeof (IPclServiceInvoker));
        
        /// <summary>
        /// Handle of the interface class itself rather than of any object's class. Validate tests
        /// incoming handles against it, so an object qualifies when its class implements the
        /// interface, whatever that concrete class is.
        /// </summary>
        static IntPtr java_class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands the shared metadata to the Java.Lang.Object base for its own member lookups. The
        /// two attributes only hide the property from debugger views and editor completion.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Reports the wrapped object's concrete class, not the interface class, as the threshold
        /// the base class compares against. It reads class_ref, so it is IntPtr.Zero until the
        /// constructor body sets that field and again after Dispose.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Reports the managed type recorded in the shared metadata, which is the invoker type
        /// passed to XAPeerMembers above.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Global reference to the wrapped object's concrete Java class, owned by this instance:
        /// created in the constructor and deleted in Dispose. Every GetMethodID below resolves
        /// against it, so each method ID belongs to the implementing class. That is why the ID
        /// caches are instance fields rather than static ones.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Converts a raw JNI handle into an IPclService through the runtime's peer lookup, which
        /// may return an existing managed peer. transfer states whether the caller's reference is
        /// handed over or stays with the caller. The new modifier hides the base class's static
        /// GetObject for callers that name this type.
        /// </summary>
        public static new global::Com.Sybeno.Pclservice.IPclService GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (handle, transfer);
        }

        /// <summary>
        /// Called inside the constructor's base-call argument, so a handle whose object does not
        /// implement the interface throws InvalidCastException before the base constructor takes
        /// the handle. The message pairs the object's actual Java class name with the expected
        /// interface name.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.sybeno.pclservice.IPclService"));
            // On success the handle passes through unchanged, which lets Validate sit inline in
            // the base call.
            return handle;
        }

        /// <summary>
        /// Frees the class reference this instance owns, then lets the base class release the
        /// object handle. The class reference goes first, while this instance still holds it.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            // Zeroing the field makes a repeated Dispose skip the delete, because the guard above
            // then sees IntPtr.Zero. It also leaves ThresholdClass at zero from here on.
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// Order matters here. Validate checks the type, the base constructor then stores the
        /// handle under the given ownership, and only after that can the body read Handle to find
        /// the object's class.
        /// </summary>
        public IPclServiceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference that is valid only until the current native
            // frame returns. Promoting it to a global reference keeps the class usable in later
            // calls on any thread. Deleting the local one right away frees its slot in the limited
            // local-reference table.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Type-wide cache for the delegate around n_GetAddonVersion. It stays null until the
        /// handler getter below first runs; after that, every instance shares the one delegate.
        /// </summary>
        static Delegate? cb_getAddonVersion;
#pragma warning disable 0169
        /// <summary>
        /// Creates the delegate on the first request and returns the cached one afterwards. The
        /// _JniMarshal_PP_L cast fixes the native shape: two pointers in (the JNI environment and
        /// the Java this) and one object reference out, which is the string made in
        /// n_GetAddonVersion.
        /// </summary>
        static Delegate GetGetAddonVersionHandler ()
        {
            if (cb_getAddonVersion == null)
                cb_getAddonVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAddonVersion);
            return cb_getAddonVersion;
        }

        /// <summary>
        /// Runs when Java calls getAddonVersion on a managed implementation. It finds the managed
        /// peer for native__this without taking over the reference, reads AddonVersion, and returns
        /// the result to the Java caller as a new Java string local reference.
        /// </summary>
        static IntPtr n_GetAddonVersion (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString (__this.AddonVersion);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for getAddonVersion, looked up on first use; zero marks it as not yet
        /// resolved.
        /// </summary>
        IntPtr id_getAddonVersion;
        /// <summary>
        /// The lookup uses the signature ()Ljava/lang/String; against class_ref. CallObjectMethod
        /// returns a local reference, and TransferLocalRef makes GetString release it after the
        /// conversion. The ! only silences the nullable warning, so a null from Java comes back as
        /// null.
        /// </summary>
        public string AddonVersion {
            get {
                if (id_getAddonVersion == IntPtr.Zero)
                    id_getAddonVersion = JNIEnv.GetMethodID (class_ref, "getAddonVersion", "()Ljava/lang/String;");
                return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAddonVersion), JniHandleOwnership.TransferLocalRef)!;
            }
        }

        /// <summary>
        /// Delegate cache for n_IsDebugLogEnabled, shared by all instances and filled on the first
        /// request.
        /// </summary>
        static Delegate? cb_isDebugLogEnabled;
#pragma warning disable 0169
        /// <summary>
        /// The _JniMarshal_PP_Z shape takes the environment and this pointers and returns a JNI
        /// boolean, matching the ()Z signature used for the outgoing call.
        /// </summary>
        static Delegate GetIsDebugLogEnabledHandler ()
        {
            if (cb_isDebugLogEnabled == null)
                cb_isDebugLogEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDebugLogEnabled);
            return cb_isDebugLogEnabled;
        }

        /// <summary>
        /// Java-to-managed path for isDebugLogEnabled. It looks up the peer without owning its
        /// reference and returns the managed property value directly, because a bool needs no
        /// conversion object or local reference.
        /// </summary>
        static bool n_IsDebugLogEnabled (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsDebugLogEnabled;
        }
#pragma warning restore 0169

        IntPtr id_isDebugLogEnabled;
        public bool IsDebugLogEnabled {
            get {
                if (id_isDebugLogEnabled == IntPtr.Zero)
                    id_isDebugLogEnabled = JNIEnv.GetMethodID (class_ref, "isDebugLogEnabled", "()Z");
                // Calls isDebugLogEnabled with no arguments. Unlike the array members, it needs no
                // JValue buffer or cleanup, so the result comes straight from CallBooleanMethod.
                return JNIEnv.CallBooleanMethod (Handle, id_isDebugLogEnabled);
            }
        }

        static Delegate? cb_isSslCertificateKo;
#pragma warning disable 0169
        /// <summary>
        /// Same PP_Z delegate shape as the debug-log flag; the cache field above keeps one delegate
        /// per type.
        /// </summary>
        static Delegate GetIsSslCertificateKoHandler ()
        {
            if (cb_isSslCertificateKo == null)
                cb_isSslCertificateKo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSslCertificateKo);
            return cb_isSslCertificateKo;
        }

        /// <summary>
        /// Returns the managed implementation's IsSslCertificateKo to Java unchanged. No arguments
        /// arrive besides the environment and this pointers.
        /// </summary>
        static bool n_IsSslCertificateKo (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsSslCertificateKo;
        }
#pragma warning restore 0169

        IntPtr id_isSslCertificateKo;
        public bool IsSslCertificateKo {
            get {
                // Resolves isSslCertificateKo with signature ()Z on the first read and keeps the
                // ID in the instance field above, so later reads go straight to CallBooleanMethod.
                if (id_isSslCertificateKo == IntPtr.Zero)
                    id_isSslCertificateKo = JNIEnv.GetMethodID (class_ref, "isSslCertificateKo", "()Z");
                return JNIEnv.CallBooleanMethod (Handle, id_isSslCertificateKo);
            }
        }

        static Delegate? cb_addDynamicBridge_II;
#pragma warning disable 0169
        /// <summary>
        /// The _JniMarshal_PPII_I shape matches (II)I: after the environment and this pointers come
        /// two ints, and an int is returned.
        /// </summary>
        static Delegate GetAddDynamicBridge_IIHandler ()
        {
            if (cb_addDynamicBridge_II == null)
                cb_addDynamicBridge_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n_AddDynamicBridge_II);
            return cb_addDynamicBridge_II;
        }

        /// <summary>
        /// Java ints arrive as C# ints, so both values go straight to the managed AddDynamicBridge
        /// and its int result goes straight back. Nothing needs copying back or releasing.
        /// </summary>
        static int n_AddDynamicBridge_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.AddDynamicBridge (p0, p1);
        }
#pragma warning restore 0169

        IntPtr id_addDynamicBridge_II;
        /// <summary>
        /// Calls addDynamicBridge with signature (II)I. The two-slot JValue buffer lives on the
        /// stack for this call only. Slot 0 must hold p0 and slot 1 p1, because JNI reads the slots
        /// in signature order. For example, AddDynamicBridge(3, 7) sends 3 then 7 and returns the
        /// Java int unchanged.
        /// </summary>
        public unsafe int AddDynamicBridge (int p0, int p1)
        {
            if (id_addDynamicBridge_II == IntPtr.Zero)
                id_addDynamicBridge_II = JNIEnv.GetMethodID (class_ref, "addDynamicBridge", "(II)I");
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            var __rm = JNIEnv.CallIntMethod (Handle, id_addDynamicBridge_II, __args);
            return __rm;
        }

        static Delegate? cb_addDynamicBridgeLocal_II;
#pragma warning disable 0169
        /// <summary>
        /// Builds the PPII_I delegate for n_AddDynamicBridgeLocal once. It has the same marshal
        /// shape as AddDynamicBridge but its own cache field.
        /// </summary>
        static Delegate GetAddDynamicBridgeLocal_IIHandler ()
        {
            if (cb_addDynamicBridgeLocal_II == null)
                cb_addDynamicBridgeLocal_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n_AddDynamicBridgeLocal_II);
            return cb_addDynamicBridgeLocal_II;
        }

        /// <summary>
        /// Forwards both ints to the managed AddDynamicBridgeLocal and returns its result. No
        /// references are created, so nothing needs releasing.
        /// </summary>
        static int n_AddDynamicBridgeLocal_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.AddDynamicBridgeLocal (p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// A separate method ID from addDynamicBridge even though both use the signature (II)I,
        /// because the two Java methods differ by name.
        /// </summary>
        IntPtr id_addDynamicBridgeLocal_II;
        public unsafe int AddDynamicBridgeLocal (int p0, int p1)
        {
            if (id_addDynamicBridgeLocal_II == IntPtr.Zero)
                id_addDynamicBridgeLocal_II = JNIEnv.GetMethodID (class_ref, "addDynamicBridgeLocal", "(II)I");
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            // The JNI call returns only when the Java method does; its int result is passed back
            // unchanged.
            var __rm = JNIEnv.CallIntMethod (Handle, id_addDynamicBridgeLocal_II, __args);
            return __rm;
        }

        static Delegate? cb_bcrDisableSymbologies_arrayIIarrayB;
#pragma warning disable 0169
        /// <summary>
        /// The PPLIL_Z shape follows ([II[B)Z: an object reference for the int array, an int, and
        /// an object reference for the byte array, returning a boolean.
        /// </summary>
        static Delegate GetBcrDisableSymbologies_arrayIIarrayBHandler ()
        {
            if (cb_bcrDisableSymbologies_arrayIIarrayB == null)
                cb_bcrDisableSymbologies_arrayIIarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_Z) n_BcrDisableSymbologies_arrayIIarrayB);
            return cb_bcrDisableSymbologies_arrayIIarrayB;
        }

        /// <summary>
        /// Java-to-managed path. Both Java arrays are copied into new managed arrays, and the
        /// managed method may change them. The changes are then written back into the same Java
        /// arrays, so the Java caller sees them.
        /// </summary>
        static bool n_BcrDisableSymbologies_arrayIIarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // DoNotTransfer leaves the Java array reference with the caller. GetArray only copies
            // the contents, so edits to p0 do not reach Java until the copy-back below.
            int[]? p0 = (int[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (int));
            byte[]? p2 = (byte[]?) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.BcrDisableSymbologies (p0, p1, p2);
            // The copy-back is skipped for an array that came through as null; each array has its
            // own check.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            if (p2 != null)
                JNIEnv.CopyArray (p2, native_p2);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_bcrDisableSymbologies_arrayIIarrayB;
        /// <summary>
        /// Calls bcrDisableSymbologies with signature ([II[B)Z. Each array is first copied into a
        /// new Java array, sent as an object reference, and copied back after the call, so whatever
        /// Java writes into it appears in p0 or p2. For example, with p0 = new int[4] and Java
        /// setting element 0 to 5, p0[0] is 5 on return. The lengths never change.
        /// </summary>
        public unsafe bool BcrDisableSymbologies (int[]? p0, int p1, byte[]? p2)
        {
            if (id_bcrDisableSymbologies_arrayIIarrayB == IntPtr.Zero)
                id_bcrDisableSymbologies_arrayIIarrayB = JNIEnv.GetMethodID (class_ref, "bcrDisableSymbologies", "([II[B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            IntPtr native_p2 = JNIEnv.NewArray (p2);
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (native_p2);
            // If the Java method throws, the exception leaves here and the copy-back steps below
            // do not run, so p0 and p2 keep their pre-call contents.
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_bcrDisableSymbologies_arrayIIarrayB, __args);
            // The copy-back and the release of the Java array's local reference both depend on the
            // managed array being non-null. The local reference is deleted only after its contents
            // have been read back.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            if (p2 != null) {
                JNIEnv.CopyArray (native_p2, p2);
                JNIEnv.DeleteLocalRef (native_p2);
            }
            return __rm;
        }

        static Delegate? cb_bcrEnableSymbologies_arrayIIarrayB;
#pragma warning disable 0169
        /// <summary>
        /// Caches the PPLIL_Z delegate for n_BcrEnableSymbologies. Its shape matches the one for
        /// bcrDisableSymbologies because the two signatures are the same.
        /// </summary>
        static Delegate GetBcrEnableSymbologies_arrayIIarrayBHandler ()
        {
            if (cb_bcrEnableSymbologies_arrayIIarrayB == null)
                cb_bcrEnableSymbologies_arrayIIarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_Z) n_BcrEnableSymbologies_arrayIIarrayB);
            return cb_bcrEnableSymbologies_arrayIIarrayB;
        }

        /// <summary>
        /// Copies the Java int array and byte array into managed arrays and passes them, with the
        /// int p1, to the managed BcrEnableSymbologies. Both arrays are written back before its
        /// result is returned, so output written by the implementation reaches Java.
        /// </summary>
        static bool n_BcrEnableSymbologies_arrayIIarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int[]? p0 = (int[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (int));
            byte[]? p2 = (byte[]?) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.BcrEnableSymbologies (p0, p1, p2);
            // The copy-back runs after the managed call, so it carries whatever the implementation
            // left in p0, whether or not anything changed.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            if (p2 != null)
                JNIEnv.CopyArray (p2, native_p2);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_bcrEnableSymbologies_arrayIIarrayB;
        /// <summary>
        /// Round-trips two arrays through bcrEnableSymbologies ([II[B)Z. The three JValue slots
        /// hold the int array reference, the int and the byte array reference, in that order. After
        /// the call, each non-null array is refreshed from its Java copy.
        /// </summary>
        public unsafe bool BcrEnableSymbologies (int[]? p0, int p1, byte[]? p2)
        {
            if (id_bcrEnableSymbologies_arrayIIarrayB == IntPtr.Zero)
                id_bcrEnableSymbologies_arrayIIarrayB = JNIEnv.GetMethodID (class_ref, "bcrEnableSymbologies", "([II[B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            IntPtr native_p2 = JNIEnv.NewArray (p2);
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (native_p2);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_bcrEnableSymbologies_arrayIIarrayB, __args);
            // Reading back before deleting matters: once the local reference is gone, the Java
            // array can no longer be reached from here.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            if (p2 != null) {
                JNIEnv.CopyArray (native_p2, p2);
                JNIEnv.DeleteLocalRef (native_p2);
            }
            return __rm;
        }

        static Delegate? cb_bcrEnableTrigger_IarrayB;
#pragma warning disable 0169
        /// <summary>
        /// The PPIL_Z shape matches (I[B)Z: the environment and this pointers, an int, then a byte
        /// array reference, returning a boolean.
        /// </summary>
        static Delegate GetBcrEnableTrigger_IarrayBHandler ()
        {
            if (cb_bcrEnableTrigger_IarrayB == null)
                cb_bcrEnableTrigger_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_BcrEnableTrigger_IarrayB);
            return cb_bcrEnableTrigger_IarrayB;
        }

        /// <summary>
        /// Only p1 needs marshaling. The int passes straight through, while the byte array is
        /// copied in, handed to the managed BcrEnableTrigger, and copied back into the Java array
        /// afterwards.
        /// </summary>
        static bool n_BcrEnableTrigger_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.BcrEnableTrigger (p0, p1);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_bcrEnableTrigger_IarrayB;
        /// <summary>
        /// Calls bcrEnableTrigger with the int in slot 0 and the new Java byte array in slot 1. For
        /// example, BcrEnableTrigger(1, new byte[16]) sends 1 and a 16-byte Java array; on return,
        /// the 16 managed bytes hold whatever Java left there.
        /// </summary>
        public unsafe bool BcrEnableTrigger (int p0, byte[]? p1)
        {
            if (id_bcrEnableTrigger_IarrayB == IntPtr.Zero)
                id_bcrEnableTrigger_IarrayB = JNIEnv.GetMethodID (class_ref, "bcrEnableTrigger", "(I[B)Z");
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_bcrEnableTrigger_IarrayB, __args);
            // With p1 null there is nothing to read back, so neither the copy nor the delete runs.
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_bcrGetFirmwareVersion_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z: one object reference after the environment and this pointers (here the byte
        /// array), with a boolean result.
        /// </summary>
        static Delegate GetBcrGetFirmwareVersion_arrayBHandler ()
        {
            if (cb_bcrGetFirmwareVersion_arrayB == null)
                cb_bcrGetFirmwareVersion_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_BcrGetFirmwareVersion_arrayB);
            return cb_bcrGetFirmwareVersion_arrayB;
        }

        /// <summary>
        /// Copies the Java byte array in, calls the managed BcrGetFirmwareVersion, and copies the
        /// array back, so bytes the implementation stores in it reach the Java caller's array.
        /// </summary>
        static bool n_BcrGetFirmwareVersion_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.BcrGetFirmwareVersion (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_bcrGetFirmwareVersion_arrayB;
        /// <summary>
        /// Calls bcrGetFirmwareVersion ([B)Z with a Java copy of p0. Output arrives only through
        /// the copy-back, so p0's length is fixed before the call. A 0-length array carries nothing
        /// back, and a 32-byte array carries back exactly 32 bytes.
        /// </summary>
        public unsafe bool BcrGetFirmwareVersion (byte[]? p0)
        {
            if (id_bcrGetFirmwareVersion_arrayB == IntPtr.Zero)
                id_bcrGetFirmwareVersion_arrayB = JNIEnv.GetMethodID (class_ref, "bcrGetFirmwareVersion", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_bcrGetFirmwareVersion_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_bcrGetSettingsVersion_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// Delegate for n_BcrGetSettingsVersion, created on the first request with the same
        /// one-array PPL_Z shape.
        /// </summary>
        static Delegate GetBcrGetSettingsVersion_arrayBHandler ()
        {
            if (cb_bcrGetSettingsVersion_arrayB == null)
                cb_bcrGetSettingsVersion_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_BcrGetSettingsVersion_arrayB);
            return cb_bcrGetSettingsVersion_arrayB;
        }

        /// <summary>
        /// Hands a managed copy of the Java byte array to BcrGetSettingsVersion. After the call it
        /// writes the array back to Java, but only when the array came through non-null.
        /// </summary>
        static bool n_BcrGetSettingsVersion_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.BcrGetSettingsVersion (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_bcrGetSettingsVersion_arrayB;
        /// <summary>
        /// Same single-array round trip as the firmware call, against bcrGetSettingsVersion. A new
        /// Java array is filled from p0 and sent in the one JValue slot, then read back into p0
        /// once the boolean result returns.
        /// </summary>
        public unsafe bool BcrGetSettingsVersion (byte[]? p0)
        {
            if (id_bcrGetSettingsVersion_arrayB == IntPtr.Zero)
                id_bcrGetSettingsVersion_arrayB = JNIEnv.GetMethodID (class_ref, "bcrGetSettingsVersion", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_bcrGetSettingsVersion_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_bcrSetBeep_IIarrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPIIL_Z matches (II[B)Z: two ints come before the byte array reference.
        /// </summary>
        static Delegate GetBcrSetBeep_IIarrayBHandler ()
        {
            if (cb_bcrSetBeep_IIarrayB == null)
                cb_bcrSetBeep_IIarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIL_Z) n_BcrSetBeep_IIarrayB);
            return cb_bcrSetBeep_IIarrayB;
        }

        /// <summary>
        /// The two ints reach the managed BcrSetBeep unchanged. Only p2 is copied in and, after the
        /// call, back into the Java array.
        /// </summary>
        static bool n_BcrSetBeep_IIarrayB (IntPtr jnienv, IntPtr native__this, int p0, int p1, IntPtr native_p2)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p2 = (byte[]?) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.BcrSetBeep (p0, p1, p2);
            if (p2 != null)
                JNIEnv.CopyArray (p2, native_p2);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_bcrSetBeep_IIarrayB;
        /// <summary>
        /// Calls bcrSetBeep with three JValue slots in signature order: p0, p1, then the Java copy
        /// of p2. For example, BcrSetBeep(2, 100, buf) places 2, 100 and the array reference in
        /// slots 0 to 2, and buf is refreshed from Java afterwards.
        /// </summary>
        public unsafe bool BcrSetBeep (int p0, int p1, byte[]? p2)
        {
            if (id_bcrSetBeep_IIarrayB == IntPtr.Zero)
                id_bcrSetBeep_IIarrayB = JNIEnv.GetMethodID (class_ref, "bcrSetBeep", "(II[B)Z");
            IntPtr native_p2 = JNIEnv.NewArray (p2);
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (native_p2);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_bcrSetBeep_IIarrayB, __args);
            // Only the array leaves a local reference behind; the ints need no release.
            if (p2 != null) {
                JNIEnv.CopyArray (native_p2, p2);
                JNIEnv.DeleteLocalRef (native_p2);
            }
            return __rm;
        }

        static Delegate? cb_bcrSetGoodScanBeep_IarrayB;
#pragma warning disable 0169
        /// <summary>
        /// Reuses the PPIL_Z shape of the other int-plus-byte-array members, with one delegate per
        /// type created on demand.
        /// </summary>
        static Delegate GetBcrSetGoodScanBeep_IarrayBHandler ()
        {
            if (cb_bcrSetGoodScanBeep_IarrayB == null)
                cb_bcrSetGoodScanBeep_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_BcrSetGoodScanBeep_IarrayB);
            return cb_bcrSetGoodScanBeep_IarrayB;
        }

        /// <summary>
        /// Passes p0 through and copies the Java byte array in and back out around the managed
        /// BcrSetGoodScanBeep, then returns its boolean.
        /// </summary>
        static bool n_BcrSetGoodScanBeep_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.BcrSetGoodScanBeep (p0, p1);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_bcrSetGoodScanBeep_IarrayB;
        /// <summary>
        /// Sends the int in slot 0 and the Java byte array in slot 1, calling bcrSetGoodScanBeep
        /// (I[B)Z. The managed p1 is overwritten with the Java array's contents after the call.
        /// </summary>
        public unsafe bool BcrSetGoodScanBeep (int p0, byte[]? p1)
        {
            if (id_bcrSetGoodScanBeep_IarrayB == IntPtr.Zero)
                id_bcrSetGoodScanBeep_IarrayB = JNIEnv.GetMethodID (class_ref, "bcrSetGoodScanBeep", "(I[B)Z");
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_bcrSetGoodScanBeep_IarrayB, __args);
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_bcrSetImagerMode_IarrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPIL_Z delegate for n_BcrSetImagerMode, built on the first request.
        /// </summary>
        static Delegate GetBcrSetImagerMode_IarrayBHandler ()
        {
            if (cb_bcrSetImagerMode_IarrayB == null)
                cb_bcrSetImagerMode_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_BcrSetImagerMode_IarrayB);
            return cb_bcrSetImagerMode_IarrayB;
        }

        /// <summary>
        /// Same int-plus-array callback pattern. The managed BcrSetImagerMode sees a copy of the
        /// Java array, and its edits are written back into the Java array before the boolean is
        /// returned.
        /// </summary>
        static bool n_BcrSetImagerMode_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.BcrSetImagerMode (p0, p1);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_bcrSetImagerMode_IarrayB;
        /// <summary>
        /// Calls bcrSetImagerMode with the int and a new Java copy of p1. The method ID is resolved
        /// once per instance against the object's own class.
        /// </summary>
        public unsafe bool BcrSetImagerMode (int p0, byte[]? p1)
        {
            if (id_bcrSetImagerMode_IarrayB == IntPtr.Zero)
                id_bcrSetImagerMode_IarrayB = JNIEnv.GetMethodID (class_ref, "bcrSetImagerMode", "(I[B)Z");
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_bcrSetImagerMode_IarrayB, __args);
            // The Java copy is released right after it is read back, so repeated calls do not pile
            // up local references.
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_bcrSetLightingMode_IarrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPIL_Z delegate for n_BcrSetLightingMode, cached after the first request.
        /// </summary>
        static Delegate GetBcrSetLightingMode_IarrayBHandler ()
        {
            if (cb_bcrSetLightingMode_IarrayB == null)
                cb_bcrSetLightingMode_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_BcrSetLightingMode_IarrayB);
            return cb_bcrSetLightingMode_IarrayB;
        }

        /// <summary>
        /// Copies the Java array into managed memory for BcrSetLightingMode, then copies it back
        /// afterwards; the int arrives as a plain C# int.
        /// </summary>
        static bool n_BcrSetLightingMode_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.BcrSetLightingMode (p0, p1);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_bcrSetLightingMode_IarrayB;
        /// <summary>
        /// Forwards to bcrSetLightingMode (I[B)Z. p1 makes the round trip through a temporary Java
        /// array, while p0 is sent by value.
        /// </summary>
        public unsafe bool BcrSetLightingMode (int p0, byte[]? p1)
        {
            if (id_bcrSetLightingMode_IarrayB == IntPtr.Zero)
                id_bcrSetLightingMode_IarrayB = JNIEnv.GetMethodID (class_ref, "bcrSetLightingMode", "(I[B)Z");
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_bcrSetLightingMode_IarrayB, __args);
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_bcrSetNonVolatileMode_IarrayB;
#pragma warning disable 0169
        /// <summary>
        /// Lazily built PPIL_Z delegate for n_BcrSetNonVolatileMode, kept in the type-wide field
        /// above.
        /// </summary>
        static Delegate GetBcrSetNonVolatileMode_IarrayBHandler ()
        {
            if (cb_bcrSetNonVolatileMode_IarrayB == null)
                cb_bcrSetNonVolatileMode_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_BcrSetNonVolatileMode_IarrayB);
            return cb_bcrSetNonVolatileMode_IarrayB;
        }

        /// <summary>
        /// Managed side of bcrSetNonVolatileMode. The int goes through as is, and the byte array is
        /// copied in for BcrSetNonVolatileMode and back into the Java array after it returns.
        /// </summary>
        static bool n_BcrSetNonVolatileMode_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.BcrSetNonVolatileMode (p0, p1);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_bcrSetNonVolatileMode_IarrayB;
        /// <summary>
        /// Calls bcrSetNonVolatileMode with p0 by value and a Java copy of p1. Whatever Java leaves
        /// in that copy replaces p1's contents on return, as long as p1 is non-null.
        /// </summary>
        public unsafe bool BcrSetNonVolatileMode (int p0, byte[]? p1)
        {
            if (id_bcrSetNonVolatileMode_IarrayB == IntPtr.Zero)
                id_bcrSetNonVolatileMode_IarrayB = JNIEnv.GetMethodID (class_ref, "bcrSetNonVolatileMode", "(I[B)Z");
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_bcrSetNonVolatileMode_IarrayB, __args);
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_bcrSetReaderMode_IarrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPIL_Z delegate for n_BcrSetReaderMode, created once and reused by every instance.
        /// </summary>
        static Delegate GetBcrSetReaderMode_IarrayBHandler ()
        {
            if (cb_bcrSetReaderMode_IarrayB == null)
                cb_bcrSetReaderMode_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_BcrSetReaderMode_IarrayB);
            return cb_bcrSetReaderMode_IarrayB;
        }

        /// <summary>
        /// Copies the Java byte array into a managed one for BcrSetReaderMode and writes it back
        /// after the call, so both sides end with the same bytes.
        /// </summary>
        static bool n_BcrSetReaderMode_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.BcrSetReaderMode (p0, p1);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_bcrSetReaderMode_IarrayB;
        /// <summary>
        /// Calls bcrSetReaderMode (I[B)Z. The int is in slot 0 and the temporary Java array in slot
        /// 1; the array is read back into p1 and released afterwards.
        /// </summary>
        public unsafe bool BcrSetReaderMode (int p0, byte[]? p1)
        {
            if (id_bcrSetReaderMode_IarrayB == IntPtr.Zero)
                id_bcrSetReaderMode_IarrayB = JNIEnv.GetMethodID (class_ref, "bcrSetReaderMode", "(I[B)Z");
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_bcrSetReaderMode_IarrayB, __args);
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_bcrSetSettingsVersion_arrayBarrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPLL_Z: two object references after the environment and this pointers (here two byte
        /// arrays), returning a boolean.
        /// </summary>
        static Delegate GetBcrSetSettingsVersion_arrayBarrayBHandler ()
        {
            if (cb_bcrSetSettingsVersion_arrayBarrayB == null)
                cb_bcrSetSettingsVersion_arrayBarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_BcrSetSettingsVersion_arrayBarrayB);
            return cb_bcrSetSettingsVersion_arrayBarrayB;
        }

        /// <summary>
        /// Both Java arrays are copied in, passed to BcrSetSettingsVersion, and each written back
        /// on its own, so a null in one does not stop the copy-back of the other.
        /// </summary>
        static bool n_BcrSetSettingsVersion_arrayBarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.BcrSetSettingsVersion (p0, p1);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_bcrSetSettingsVersion_arrayBarrayB;
        /// <summary>
        /// Two arrays make the round trip through bcrSetSettingsVersion ([B[B)Z. Each is created,
        /// sent, read back and released independently, and the JValue slots keep p0 before p1.
        /// </summary>
        public unsafe bool BcrSetSettingsVersion (byte[]? p0, byte[]? p1)
        {
            if (id_bcrSetSettingsVersion_arrayBarrayB == IntPtr.Zero)
                id_bcrSetSettingsVersion_arrayBarrayB = JNIEnv.GetMethodID (class_ref, "bcrSetSettingsVersion", "([B[B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_bcrSetSettingsVersion_arrayBarrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_bcrSoftReset_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_BcrSoftReset, built on first use.
        /// </summary>
        static Delegate GetBcrSoftReset_arrayBHandler ()
        {
            if (cb_bcrSoftReset_arrayB == null)
                cb_bcrSoftReset_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_BcrSoftReset_arrayB);
            return cb_bcrSoftReset_arrayB;
        }

        /// <summary>
        /// Gives the managed BcrSoftReset a copy of the Java byte array and writes the copy back
        /// afterwards, returning the boolean result to Java.
        /// </summary>
        static bool n_BcrSoftReset_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.BcrSoftReset (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_bcrSoftReset_arrayB;
        /// <summary>
        /// Calls bcrSoftReset ([B)Z. The single argument is a new Java array filled from p0, and p0
        /// is refreshed from it after the call.
        /// </summary>
        public unsafe bool BcrSoftReset (byte[]? p0)
        {
            if (id_bcrSoftReset_arrayB == IntPtr.Zero)
                id_bcrSoftReset_arrayB = JNIEnv.GetMethodID (class_ref, "bcrSoftReset", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_bcrSoftReset_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_bcrStartScan_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_BcrStartScan, stored once per type.
        /// </summary>
        static Delegate GetBcrStartScan_arrayBHandler ()
        {
            if (cb_bcrStartScan_arrayB == null)
                cb_bcrStartScan_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_BcrStartScan_arrayB);
            return cb_bcrStartScan_arrayB;
        }

        /// <summary>
        /// Managed entry for bcrStartScan. The byte array is copied in for BcrStartScan and written
        /// back to the Java array before the result is returned.
        /// </summary>
        static bool n_BcrStartScan_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.BcrStartScan (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_bcrStartScan_arrayB;
        /// <summary>
        /// Calls bcrStartScan with a Java copy of p0 in the one JValue slot. Bytes Java writes into
        /// that copy reach p0 through the copy-back, and the copy is then released.
        /// </summary>
        public unsafe bool BcrStartScan (byte[]? p0)
        {
            if (id_bcrStartScan_arrayB == IntPtr.Zero)
                id_bcrStartScan_arrayB = JNIEnv.GetMethodID (class_ref, "bcrStartScan", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_bcrStartScan_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_bcrStopScan_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_BcrStopScan, built lazily like the others.
        /// </summary>
        static Delegate GetBcrStopScan_arrayBHandler ()
        {
            if (cb_bcrStopScan_arrayB == null)
                cb_bcrStopScan_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_BcrStopScan_arrayB);
            return cb_bcrStopScan_arrayB;
        }

        /// <summary>
        /// Copies the Java byte array into managed memory, runs BcrStopScan, and copies the
        /// possibly changed bytes back into the Java array.
        /// </summary>
        static bool n_BcrStopScan_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.BcrStopScan (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_bcrStopScan_arrayB;
        /// <summary>
        /// Calls bcrStopScan ([B)Z. p0 goes out as a new Java array and comes back with the Java
        /// array's contents; with p0 null, no copy-back or delete takes place.
        /// </summary>
        public unsafe bool BcrStopScan (byte[]? p0)
        {
            if (id_bcrStopScan_arrayB == IntPtr.Zero)
                id_bcrStopScan_arrayB = JNIEnv.GetMethodID (class_ref, "bcrStopScan", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_bcrStopScan_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_bcrSymbologyToText_I;
#pragma warning disable 0169
        /// <summary>
        /// PPI_L: an int in after the environment and this pointers, and an object reference out
        /// (here the Java string built in n_BcrSymbologyToText).
        /// </summary>
        static Delegate GetBcrSymbologyToText_IHandler ()
        {
            if (cb_bcrSymbologyToText_I == null)
                cb_bcrSymbologyToText_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_BcrSymbologyToText_I);
            return cb_bcrSymbologyToText_I;
        }

        /// <summary>
        /// Calls the managed BcrSymbologyToText with the int and converts its string into a new
        /// Java string local reference, which becomes the Java method's return value.
        /// </summary>
        static IntPtr n_BcrSymbologyToText_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString (__this.BcrSymbologyToText (p0));
        }
#pragma warning restore 0169

        IntPtr id_bcrSymbologyToText_I;
        /// <summary>
        /// Calls bcrSymbologyToText with the int in one JValue slot. The returned local string
        /// reference is converted and released by GetString through TransferLocalRef. For example,
        /// BcrSymbologyToText(3) returns the Java method's string for argument 3 as a C# string.
        /// </summary>
        public unsafe string BcrSymbologyToText (int p0)
        {
            if (id_bcrSymbologyToText_I == IntPtr.Zero)
                id_bcrSymbologyToText_I = JNIEnv.GetMethodID (class_ref, "bcrSymbologyToText", "(I)Ljava/lang/String;");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_bcrSymbologyToText_I, __args), JniHandleOwnership.TransferLocalRef)!;
        }

        static Delegate? cb_closeBarcode_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_CloseBarcode, cached per type.
        /// </summary>
        static Delegate GetCloseBarcode_arrayBHandler ()
        {
            if (cb_closeBarcode_arrayB == null)
                cb_closeBarcode_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_CloseBarcode_arrayB);
            return cb_closeBarcode_arrayB;
        }

        /// <summary>
        /// Wraps the Java byte array for the managed CloseBarcode and writes it back into the Java
        /// array after the call.
        /// </summary>
        static bool n_CloseBarcode_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.CloseBarcode (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_closeBarcode_arrayB;
        /// <summary>
        /// Calls closeBarcode ([B)Z. The Java copy of p0 is read back into p0 and then released,
        /// but only when p0 is non-null.
        /// </summary>
        public unsafe bool CloseBarcode (byte[]? p0)
        {
            if (id_closeBarcode_arrayB == IntPtr.Zero)
                id_closeBarcode_arrayB = JNIEnv.GetMethodID (class_ref, "closeBarcode", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_closeBarcode_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_closePrinter_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_ClosePrinter, created on the first request.
        /// </summary>
        static Delegate GetClosePrinter_arrayBHandler ()
        {
            if (cb_closePrinter_arrayB == null)
                cb_closePrinter_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ClosePrinter_arrayB);
            return cb_closePrinter_arrayB;
        }

        /// <summary>
        /// Managed side of closePrinter. The Java byte array is copied in for ClosePrinter and its
        /// contents are copied back before the boolean returns.
        /// </summary>
        static bool n_ClosePrinter_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.ClosePrinter (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_closePrinter_arrayB;
        /// <summary>
        /// Calls closePrinter with a temporary Java copy of p0. On return p0 holds the Java array's
        /// final contents, and the temporary reference is deleted.
        /// </summary>
        public unsafe bool ClosePrinter (byte[]? p0)
        {
            if (id_closePrinter_arrayB == IntPtr.Zero)
                id_closePrinter_arrayB = JNIEnv.GetMethodID (class_ref, "closePrinter", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_closePrinter_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_connectPcl;
#pragma warning disable 0169
        /// <summary>
        /// PP_Z delegate for n_ConnectPcl: no arguments beyond the environment and this pointers,
        /// and a boolean result.
        /// </summary>
        static Delegate GetConnectPclHandler ()
        {
            if (cb_connectPcl == null)
                cb_connectPcl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_ConnectPcl);
            return cb_connectPcl;
        }

        /// <summary>
        /// Returns the managed ConnectPcl result to Java. With no arguments, nothing is marshaled
        /// or copied back.
        /// </summary>
        static bool n_ConnectPcl (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.ConnectPcl ();
        }
#pragma warning restore 0169

        IntPtr id_connectPcl;
        /// <summary>
        /// Calls connectPcl ()Z directly. No argument buffer is built, so the only setup is the
        /// method ID lookup on the first call.
        /// </summary>
        public bool ConnectPcl ()
        {
            if (id_connectPcl == IntPtr.Zero)
                id_connectPcl = JNIEnv.GetMethodID (class_ref, "connectPcl", "()Z");
            return JNIEnv.CallBooleanMethod (Handle, id_connectPcl);
        }

        static Delegate? cb_disconnectPcl;
#pragma warning disable 0169
        /// <summary>
        /// PP_Z delegate for n_DisconnectPcl, built once per type.
        /// </summary>
        static Delegate GetDisconnectPclHandler ()
        {
            if (cb_disconnectPcl == null)
                cb_disconnectPcl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_DisconnectPcl);
            return cb_disconnectPcl;
        }

        /// <summary>
        /// Calls the managed DisconnectPcl and returns its boolean unchanged.
        /// </summary>
        static bool n_DisconnectPcl (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.DisconnectPcl ();
        }
#pragma warning restore 0169

        IntPtr id_disconnectPcl;
        /// <summary>
        /// Calls disconnectPcl ()Z. The per-instance ID cache means only the first call does a
        /// lookup.
        /// </summary>
        public bool DisconnectPcl ()
        {
            if (id_disconnectPcl == IntPtr.Zero)
                id_disconnectPcl = JNIEnv.GetMethodID (class_ref, "disconnectPcl", "()Z");
            return JNIEnv.CallBooleanMethod (Handle, id_disconnectPcl);
        }

        static Delegate? cb_doTmsCancel_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_DoTmsCancel, created lazily.
        /// </summary>
        static Delegate GetDoTmsCancel_arrayBHandler ()
        {
            if (cb_doTmsCancel_arrayB == null)
                cb_doTmsCancel_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_DoTmsCancel_arrayB);
            return cb_doTmsCancel_arrayB;
        }

        /// <summary>
        /// Copies the Java byte array in for DoTmsCancel and back out afterwards, so the Java
        /// caller sees any bytes the implementation wrote.
        /// </summary>
        static bool n_DoTmsCancel_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.DoTmsCancel (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_doTmsCancel_arrayB;
        /// <summary>
        /// Calls doTmsCancel ([B)Z with a Java copy of p0, then copies it back into p0 and releases
        /// it.
        /// </summary>
        public unsafe bool DoTmsCancel (byte[]? p0)
        {
            if (id_doTmsCancel_arrayB == IntPtr.Zero)
                id_doTmsCancel_arrayB = JNIEnv.GetMethodID (class_ref, "doTmsCancel", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_doTmsCancel_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_doTmsInstall_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_DoTmsInstall, kept in the type-wide cache.
        /// </summary>
        static Delegate GetDoTmsInstall_arrayBHandler ()
        {
            if (cb_doTmsInstall_arrayB == null)
                cb_doTmsInstall_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_DoTmsInstall_arrayB);
            return cb_doTmsInstall_arrayB;
        }

        /// <summary>
        /// Managed side of doTmsInstall. The byte array is copied in, passed to DoTmsInstall, and
        /// copied back to Java.
        /// </summary>
        static bool n_DoTmsInstall_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.DoTmsInstall (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_doTmsInstall_arrayB;
        /// <summary>
        /// Calls doTmsInstall ([B)Z. The array makes the same round trip as the other single-array
        /// members, so p0's length limits how much can come back.
        /// </summary>
        public unsafe bool DoTmsInstall (byte[]? p0)
        {
            if (id_doTmsInstall_arrayB == IntPtr.Zero)
                id_doTmsInstall_arrayB = JNIEnv.GetMethodID (class_ref, "doTmsInstall", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_doTmsInstall_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_doTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_;
#pragma warning disable 0169
        /// <summary>
        /// PPLL_Z: two object references (here the TransactionIn and TransactionOut objects),
        /// returning a boolean.
        /// </summary>
        static Delegate GetDoTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_Handler ()
        {
            if (cb_doTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_ == null)
                cb_doTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_DoTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_);
            return cb_doTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_;
        }

        /// <summary>
        /// Wraps the two Java objects as managed peers without taking their references and passes
        /// them to the managed DoTransaction. There is no copy-back step because the peers refer to
        /// the same Java objects.
        /// </summary>
        static bool n_DoTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Sybeno.Pclservice.TransactionIn? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TransactionIn> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Sybeno.Pclservice.TransactionOut? p1 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TransactionOut> (native_p1, JniHandleOwnership.DoNotTransfer);
            // The ! operators only silence nullable warnings; a null from Java reaches the
            // implementation as null.
            return __this.DoTransaction (p0!, p1!);
        }
#pragma warning restore 0169

        IntPtr id_doTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_;
        /// <summary>
        /// Calls doTransaction with the two objects' handles in the JValue slots. Unlike the arrays
        /// elsewhere, no copies are made: Java works on the same objects that p0 and p1 wrap, so
        /// changes Java makes to either are visible through them afterwards.
        /// </summary>
        public unsafe bool DoTransaction (global::Com.Sybeno.Pclservice.TransactionIn? p0, global::Com.Sybeno.Pclservice.TransactionOut? p1)
        {
            if (id_doTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_ == IntPtr.Zero)
                id_doTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_ = JNIEnv.GetMethodID (class_ref, "doTransaction", "(Lcom/sybeno/pclservice/TransactionIn;Lcom/sybeno/pclservice/TransactionOut;)Z");
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_doTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_, __args);
            return __rm;
        }

        static Delegate? cb_doTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJ;
#pragma warning disable 0169
        /// <summary>
        /// The marshal type PPLLILJLL_Z spells out the seven parameters after the environment and
        /// this pointers: object, object, int, array, long, array, array, with a boolean result.
        /// This matches the JNI signature used below.
        /// </summary>
        static Delegate GetDoTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJHandler ()
        {
            if (cb_doTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJ == null)
                cb_doTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLILJLL_Z) n_DoTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJ);
            return cb_doTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJ;
        }

        /// <summary>
        /// Reaches the managed DoTransactionEx with two wrapped objects, the int and the long
        /// passed by value, and three copied arrays. Only the arrays are written back afterwards,
        /// each behind its own null check, because the objects need no copy.
        /// </summary>
        static bool n_DoTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, IntPtr native_p3, long p4, IntPtr native_p5, IntPtr native_p6)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Sybeno.Pclservice.TransactionIn? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TransactionIn> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Sybeno.Pclservice.TransactionOut? p1 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TransactionOut> (native_p1, JniHandleOwnership.DoNotTransfer);
            byte[]? p3 = (byte[]?) JNIEnv.GetArray (native_p3, JniHandleOwnership.DoNotTransfer, typeof (byte));
            byte[]? p5 = (byte[]?) JNIEnv.GetArray (native_p5, JniHandleOwnership.DoNotTransfer, typeof (byte));
            // typeof(long) turns the Java long[] into a C# long[] of the same length.
            long[]? p6 = (long[]?) JNIEnv.GetArray (native_p6, JniHandleOwnership.DoNotTransfer, typeof (long));
            var __rm = __this.DoTransactionEx (p0!, p1!, p2, p3, p4, p5, p6);
            if (p3 != null)
                JNIEnv.CopyArray (p3, native_p3);
            if (p5 != null)
                JNIEnv.CopyArray (p5, native_p5);
            if (p6 != null)
                JNIEnv.CopyArray (p6, native_p6);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_doTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJ;
        /// <summary>
        /// Calls doTransactionEx with seven JValue slots that must follow the JNI signature
        /// exactly: p0, p1, p2, the Java copy of p3, p4, the copy of p5, and the copy of p6. For
        /// example, with p3 = new byte[8], p5 = null and p6 = new long[2], only p3 and p6 are read
        /// back and released after the call.
        /// </summary>
        public unsafe bool DoTransactionEx (global::Com.Sybeno.Pclservice.TransactionIn? p0, global::Com.Sybeno.Pclservice.TransactionOut? p1, int p2, byte[]? p3, long p4, byte[]? p5, long[]? p6)
        {
            if (id_doTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJ == IntPtr.Zero)
                id_doTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJ = JNIEnv.GetMethodID (class_ref, "doTransactionEx", "(Lcom/sybeno/pclservice/TransactionIn;Lcom/sybeno/pclservice/TransactionOut;I[BJ[B[J)Z");
            IntPtr native_p3 = JNIEnv.NewArray (p3);
            IntPtr native_p5 = JNIEnv.NewArray (p5);
            IntPtr native_p6 = JNIEnv.NewArray (p6);
            JValue* __args = stackalloc JValue [7];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (native_p3);
            // JValue(long) fills the 64-bit slot that the J in the signature expects.
            __args [4] = new JValue (p4);
            __args [5] = new JValue (native_p5);
            __args [6] = new JValue (native_p6);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_doTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJ, __args);
            if (p3 != null) {
                JNIEnv.CopyArray (native_p3, p3);
                JNIEnv.DeleteLocalRef (native_p3);
            }
            if (p5 != null) {
                JNIEnv.CopyArray (native_p5, p5);
                JNIEnv.DeleteLocalRef (native_p5);
            }
            if (p6 != null) {
                JNIEnv.CopyArray (native_p6, p6);
                JNIEnv.DeleteLocalRef (native_p6);
            }
            return __rm;
        }

        static Delegate? cb_doUpdate_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for the single-array overload of doUpdate; the long overload has its own
        /// cache below.
        /// </summary>
        static Delegate GetDoUpdate_arrayBHandler ()
        {
            if (cb_doUpdate_arrayB == null)
                cb_doUpdate_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_DoUpdate_arrayB);
            return cb_doUpdate_arrayB;
        }

        /// <summary>
        /// Managed side of doUpdate ([B)Z. It copies the array in, calls DoUpdate, and copies the
        /// array back.
        /// </summary>
        static bool n_DoUpdate_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.DoUpdate (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cache for the ([B)Z overload only. The (J[B)Z overload keeps its own ID, since JNI tells
        /// the two doUpdate methods apart by signature.
        /// </summary>
        IntPtr id_doUpdate_arrayB;
        public unsafe bool DoUpdate (byte[]? p0)
        {
            if (id_doUpdate_arrayB == IntPtr.Zero)
                id_doUpdate_arrayB = JNIEnv.GetMethodID (class_ref, "doUpdate", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_doUpdate_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_doUpdate_JarrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPJL_Z: a long then a byte array reference, matching (J[B)Z.
        /// </summary>
        static Delegate GetDoUpdate_JarrayBHandler ()
        {
            if (cb_doUpdate_JarrayB == null)
                cb_doUpdate_JarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJL_Z) n_DoUpdate_JarrayB);
            return cb_doUpdate_JarrayB;
        }

        /// <summary>
        /// Passes the Java long straight through and copies the byte array in and back around the
        /// managed DoUpdate(long, byte[]).
        /// </summary>
        static bool n_DoUpdate_JarrayB (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.DoUpdate (p0, p1);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_doUpdate_JarrayB;
        /// <summary>
        /// The long overload of doUpdate. p0 goes into slot 0 as a 64-bit value and the Java copy
        /// of p1 into slot 1; p1 is refreshed afterwards, as in the single-argument overload.
        /// </summary>
        public unsafe bool DoUpdate (long p0, byte[]? p1)
        {
            if (id_doUpdate_JarrayB == IntPtr.Zero)
                id_doUpdate_JarrayB = JNIEnv.GetMethodID (class_ref, "doUpdate", "(J[B)Z");
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_doUpdate_JarrayB, __args);
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_enableDebugLog_Z;
#pragma warning disable 0169
        /// <summary>
        /// PPZ_V: a boolean in and nothing returned.
        /// </summary>
        static Delegate GetEnableDebugLog_ZHandler ()
        {
            if (cb_enableDebugLog_Z == null)
                cb_enableDebugLog_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_EnableDebugLog_Z);
            return cb_enableDebugLog_Z;
        }

        /// <summary>
        /// Passes the Java boolean to the managed EnableDebugLog. With a void result, nothing goes
        /// back to Java.
        /// </summary>
        static void n_EnableDebugLog_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.EnableDebugLog (p0);
        }
#pragma warning restore 0169

        IntPtr id_enableDebugLog_Z;
        /// <summary>
        /// Calls enableDebugLog (Z)V with the flag in one JValue slot, using CallVoidMethod because
        /// the Java method returns nothing.
        /// </summary>
        public unsafe void EnableDebugLog (bool p0)
        {
            if (id_enableDebugLog_Z == IntPtr.Zero)
                id_enableDebugLog_Z = JNIEnv.GetMethodID (class_ref, "enableDebugLog", "(Z)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_enableDebugLog_Z, __args);
        }

        static Delegate? cb_flushMessages;
#pragma warning disable 0169
        /// <summary>
        /// PP_Z delegate for n_FlushMessages: no arguments and a boolean result.
        /// </summary>
        static Delegate GetFlushMessagesHandler ()
        {
            if (cb_flushMessages == null)
                cb_flushMessages = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_FlushMessages);
            return cb_flushMessages;
        }

        /// <summary>
        /// Returns the managed FlushMessages result to Java; nothing is marshaled.
        /// </summary>
        static bool n_FlushMessages (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.FlushMessages ();
        }
#pragma warning restore 0169

        IntPtr id_flushMessages;
        /// <summary>
        /// Calls flushMessages ()Z with no argument buffer.
        /// </summary>
        public bool FlushMessages ()
        {
            if (id_flushMessages == IntPtr.Zero)
                id_flushMessages = JNIEnv.GetMethodID (class_ref, "flushMessages", "()Z");
            return JNIEnv.CallBooleanMethod (Handle, id_flushMessages);
        }

        static Delegate? cb_getBatteryLevel_arrayI;
#pragma warning disable 0169
        /// <summary>
        /// Shares the PPL_Z shape with the byte-array members; here the single reference is an int
        /// array.
        /// </summary>
        static Delegate GetGetBatteryLevel_arrayIHandler ()
        {
            if (cb_getBatteryLevel_arrayI == null)
                cb_getBatteryLevel_arrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_GetBatteryLevel_arrayI);
            return cb_getBatteryLevel_arrayI;
        }

        /// <summary>
        /// Copies the Java int array into a managed int[] for GetBatteryLevel and writes it back
        /// afterwards, so a value the implementation stores in element 0 reaches Java.
        /// </summary>
        static bool n_GetBatteryLevel_arrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            int[]? p0 = (int[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (int));
            var __rm = __this.GetBatteryLevel (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_getBatteryLevel_arrayI;
        /// <summary>
        /// Calls getBatteryLevel ([I)Z. Besides the boolean, the int array is the only way a value
        /// comes back: with p0 = new int[1], whatever Java writes to index 0 is in p0[0] after the
        /// call.
        /// </summary>
        public unsafe bool GetBatteryLevel (int[]? p0)
        {
            if (id_getBatteryLevel_arrayI == IntPtr.Zero)
                id_getBatteryLevel_arrayI = JNIEnv.GetMethodID (class_ref, "getBatteryLevel", "([I)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_getBatteryLevel_arrayI, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_getFullSerialNumber_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_GetFullSerialNumber, built once.
        /// </summary>
        static Delegate GetGetFullSerialNumber_arrayBHandler ()
        {
            if (cb_getFullSerialNumber_arrayB == null)
                cb_getFullSerialNumber_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_GetFullSerialNumber_arrayB);
            return cb_getFullSerialNumber_arrayB;
        }

        /// <summary>
        /// Copies the Java byte array in for GetFullSerialNumber and writes the result bytes back
        /// into the Java array.
        /// </summary>
        static bool n_GetFullSerialNumber_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.GetFullSerialNumber (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_getFullSerialNumber_arrayB;
        /// <summary>
        /// Calls getFullSerialNumber ([B)Z. Output can only come back through the copy of p0, so
        /// the bytes returned are bounded by p0's length.
        /// </summary>
        public unsafe bool GetFullSerialNumber (byte[]? p0)
        {
            if (id_getFullSerialNumber_arrayB == IntPtr.Zero)
                id_getFullSerialNumber_arrayB = JNIEnv.GetMethodID (class_ref, "getFullSerialNumber", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_getFullSerialNumber_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_getLastInfo_Lcom_sybeno_pclservice_API_ID_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPLL_Z here carries an API_ID object and a byte array.
        /// </summary>
        static Delegate GetGetLastInfo_Lcom_sybeno_pclservice_API_ID_arrayBHandler ()
        {
            if (cb_getLastInfo_Lcom_sybeno_pclservice_API_ID_arrayB == null)
                cb_getLastInfo_Lcom_sybeno_pclservice_API_ID_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_GetLastInfo_Lcom_sybeno_pclservice_API_ID_arrayB);
            return cb_getLastInfo_Lcom_sybeno_pclservice_API_ID_arrayB;
        }

        /// <summary>
        /// Wraps the API_ID argument as a peer without copying it, copies the byte array in and
        /// back, and returns the managed GetLastInfo result.
        /// </summary>
        static bool n_GetLastInfo_Lcom_sybeno_pclservice_API_ID_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Sybeno.Pclservice.API_ID? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.API_ID> (native_p0, JniHandleOwnership.DoNotTransfer);
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.GetLastInfo (p0!, p1);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_getLastInfo_Lcom_sybeno_pclservice_API_ID_arrayB;
        /// <summary>
        /// Calls getLastInfo with the API_ID handle in slot 0 and a Java copy of p1 in slot 1. Only
        /// p1 is copied back, since the API_ID object is passed by reference.
        /// </summary>
        public unsafe bool GetLastInfo (global::Com.Sybeno.Pclservice.API_ID? p0, byte[]? p1)
        {
            if (id_getLastInfo_Lcom_sybeno_pclservice_API_ID_arrayB == IntPtr.Zero)
                id_getLastInfo_Lcom_sybeno_pclservice_API_ID_arrayB = JNIEnv.GetMethodID (class_ref, "getLastInfo", "(Lcom/sybeno/pclservice/API_ID;[B)Z");
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_getLastInfo_Lcom_sybeno_pclservice_API_ID_arrayB, __args);
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_getPrinterStatus_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_GetPrinterStatus, cached per type.
        /// </summary>
        static Delegate GetGetPrinterStatus_arrayBHandler ()
        {
            if (cb_getPrinterStatus_arrayB == null)
                cb_getPrinterStatus_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_GetPrinterStatus_arrayB);
            return cb_getPrinterStatus_arrayB;
        }

        /// <summary>
        /// Managed side of getPrinterStatus. The byte array is copied in for GetPrinterStatus and
        /// back out to Java afterwards.
        /// </summary>
        static bool n_GetPrinterStatus_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.GetPrinterStatus (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_getPrinterStatus_arrayB;
        /// <summary>
        /// Calls getPrinterStatus ([B)Z. After the call, p0 holds what Java left in the temporary
        /// array, which is then released.
        /// </summary>
        public unsafe bool GetPrinterStatus (byte[]? p0)
        {
            if (id_getPrinterStatus_arrayB == IntPtr.Zero)
                id_getPrinterStatus_arrayB = JNIEnv.GetMethodID (class_ref, "getPrinterStatus", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_getPrinterStatus_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_getSPMCIVersion_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_GetSPMCIVersion, created on the first request.
        /// </summary>
        static Delegate GetGetSPMCIVersion_arrayBHandler ()
        {
            if (cb_getSPMCIVersion_arrayB == null)
                cb_getSPMCIVersion_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_GetSPMCIVersion_arrayB);
            return cb_getSPMCIVersion_arrayB;
        }

        /// <summary>
        /// Copies the Java byte array for GetSPMCIVersion and writes it back, so the Java caller
        /// receives any bytes the implementation filled in.
        /// </summary>
        static bool n_GetSPMCIVersion_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.GetSPMCIVersion (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_getSPMCIVersion_arrayB;
        /// <summary>
        /// Calls getSPMCIVersion ([B)Z with a Java copy of p0 and copies the result back into p0
        /// when p0 is non-null.
        /// </summary>
        public unsafe bool GetSPMCIVersion (byte[]? p0)
        {
            if (id_getSPMCIVersion_arrayB == IntPtr.Zero)
                id_getSPMCIVersion_arrayB = JNIEnv.GetMethodID (class_ref, "getSPMCIVersion", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_getSPMCIVersion_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_getTerminalComponents_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z here carries a Java string as its one reference.
        /// </summary>
        static Delegate GetGetTerminalComponents_Ljava_lang_String_Handler ()
        {
            if (cb_getTerminalComponents_Ljava_lang_String_ == null)
                cb_getTerminalComponents_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_GetTerminalComponents_Ljava_lang_String_);
            return cb_getTerminalComponents_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the Java string to a C# string without taking its reference and passes it to
        /// GetTerminalComponents. Strings are not copied back, as a Java string cannot change in
        /// place.
        /// </summary>
        static bool n_GetTerminalComponents_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            return __this.GetTerminalComponents (p0!);
        }
#pragma warning restore 0169

        IntPtr id_getTerminalComponents_Ljava_lang_String_;
        /// <summary>
        /// Calls getTerminalComponents with a new Java string made from p0. That local reference is
        /// deleted right after the call, without a null check, because there is no content to read
        /// back.
        /// </summary>
        public unsafe bool GetTerminalComponents (string? p0)
        {
            if (id_getTerminalComponents_Ljava_lang_String_ == IntPtr.Zero)
                id_getTerminalComponents_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getTerminalComponents", "(Ljava/lang/String;)Z");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_getTerminalComponents_Ljava_lang_String_, __args);
            JNIEnv.DeleteLocalRef (native_p0);
            return __rm;
        }

        static Delegate? cb_getTerminalInfo_arrayBarrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPLL_Z delegate for n_GetTerminalInfo, whose two references are both byte arrays.
        /// </summary>
        static Delegate GetGetTerminalInfo_arrayBarrayBHandler ()
        {
            if (cb_getTerminalInfo_arrayBarrayB == null)
                cb_getTerminalInfo_arrayBarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_GetTerminalInfo_arrayBarrayB);
            return cb_getTerminalInfo_arrayBarrayB;
        }

        /// <summary>
        /// Copies both Java byte arrays into managed ones for GetTerminalInfo, then writes each
        /// back separately, so either can carry output to the Java caller.
        /// </summary>
        static bool n_GetTerminalInfo_arrayBarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.GetTerminalInfo (p0, p1);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_getTerminalInfo_arrayBarrayB;
        /// <summary>
        /// Calls getTerminalInfo ([B[B)Z. Both arrays are sent as temporary Java copies and
        /// refreshed afterwards; for example, a null p1 with a non-null p0 refreshes only p0.
        /// </summary>
        public unsafe bool GetTerminalInfo (byte[]? p0, byte[]? p1)
        {
            if (id_getTerminalInfo_arrayBarrayB == IntPtr.Zero)
                id_getTerminalInfo_arrayBarrayB = JNIEnv.GetMethodID (class_ref, "getTerminalInfo", "([B[B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_getTerminalInfo_arrayBarrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_getTerminalTime_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_GetTerminalTime.
        /// </summary>
        static Delegate GetGetTerminalTime_arrayBHandler ()
        {
            if (cb_getTerminalTime_arrayB == null)
                cb_getTerminalTime_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_GetTerminalTime_arrayB);
            return cb_getTerminalTime_arrayB;
        }

        /// <summary>
        /// Hands a copy of the Java byte array to GetTerminalTime and copies it back into the Java
        /// array after the call.
        /// </summary>
        static bool n_GetTerminalTime_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.GetTerminalTime (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_getTerminalTime_arrayB;
        /// <summary>
        /// Calls getTerminalTime ([B)Z. Whatever Java writes into the temporary array replaces p0's
        /// contents on return.
        /// </summary>
        public unsafe bool GetTerminalTime (byte[]? p0)
        {
            if (id_getTerminalTime_arrayB == IntPtr.Zero)
                id_getTerminalTime_arrayB = JNIEnv.GetMethodID (class_ref, "getTerminalTime", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_getTerminalTime_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_getTerminalTimeZone_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_GetTerminalTimeZone, built once per type.
        /// </summary>
        static Delegate GetGetTerminalTimeZone_arrayBHandler ()
        {
            if (cb_getTerminalTimeZone_arrayB == null)
                cb_getTerminalTimeZone_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_GetTerminalTimeZone_arrayB);
            return cb_getTerminalTimeZone_arrayB;
        }

        /// <summary>
        /// Managed side of getTerminalTimeZone, with the usual copy-in and copy-back of the single
        /// byte array.
        /// </summary>
        static bool n_GetTerminalTimeZone_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.GetTerminalTimeZone (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_getTerminalTimeZone_arrayB;
        /// <summary>
        /// Calls getTerminalTimeZone ([B)Z with a Java copy of p0, then reads it back into p0 and
        /// releases it.
        /// </summary>
        public unsafe bool GetTerminalTimeZone (byte[]? p0)
        {
            if (id_getTerminalTimeZone_arrayB == IntPtr.Zero)
                id_getTerminalTimeZone_arrayB = JNIEnv.GetMethodID (class_ref, "getTerminalTimeZone", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_getTerminalTimeZone_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_inputSimul_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_InputSimul.
        /// </summary>
        static Delegate GetInputSimul_arrayBHandler ()
        {
            if (cb_inputSimul_arrayB == null)
                cb_inputSimul_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_InputSimul_arrayB);
            return cb_inputSimul_arrayB;
        }

        /// <summary>
        /// Copies the Java byte array in for InputSimul and writes it back to the Java array before
        /// the boolean is returned.
        /// </summary>
        static bool n_InputSimul_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.InputSimul (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_inputSimul_arrayB;
        /// <summary>
        /// Calls inputSimul ([B)Z. p0 is sent as a new Java array and updated from that array after
        /// the call.
        /// </summary>
        public unsafe bool InputSimul (byte[]? p0)
        {
            if (id_inputSimul_arrayB == IntPtr.Zero)
                id_inputSimul_arrayB = JNIEnv.GetMethodID (class_ref, "inputSimul", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_inputSimul_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_isPrinterBatteryLow_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_IsPrinterBatteryLow; despite the boolean-sounding name, it also
        /// carries a byte array.
        /// </summary>
        static Delegate GetIsPrinterBatteryLow_arrayBHandler ()
        {
            if (cb_isPrinterBatteryLow_arrayB == null)
                cb_isPrinterBatteryLow_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsPrinterBatteryLow_arrayB);
            return cb_isPrinterBatteryLow_arrayB;
        }

        /// <summary>
        /// Copies the Java byte array for IsPrinterBatteryLow and back, returning the managed
        /// boolean to Java.
        /// </summary>
        static bool n_IsPrinterBatteryLow_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.IsPrinterBatteryLow (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_isPrinterBatteryLow_arrayB;
        /// <summary>
        /// Calls isPrinterBatteryLow ([B)Z. Both the boolean result and any bytes Java writes into
        /// the copy of p0 reach the caller.
        /// </summary>
        public unsafe bool IsPrinterBatteryLow (byte[]? p0)
        {
            if (id_isPrinterBatteryLow_arrayB == IntPtr.Zero)
                id_isPrinterBatteryLow_arrayB = JNIEnv.GetMethodID (class_ref, "isPrinterBatteryLow", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_isPrinterBatteryLow_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_isPrinterConnected_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_IsPrinterConnected.
        /// </summary>
        static Delegate GetIsPrinterConnected_arrayBHandler ()
        {
            if (cb_isPrinterConnected_arrayB == null)
                cb_isPrinterConnected_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsPrinterConnected_arrayB);
            return cb_isPrinterConnected_arrayB;
        }

        /// <summary>
        /// Managed side of isPrinterConnected. The Java byte array is copied in for
        /// IsPrinterConnected and back out afterwards.
        /// </summary>
        static bool n_IsPrinterConnected_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.IsPrinterConnected (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_isPrinterConnected_arrayB;
        /// <summary>
        /// Calls isPrinterConnected ([B)Z with a temporary Java copy of p0 that is read back and
        /// released once the call returns.
        /// </summary>
        public unsafe bool IsPrinterConnected (byte[]? p0)
        {
            if (id_isPrinterConnected_arrayB == IntPtr.Zero)
                id_isPrinterConnected_arrayB = JNIEnv.GetMethodID (class_ref, "isPrinterConnected", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_isPrinterConnected_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_launchM2OSShortcut_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_LaunchM2OSShortcut, built on demand.
        /// </summary>
        static Delegate GetLaunchM2OSShortcut_arrayBHandler ()
        {
            if (cb_launchM2OSShortcut_arrayB == null)
                cb_launchM2OSShortcut_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_LaunchM2OSShortcut_arrayB);
            return cb_launchM2OSShortcut_arrayB;
        }

        /// <summary>
        /// Copies the Java byte array for LaunchM2OSShortcut and writes it back after the managed
        /// call.
        /// </summary>
        static bool n_LaunchM2OSShortcut_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.LaunchM2OSShortcut (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_launchM2OSShortcut_arrayB;
        /// <summary>
        /// Calls launchM2OSShortcut ([B)Z. p0 goes out as a Java array and is refreshed from it on
        /// return.
        /// </summary>
        public unsafe bool LaunchM2OSShortcut (byte[]? p0)
        {
            if (id_launchM2OSShortcut_arrayB == IntPtr.Zero)
                id_launchM2OSShortcut_arrayB = JNIEnv.GetMethodID (class_ref, "launchM2OSShortcut", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_launchM2OSShortcut_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_openBarcode_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_OpenBarcode.
        /// </summary>
        static Delegate GetOpenBarcode_arrayBHandler ()
        {
            if (cb_openBarcode_arrayB == null)
                cb_openBarcode_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OpenBarcode_arrayB);
            return cb_openBarcode_arrayB;
        }

        /// <summary>
        /// Hands a managed copy of the Java byte array to OpenBarcode and copies the bytes back to
        /// Java afterwards.
        /// </summary>
        static bool n_OpenBarcode_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.OpenBarcode (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_openBarcode_arrayB;
        /// <summary>
        /// Calls openBarcode ([B)Z. As with the other one-array members, p0's length fixes how many
        /// bytes can come back.
        /// </summary>
        public unsafe bool OpenBarcode (byte[]? p0)
        {
            if (id_openBarcode_arrayB == IntPtr.Zero)
                id_openBarcode_arrayB = JNIEnv.GetMethodID (class_ref, "openBarcode", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_openBarcode_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_openBarcodeWithInactivityTo_IarrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPIL_Z delegate for n_OpenBarcodeWithInactivityTo: an int then a byte array reference.
        /// </summary>
        static Delegate GetOpenBarcodeWithInactivityTo_IarrayBHandler ()
        {
            if (cb_openBarcodeWithInactivityTo_IarrayB == null)
                cb_openBarcodeWithInactivityTo_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_OpenBarcodeWithInactivityTo_IarrayB);
            return cb_openBarcodeWithInactivityTo_IarrayB;
        }

        /// <summary>
        /// Passes the int through unchanged and copies the byte array in and back around the
        /// managed OpenBarcodeWithInactivityTo.
        /// </summary>
        static bool n_OpenBarcodeWithInactivityTo_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.OpenBarcodeWithInactivityTo (p0, p1);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_openBarcodeWithInactivityTo_IarrayB;
        /// <summary>
        /// Calls openBarcodeWithInactivityTo (I[B)Z with p0 in slot 0 and the Java copy of p1 in
        /// slot 1. For example, a call with 30 and a 4-byte buffer sends 30 and returns those 4
        /// bytes as Java left them.
        /// </summary>
        public unsafe bool OpenBarcodeWithInactivityTo (int p0, byte[]? p1)
        {
            if (id_openBarcodeWithInactivityTo_IarrayB == IntPtr.Zero)
                id_openBarcodeWithInactivityTo_IarrayB = JNIEnv.GetMethodID (class_ref, "openBarcodeWithInactivityTo", "(I[B)Z");
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_openBarcodeWithInactivityTo_IarrayB, __args);
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_openCashDrawer_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_OpenCashDrawer.
        /// </summary>
        static Delegate GetOpenCashDrawer_arrayBHandler ()
        {
            if (cb_openCashDrawer_arrayB == null)
                cb_openCashDrawer_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OpenCashDrawer_arrayB);
            return cb_openCashDrawer_arrayB;
        }

        /// <summary>
        /// Copies the Java byte array in for OpenCashDrawer and back out to Java after the call.
        /// </summary>
        static bool n_OpenCashDrawer_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.OpenCashDrawer (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_openCashDrawer_arrayB;
        /// <summary>
        /// Calls openCashDrawer ([B)Z with a Java copy of p0, which is read back into p0 and then
        /// deleted.
        /// </summary>
        public unsafe bool OpenCashDrawer (byte[]? p0)
        {
            if (id_openCashDrawer_arrayB == IntPtr.Zero)
                id_openCashDrawer_arrayB = JNIEnv.GetMethodID (class_ref, "openCashDrawer", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_openCashDrawer_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_openPrinter_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_OpenPrinter, cached per type.
        /// </summary>
        static Delegate GetOpenPrinter_arrayBHandler ()
        {
            if (cb_openPrinter_arrayB == null)
                cb_openPrinter_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OpenPrinter_arrayB);
            return cb_openPrinter_arrayB;
        }

        /// <summary>
        /// Managed side of openPrinter, with the usual byte array copy-in and copy-back.
        /// </summary>
        static bool n_OpenPrinter_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.OpenPrinter (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_openPrinter_arrayB;
        /// <summary>
        /// Calls openPrinter ([B)Z. The temporary Java array is created from p0 and copied back
        /// into it once Java returns.
        /// </summary>
        public unsafe bool OpenPrinter (byte[]? p0)
        {
            if (id_openPrinter_arrayB == IntPtr.Zero)
                id_openPrinter_arrayB = JNIEnv.GetMethodID (class_ref, "openPrinter", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_openPrinter_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_powerOffTerminal_I;
#pragma warning disable 0169
        /// <summary>
        /// PPI_Z: one int in and a boolean out.
        /// </summary>
        static Delegate GetPowerOffTerminal_IHandler ()
        {
            if (cb_powerOffTerminal_I == null)
                cb_powerOffTerminal_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_PowerOffTerminal_I);
            return cb_powerOffTerminal_I;
        }

        /// <summary>
        /// Passes the Java int straight to the managed PowerOffTerminal and returns its boolean;
        /// nothing else is marshaled.
        /// </summary>
        static bool n_PowerOffTerminal_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.PowerOffTerminal (p0);
        }
#pragma warning restore 0169

        IntPtr id_powerOffTerminal_I;
        /// <summary>
        /// Calls powerOffTerminal (I)Z with p0 in a one-slot JValue buffer. There is no array, so
        /// there is no cleanup step.
        /// </summary>
        public unsafe bool PowerOffTerminal (int p0)
        {
            if (id_powerOffTerminal_I == IntPtr.Zero)
                id_powerOffTerminal_I = JNIEnv.GetMethodID (class_ref, "powerOffTerminal", "(I)Z");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_powerOffTerminal_I, __args);
            return __rm;
        }

        static Delegate? cb_printBitmap_arrayBIarrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPLIL_Z here stands for ([BI[B)Z: a byte array, an int, and another byte array.
        /// </summary>
        static Delegate GetPrintBitmap_arrayBIarrayBHandler ()
        {
            if (cb_printBitmap_arrayBIarrayB == null)
                cb_printBitmap_arrayBIarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_Z) n_PrintBitmap_arrayBIarrayB);
            return cb_printBitmap_arrayBIarrayB;
        }

        /// <summary>
        /// Copies both Java byte arrays into managed ones, passes them with the int to PrintBitmap,
        /// and writes each back into its Java array.
        /// </summary>
        static bool n_PrintBitmap_arrayBIarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            byte[]? p2 = (byte[]?) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.PrintBitmap (p0, p1, p2);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            if (p2 != null)
                JNIEnv.CopyArray (p2, native_p2);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_printBitmap_arrayBIarrayB;
        /// <summary>
        /// Calls printBitmap with the first array's Java copy in slot 0, p1 in slot 1 and the
        /// second array's copy in slot 2. Both arrays are read back and released independently, so
        /// either may be null.
        /// </summary>
        public unsafe bool PrintBitmap (byte[]? p0, int p1, byte[]? p2)
        {
            if (id_printBitmap_arrayBIarrayB == IntPtr.Zero)
                id_printBitmap_arrayBIarrayB = JNIEnv.GetMethodID (class_ref, "printBitmap", "([BI[B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            IntPtr native_p2 = JNIEnv.NewArray (p2);
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (native_p2);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_printBitmap_arrayBIarrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            if (p2 != null) {
                JNIEnv.CopyArray (native_p2, p2);
                JNIEnv.DeleteLocalRef (native_p2);
            }
            return __rm;
        }

        static Delegate? cb_printBitmapObject_Landroid_graphics_Bitmap_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPLL_Z here carries an android.graphics.Bitmap object and a byte array.
        /// </summary>
        static Delegate GetPrintBitmapObject_Landroid_graphics_Bitmap_arrayBHandler ()
        {
            if (cb_printBitmapObject_Landroid_graphics_Bitmap_arrayB == null)
                cb_printBitmapObject_Landroid_graphics_Bitmap_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_PrintBitmapObject_Landroid_graphics_Bitmap_arrayB);
            return cb_printBitmapObject_Landroid_graphics_Bitmap_arrayB;
        }

        /// <summary>
        /// Wraps the Java Bitmap as a managed peer without copying its pixels, copies the byte
        /// array in and back, and returns the managed PrintBitmapObject result.
        /// </summary>
        static bool n_PrintBitmapObject_Landroid_graphics_Bitmap_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Graphics.Bitmap? p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.PrintBitmapObject (p0!, p1);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_printBitmapObject_Landroid_graphics_Bitmap_arrayB;
        /// <summary>
        /// Calls printBitmapObject with the Bitmap's handle in slot 0 and a Java copy of p1 in slot
        /// 1. Only p1 is copied back; the Bitmap itself is shared, not copied.
        /// </summary>
        public unsafe bool PrintBitmapObject (global::Android.Graphics.Bitmap? p0, byte[]? p1)
        {
            if (id_printBitmapObject_Landroid_graphics_Bitmap_arrayB == IntPtr.Zero)
                id_printBitmapObject_Landroid_graphics_Bitmap_arrayB = JNIEnv.GetMethodID (class_ref, "printBitmapObject", "(Landroid/graphics/Bitmap;[B)Z");
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_printBitmapObject_Landroid_graphics_Bitmap_arrayB, __args);
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_printLogo_Ljava_lang_String_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPLL_Z here carries a Java string and a byte array.
        /// </summary>
        static Delegate GetPrintLogo_Ljava_lang_String_arrayBHandler ()
        {
            if (cb_printLogo_Ljava_lang_String_arrayB == null)
                cb_printLogo_Ljava_lang_String_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_PrintLogo_Ljava_lang_String_arrayB);
            return cb_printLogo_Ljava_lang_String_arrayB;
        }

        /// <summary>
        /// Converts the Java string without taking its reference and copies the byte array in and
        /// back around the managed PrintLogo.
        /// </summary>
        static bool n_PrintLogo_Ljava_lang_String_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.PrintLogo (p0!, p1);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_printLogo_Ljava_lang_String_arrayB;
        /// <summary>
        /// Calls printLogo (Ljava/lang/String;[B)Z. The string's local reference is deleted after
        /// the call with no read-back, while the array is read back and released only when p1 is
        /// non-null.
        /// </summary>
        public unsafe bool PrintLogo (string? p0, byte[]? p1)
        {
            if (id_printLogo_Ljava_lang_String_arrayB == IntPtr.Zero)
                id_printLogo_Ljava_lang_String_arrayB = JNIEnv.GetMethodID (class_ref, "printLogo", "(Ljava/lang/String;[B)Z");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_printLogo_Ljava_lang_String_arrayB, __args);
            JNIEnv.DeleteLocalRef (native_p0);
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_printText_Ljava_lang_String_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPLL_Z delegate for n_PrintText: a string and a byte array.
        /// </summary>
        static Delegate GetPrintText_Ljava_lang_String_arrayBHandler ()
        {
            if (cb_printText_Ljava_lang_String_arrayB == null)
                cb_printText_Ljava_lang_String_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_PrintText_Ljava_lang_String_arrayB);
            return cb_printText_Ljava_lang_String_arrayB;
        }

        /// <summary>
        /// Turns the Java string into a C# string and copies the byte array for PrintText; only the
        /// array is written back.
        /// </summary>
        static bool n_PrintText_Ljava_lang_String_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.PrintText (p0!, p1);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_printText_Ljava_lang_String_arrayB;
        /// <summary>
        /// Calls printText with a new Java string from p0 and a Java copy of p1. The string
        /// reference is deleted straight after the call, and p1 is refreshed before its copy is
        /// deleted.
        /// </summary>
        public unsafe bool PrintText (string? p0, byte[]? p1)
        {
            if (id_printText_Ljava_lang_String_arrayB == IntPtr.Zero)
                id_printText_Ljava_lang_String_arrayB = JNIEnv.GetMethodID (class_ref, "printText", "(Ljava/lang/String;[B)Z");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_printText_Ljava_lang_String_arrayB, __args);
            JNIEnv.DeleteLocalRef (native_p0);
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_receiveMessage_arrayBarrayI;
#pragma warning disable 0169
        /// <summary>
        /// PPLL_Z delegate for n_ReceiveMessage, whose references are a byte array and an int
        /// array.
        /// </summary>
        static Delegate GetReceiveMessage_arrayBarrayIHandler ()
        {
            if (cb_receiveMessage_arrayBarrayI == null)
                cb_receiveMessage_arrayBarrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_ReceiveMessage_arrayBarrayI);
            return cb_receiveMessage_arrayBarrayI;
        }

        /// <summary>
        /// Copies the Java byte array and int array into managed arrays for ReceiveMessage, then
        /// writes both back. For example, a count stored in element 0 of the int array reaches the
        /// Java caller.
        /// </summary>
        static bool n_ReceiveMessage_arrayBarrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            int[]? p1 = (int[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (int));
            var __rm = __this.ReceiveMessage (p0, p1);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_receiveMessage_arrayBarrayI;
        /// <summary>
        /// Calls receiveMessage ([B[I)Z. Both arrays return whatever Java wrote: with p0 = new
        /// byte[256] and p1 = new int[1], the bytes land in p0 and any value Java puts in index 0
        /// lands in p1[0].
        /// </summary>
        public unsafe bool ReceiveMessage (byte[]? p0, int[]? p1)
        {
            if (id_receiveMessage_arrayBarrayI == IntPtr.Zero)
                id_receiveMessage_arrayBarrayI = JNIEnv.GetMethodID (class_ref, "receiveMessage", "([B[I)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_receiveMessage_arrayBarrayI, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_registerCallback_Lcom_sybeno_pclservice_IPclServiceCallback_;
#pragma warning disable 0169
        /// <summary>
        /// PPL_V: one object reference in (here the callback object) and no result.
        /// </summary>
        static Delegate GetRegisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_Handler ()
        {
            if (cb_registerCallback_Lcom_sybeno_pclservice_IPclServiceCallback_ == null)
                cb_registerCallback_Lcom_sybeno_pclservice_IPclServiceCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RegisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_);
            return cb_registerCallback_Lcom_sybeno_pclservice_IPclServiceCallback_;
        }

        /// <summary>
        /// Wraps the Java callback object as a managed peer without taking its reference and passes
        /// it to the managed RegisterCallback.
        /// </summary>
        static void n_RegisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Sybeno.Pclservice.IPclServiceCallback? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclServiceCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RegisterCallback (p0!);
        }
#pragma warning restore 0169

        IntPtr id_registerCallback_Lcom_sybeno_pclservice_IPclServiceCallback_;
        /// <summary>
        /// Calls registerCallback with the callback's handle, so Java receives the same object the
        /// managed wrapper refers to; CallVoidMethod is used because nothing is returned.
        /// </summary>
        public unsafe void RegisterCallback (global::Com.Sybeno.Pclservice.IPclServiceCallback? p0)
        {
            if (id_registerCallback_Lcom_sybeno_pclservice_IPclServiceCallback_ == IntPtr.Zero)
                id_registerCallback_Lcom_sybeno_pclservice_IPclServiceCallback_ = JNIEnv.GetMethodID (class_ref, "registerCallback", "(Lcom/sybeno/pclservice/IPclServiceCallback;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_registerCallback_Lcom_sybeno_pclservice_IPclServiceCallback_, __args);
        }

        static Delegate? cb_resetTerminal_I;
#pragma warning disable 0169
        /// <summary>
        /// PPI_Z delegate for n_ResetTerminal: an int in and a boolean out.
        /// </summary>
        static Delegate GetResetTerminal_IHandler ()
        {
            if (cb_resetTerminal_I == null)
                cb_resetTerminal_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_ResetTerminal_I);
            return cb_resetTerminal_I;
        }

        /// <summary>
        /// Passes the int to the managed ResetTerminal and returns its result unchanged.
        /// </summary>
        static bool n_ResetTerminal_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.ResetTerminal (p0);
        }
#pragma warning restore 0169

        IntPtr id_resetTerminal_I;
        /// <summary>
        /// Calls resetTerminal (I)Z with p0 in one JValue slot; no references are created.
        /// </summary>
        public unsafe bool ResetTerminal (int p0)
        {
            if (id_resetTerminal_I == IntPtr.Zero)
                id_resetTerminal_I = JNIEnv.GetMethodID (class_ref, "resetTerminal", "(I)Z");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_resetTerminal_I, __args);
            return __rm;
        }

        static Delegate? cb_sendMessage_arrayBarrayI;
#pragma warning disable 0169
        /// <summary>
        /// PPLL_Z delegate for n_SendMessage: a byte array then an int array.
        /// </summary>
        static Delegate GetSendMessage_arrayBarrayIHandler ()
        {
            if (cb_sendMessage_arrayBarrayI == null)
                cb_sendMessage_arrayBarrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_SendMessage_arrayBarrayI);
            return cb_sendMessage_arrayBarrayI;
        }

        /// <summary>
        /// Copies both Java arrays for the managed SendMessage and writes each back, so the
        /// implementation can report through either array.
        /// </summary>
        static bool n_SendMessage_arrayBarrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            int[]? p1 = (int[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (int));
            var __rm = __this.SendMessage (p0, p1);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_sendMessage_arrayBarrayI;
        /// <summary>
        /// Calls sendMessage ([B[I)Z. The byte array and int array travel as separate Java copies
        /// and are refreshed and released on their own null checks.
        /// </summary>
        public unsafe bool SendMessage (byte[]? p0, int[]? p1)
        {
            if (id_sendMessage_arrayBarrayI == IntPtr.Zero)
                id_sendMessage_arrayBarrayI = JNIEnv.GetMethodID (class_ref, "sendMessage", "([B[I)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_sendMessage_arrayBarrayI, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_serverStatus_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_ServerStatus.
        /// </summary>
        static Delegate GetServerStatus_arrayBHandler ()
        {
            if (cb_serverStatus_arrayB == null)
                cb_serverStatus_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ServerStatus_arrayB);
            return cb_serverStatus_arrayB;
        }

        /// <summary>
        /// Copies the Java byte array in for ServerStatus and back out afterwards, returning the
        /// boolean.
        /// </summary>
        static bool n_ServerStatus_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.ServerStatus (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_serverStatus_arrayB;
        /// <summary>
        /// Calls serverStatus ([B)Z. p0 is refreshed from the Java copy after the call and the copy
        /// is released.
        /// </summary>
        public unsafe bool ServerStatus (byte[]? p0)
        {
            if (id_serverStatus_arrayB == IntPtr.Zero)
                id_serverStatus_arrayB = JNIEnv.GetMethodID (class_ref, "serverStatus", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_serverStatus_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_setBacklightLock_IarrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPIL_Z delegate for n_SetBacklightLock: an int then a byte array.
        /// </summary>
        static Delegate GetSetBacklightLock_IarrayBHandler ()
        {
            if (cb_setBacklightLock_IarrayB == null)
                cb_setBacklightLock_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_SetBacklightLock_IarrayB);
            return cb_setBacklightLock_IarrayB;
        }

        /// <summary>
        /// Passes the int through and copies the byte array in and back around the managed
        /// SetBacklightLock.
        /// </summary>
        static bool n_SetBacklightLock_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.SetBacklightLock (p0, p1);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_setBacklightLock_IarrayB;
        /// <summary>
        /// Calls setBacklightLock (I[B)Z with p0 by value in slot 0 and the Java copy of p1 in slot
        /// 1.
        /// </summary>
        public unsafe bool SetBacklightLock (int p0, byte[]? p1)
        {
            if (id_setBacklightLock_IarrayB == IntPtr.Zero)
                id_setBacklightLock_IarrayB = JNIEnv.GetMethodID (class_ref, "setBacklightLock", "(I[B)Z");
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_setBacklightLock_IarrayB, __args);
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_setPrinterFont_IarrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPIL_Z delegate for n_SetPrinterFont.
        /// </summary>
        static Delegate GetSetPrinterFont_IarrayBHandler ()
        {
            if (cb_setPrinterFont_IarrayB == null)
                cb_setPrinterFont_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_SetPrinterFont_IarrayB);
            return cb_setPrinterFont_IarrayB;
        }

        /// <summary>
        /// Passes the int straight to SetPrinterFont and makes the byte array round trip between
        /// the Java and managed sides.
        /// </summary>
        static bool n_SetPrinterFont_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.SetPrinterFont (p0, p1);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_setPrinterFont_IarrayB;
        /// <summary>
        /// Calls setPrinterFont (I[B)Z. On return p1 holds the Java array's contents, and its
        /// temporary reference is gone.
        /// </summary>
        public unsafe bool SetPrinterFont (int p0, byte[]? p1)
        {
            if (id_setPrinterFont_IarrayB == IntPtr.Zero)
                id_setPrinterFont_IarrayB = JNIEnv.GetMethodID (class_ref, "setPrinterFont", "(I[B)Z");
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_setPrinterFont_IarrayB, __args);
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_setSignatureCaptureResult_I;
#pragma warning disable 0169
        /// <summary>
        /// PPI_V: one int in and no result.
        /// </summary>
        static Delegate GetSetSignatureCaptureResult_IHandler ()
        {
            if (cb_setSignatureCaptureResult_I == null)
                cb_setSignatureCaptureResult_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetSignatureCaptureResult_I);
            return cb_setSignatureCaptureResult_I;
        }

        /// <summary>
        /// Passes the Java int to the managed SetSignatureCaptureResult; there is nothing to
        /// return.
        /// </summary>
        static void n_SetSignatureCaptureResult_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetSignatureCaptureResult (p0);
        }
#pragma warning restore 0169

        IntPtr id_setSignatureCaptureResult_I;
        /// <summary>
        /// Calls setSignatureCaptureResult (I)V with the int in a single JValue slot, using
        /// CallVoidMethod.
        /// </summary>
        public unsafe void SetSignatureCaptureResult (int p0)
        {
            if (id_setSignatureCaptureResult_I == IntPtr.Zero)
                id_setSignatureCaptureResult_I = JNIEnv.GetMethodID (class_ref, "setSignatureCaptureResult", "(I)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_setSignatureCaptureResult_I, __args);
        }

        static Delegate? cb_setTerminalTime_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_SetTerminalTime.
        /// </summary>
        static Delegate GetSetTerminalTime_arrayBHandler ()
        {
            if (cb_setTerminalTime_arrayB == null)
                cb_setTerminalTime_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SetTerminalTime_arrayB);
            return cb_setTerminalTime_arrayB;
        }

        /// <summary>
        /// Copies the Java byte array in for SetTerminalTime and writes it back to Java after the
        /// call.
        /// </summary>
        static bool n_SetTerminalTime_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.SetTerminalTime (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_setTerminalTime_arrayB;
        /// <summary>
        /// Calls setTerminalTime ([B)Z. The array still makes the full round trip, so p0 may come
        /// back changed even though it is the input.
        /// </summary>
        public unsafe bool SetTerminalTime (byte[]? p0)
        {
            if (id_setTerminalTime_arrayB == IntPtr.Zero)
                id_setTerminalTime_arrayB = JNIEnv.GetMethodID (class_ref, "setTerminalTime", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_setTerminalTime_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_setTerminalTimeZone_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPL_Z delegate for n_SetTerminalTimeZone.
        /// </summary>
        static Delegate GetSetTerminalTimeZone_arrayBHandler ()
        {
            if (cb_setTerminalTimeZone_arrayB == null)
                cb_setTerminalTimeZone_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SetTerminalTimeZone_arrayB);
            return cb_setTerminalTimeZone_arrayB;
        }

        /// <summary>
        /// Managed side of setTerminalTimeZone, with the single byte array copied in and back.
        /// </summary>
        static bool n_SetTerminalTimeZone_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.SetTerminalTimeZone (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_setTerminalTimeZone_arrayB;
        /// <summary>
        /// Calls setTerminalTimeZone ([B)Z with a Java copy of p0 that is read back into p0 and
        /// released.
        /// </summary>
        public unsafe bool SetTerminalTimeZone (byte[]? p0)
        {
            if (id_setTerminalTimeZone_arrayB == IntPtr.Zero)
                id_setTerminalTimeZone_arrayB = JNIEnv.GetMethodID (class_ref, "setTerminalTimeZone", "([B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_setTerminalTimeZone_arrayB, __args);
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            return __rm;
        }

        static Delegate? cb_stopPcl;
#pragma warning disable 0169
        /// <summary>
        /// PP_I: no arguments and an int result.
        /// </summary>
        static Delegate GetStopPclHandler ()
        {
            if (cb_stopPcl == null)
                cb_stopPcl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_StopPcl);
            return cb_stopPcl;
        }

        /// <summary>
        /// Returns the managed StopPcl int to Java unchanged.
        /// </summary>
        static int n_StopPcl (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.StopPcl ();
        }
#pragma warning restore 0169

        IntPtr id_stopPcl;
        public int StopPcl ()
        {
            if (id_stopPcl == IntPtr.Zero)
                id_stopPcl = JNIEnv.GetMethodID (class_ref, "stopPcl", "()I");
            return JNIEnv.CallIntMethod (Handle, id_stopPcl);
        }

        static Delegate? cb_storeLogo_Ljava_lang_String_IarrayBIarrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPLILIL_Z follows (Ljava/lang/String;I[BI[B)Z: string, int, array, int, array, then a
        /// boolean.
        /// </summary>
        static Delegate GetStoreLogo_Ljava_lang_String_IarrayBIarrayBHandler ()
        {
            if (cb_storeLogo_Ljava_lang_String_IarrayBIarrayB == null)
                cb_storeLogo_Ljava_lang_String_IarrayBIarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILIL_Z) n_StoreLogo_Ljava_lang_String_IarrayBIarrayB);
            return cb_storeLogo_Ljava_lang_String_IarrayBIarrayB;
        }

        /// <summary>
        /// Converts the Java string and copies both byte arrays for the managed StoreLogo. The two
        /// ints pass by value, and only the arrays are written back.
        /// </summary>
        static bool n_StoreLogo_Ljava_lang_String_IarrayBIarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2, int p3, IntPtr native_p4)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            byte[]? p2 = (byte[]?) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (byte));
            byte[]? p4 = (byte[]?) JNIEnv.GetArray (native_p4, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.StoreLogo (p0!, p1, p2, p3, p4);
            if (p2 != null)
                JNIEnv.CopyArray (p2, native_p2);
            if (p4 != null)
                JNIEnv.CopyArray (p4, native_p4);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_storeLogo_Ljava_lang_String_IarrayBIarrayB;
        /// <summary>
        /// Calls storeLogo with five JValue slots in signature order: the string, p1, the copy of
        /// p2, p3, and the copy of p4. The string reference is deleted right after the call, and
        /// each array is read back and released only if it is non-null.
        /// </summary>
        public unsafe bool StoreLogo (string? p0, int p1, byte[]? p2, int p3, byte[]? p4)
        {
            if (id_storeLogo_Ljava_lang_String_IarrayBIarrayB == IntPtr.Zero)
                id_storeLogo_Ljava_lang_String_IarrayBIarrayB = JNIEnv.GetMethodID (class_ref, "storeLogo", "(Ljava/lang/String;I[BI[B)Z");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p2 = JNIEnv.NewArray (p2);
            IntPtr native_p4 = JNIEnv.NewArray (p4);
            JValue* __args = stackalloc JValue [5];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (native_p2);
            __args [3] = new JValue (p3);
            __args [4] = new JValue (native_p4);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_storeLogo_Ljava_lang_String_IarrayBIarrayB, __args);
            JNIEnv.DeleteLocalRef (native_p0);
            if (p2 != null) {
                JNIEnv.CopyArray (native_p2, p2);
                JNIEnv.DeleteLocalRef (native_p2);
            }
            if (p4 != null) {
                JNIEnv.CopyArray (native_p4, p4);
                JNIEnv.DeleteLocalRef (native_p4);
            }
            return __rm;
        }

        static Delegate? cb_submitSignatureWithImage_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
        /// <summary>
        /// PPL_V here carries an android.graphics.Bitmap and returns nothing.
        /// </summary>
        static Delegate GetSubmitSignatureWithImage_Landroid_graphics_Bitmap_Handler ()
        {
            if (cb_submitSignatureWithImage_Landroid_graphics_Bitmap_ == null)
                cb_submitSignatureWithImage_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SubmitSignatureWithImage_Landroid_graphics_Bitmap_);
            return cb_submitSignatureWithImage_Landroid_graphics_Bitmap_;
        }

        /// <summary>
        /// Wraps the Java Bitmap without taking its reference and passes it to the managed
        /// SubmitSignatureWithImage.
        /// </summary>
        static void n_SubmitSignatureWithImage_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Graphics.Bitmap? p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SubmitSignatureWithImage (p0!);
        }
#pragma warning restore 0169

        IntPtr id_submitSignatureWithImage_Landroid_graphics_Bitmap_;
        /// <summary>
        /// Calls submitSignatureWithImage (Landroid/graphics/Bitmap;)V with the Bitmap's handle.
        /// Java works on the same Bitmap object, so no copy is made.
        /// </summary>
        public unsafe void SubmitSignatureWithImage (global::Android.Graphics.Bitmap? p0)
        {
            if (id_submitSignatureWithImage_Landroid_graphics_Bitmap_ == IntPtr.Zero)
                id_submitSignatureWithImage_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "submitSignatureWithImage", "(Landroid/graphics/Bitmap;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_submitSignatureWithImage_Landroid_graphics_Bitmap_, __args);
        }

        static Delegate? cb_tmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPLL_Z delegate for the TmsParam overload of tmsReadParam.
        /// </summary>
        static Delegate GetTmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayBHandler ()
        {
            if (cb_tmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayB == null)
                cb_tmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_TmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayB);
            return cb_tmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayB;
        }

        /// <summary>
        /// Wraps the TmsParam object as a peer and copies the byte array in and back around the
        /// managed TmsReadParam; the object itself needs no copy.
        /// </summary>
        static bool n_TmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Sybeno.Pclservice.TmsParam? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TmsParam> (native_p0, JniHandleOwnership.DoNotTransfer);
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.TmsReadParam (p0!, p1);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_tmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayB;
        /// <summary>
        /// Calls tmsReadParam (Lcom/…/TmsParam;[B)Z with the TmsParam handle and a Java copy of p1.
        /// Changes Java makes to the TmsParam object are visible through p0 directly, and only p1
        /// goes through a copy-back.
        /// </summary>
        public unsafe bool TmsReadParam (global::Com.Sybeno.Pclservice.TmsParam? p0, byte[]? p1)
        {
            if (id_tmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayB == IntPtr.Zero)
                id_tmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayB = JNIEnv.GetMethodID (class_ref, "tmsReadParam", "(Lcom/sybeno/pclservice/TmsParam;[B)Z");
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_tmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayB, __args);
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_tmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPLLLLLL_Z: six object references, five string arrays and a byte array, returning a
        /// boolean; this is the string-array overload of tmsReadParam.
        /// </summary>
        static Delegate GetTmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayBHandler ()
        {
            if (cb_tmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayB == null)
                cb_tmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLLLL_Z) n_TmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayB);
            return cb_tmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayB;
        }

        /// <summary>
        /// Copies each of the five Java String[] arrays and the byte array into managed arrays for
        /// TmsReadParam, then writes every non-null one back, so strings the implementation stores
        /// in the elements reach the Java arrays.
        /// </summary>
        static bool n_TmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, IntPtr native_p5)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string[]? p0 = (string[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
            string[]? p1 = (string[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (string));
            string[]? p2 = (string[]?) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (string));
            string[]? p3 = (string[]?) JNIEnv.GetArray (native_p3, JniHandleOwnership.DoNotTransfer, typeof (string));
            string[]? p4 = (string[]?) JNIEnv.GetArray (native_p4, JniHandleOwnership.DoNotTransfer, typeof (string));
            byte[]? p5 = (byte[]?) JNIEnv.GetArray (native_p5, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.TmsReadParam (p0, p1, p2, p3, p4, p5);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            if (p2 != null)
                JNIEnv.CopyArray (p2, native_p2);
            if (p3 != null)
                JNIEnv.CopyArray (p3, native_p3);
            if (p4 != null)
                JNIEnv.CopyArray (p4, native_p4);
            if (p5 != null)
                JNIEnv.CopyArray (p5, native_p5);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_tmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayB;
        /// <summary>
        /// Calls the string-array overload of tmsReadParam. Each string array becomes a new Java
        /// String[], is sent in order, and is copied back after the call. For example, with p1 =
        /// new string[1], a string Java stores at index 0 is in p1[0] on return.
        /// </summary>
        public unsafe bool TmsReadParam (string[]? p0, string[]? p1, string[]? p2, string[]? p3, string[]? p4, byte[]? p5)
        {
            if (id_tmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayB == IntPtr.Zero)
                id_tmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayB = JNIEnv.GetMethodID (class_ref, "tmsReadParam", "([Ljava/lang/String;[Ljava/lang/String;[Ljava/lang/String;[Ljava/lang/String;[Ljava/lang/String;[B)Z");
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            IntPtr native_p2 = JNIEnv.NewArray (p2);
            IntPtr native_p3 = JNIEnv.NewArray (p3);
            IntPtr native_p4 = JNIEnv.NewArray (p4);
            IntPtr native_p5 = JNIEnv.NewArray (p5);
            JValue* __args = stackalloc JValue [6];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (native_p1);
            __args [2] = new JValue (native_p2);
            __args [3] = new JValue (native_p3);
            __args [4] = new JValue (native_p4);
            __args [5] = new JValue (native_p5);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_tmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayB, __args);
            // Six arrays are read back and released one by one. A null array skips both steps
            // without affecting the others.
            if (p0 != null) {
                JNIEnv.CopyArray (native_p0, p0);
                JNIEnv.DeleteLocalRef (native_p0);
            }
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            if (p2 != null) {
                JNIEnv.CopyArray (native_p2, p2);
                JNIEnv.DeleteLocalRef (native_p2);
            }
            if (p3 != null) {
                JNIEnv.CopyArray (native_p3, p3);
                JNIEnv.DeleteLocalRef (native_p3);
            }
            if (p4 != null) {
                JNIEnv.CopyArray (native_p4, p4);
                JNIEnv.DeleteLocalRef (native_p4);
            }
            if (p5 != null) {
                JNIEnv.CopyArray (native_p5, p5);
                JNIEnv.DeleteLocalRef (native_p5);
            }
            return __rm;
        }

        static Delegate? cb_tmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPLL_Z delegate for the TmsParam overload of tmsWriteParam.
        /// </summary>
        static Delegate GetTmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayBHandler ()
        {
            if (cb_tmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayB == null)
                cb_tmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_TmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayB);
            return cb_tmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayB;
        }

        /// <summary>
        /// Wraps the TmsParam object as a peer and copies the byte array in and back around the
        /// managed TmsWriteParam.
        /// </summary>
        static bool n_TmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Sybeno.Pclservice.TmsParam? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TmsParam> (native_p0, JniHandleOwnership.DoNotTransfer);
            byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.TmsWriteParam (p0!, p1);
            if (p1 != null)
                JNIEnv.CopyArray (p1, native_p1);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_tmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayB;
        /// <summary>
        /// Calls tmsWriteParam with the TmsParam handle in slot 0 and a Java copy of p1 in slot 1.
        /// Only the byte array is copied back.
        /// </summary>
        public unsafe bool TmsWriteParam (global::Com.Sybeno.Pclservice.TmsParam? p0, byte[]? p1)
        {
            if (id_tmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayB == IntPtr.Zero)
                id_tmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayB = JNIEnv.GetMethodID (class_ref, "tmsWriteParam", "(Lcom/sybeno/pclservice/TmsParam;[B)Z");
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_tmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayB, __args);
            if (p1 != null) {
                JNIEnv.CopyArray (native_p1, p1);
                JNIEnv.DeleteLocalRef (native_p1);
            }
            return __rm;
        }

        static Delegate? cb_tmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayB;
#pragma warning disable 0169
        /// <summary>
        /// PPLLLLL_Z: four strings and a byte array, matching the string overload of tmsWriteParam.
        /// </summary>
        static Delegate GetTmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayBHandler ()
        {
            if (cb_tmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayB == null)
                cb_tmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLLL_Z) n_TmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayB);
            return cb_tmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayB;
        }

        /// <summary>
        /// Converts the four Java strings without taking their references and copies the byte
        /// array. Only the array is written back, as strings cannot carry changes.
        /// </summary>
        static bool n_TmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            string? p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
            byte[]? p4 = (byte[]?) JNIEnv.GetArray (native_p4, JniHandleOwnership.DoNotTransfer, typeof (byte));
            var __rm = __this.TmsWriteParam (p0!, p1!, p2!, p3!, p4);
            if (p4 != null)
                JNIEnv.CopyArray (p4, native_p4);
            return __rm;
        }
#pragma warning restore 0169

        IntPtr id_tmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayB;
        /// <summary>
        /// Calls the string overload of tmsWriteParam. Four new Java strings and a Java copy of p4
        /// fill the five slots in order. The strings are deleted right after the call, and the
        /// array is read back and released when p4 is non-null.
        /// </summary>
        public unsafe bool TmsWriteParam (string? p0, string? p1, string? p2, string? p3, byte[]? p4)
        {
            if (id_tmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayB == IntPtr.Zero)
                id_tmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayB = JNIEnv.GetMethodID (class_ref, "tmsWriteParam", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[B)Z");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p1 = JNIEnv.NewString (p1);
            IntPtr native_p2 = JNIEnv.NewString (p2);
            IntPtr native_p3 = JNIEnv.NewString (p3);
            IntPtr native_p4 = JNIEnv.NewArray (p4);
            JValue* __args = stackalloc JValue [5];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (native_p1);
            __args [2] = new JValue (native_p2);
            __args [3] = new JValue (native_p3);
            __args [4] = new JValue (native_p4);
            var __rm = JNIEnv.CallBooleanMethod (Handle, id_tmsWriteParam_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayB, __args);
            JNIEnv.DeleteLocalRef (native_p0);
            JNIEnv.DeleteLocalRef (native_p1);
            JNIEnv.DeleteLocalRef (native_p2);
            JNIEnv.DeleteLocalRef (native_p3);
            if (p4 != null) {
                JNIEnv.CopyArray (native_p4, p4);
                JNIEnv.DeleteLocalRef (native_p4);
            }
            return __rm;
        }

        static Delegate? cb_unregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_;
#pragma warning disable 0169
        /// <summary>
        /// PPL_V delegate for n_UnregisterCallback, the counterpart of the registration delegate.
        /// </summary>
        static Delegate GetUnregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_Handler ()
        {
            if (cb_unregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_ == null)
                cb_unregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UnregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_);
            return cb_unregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_;
        }

        /// <summary>
        /// Wraps the Java callback object and passes it to the managed UnregisterCallback without
        /// taking its reference.
        /// </summary>
        static void n_UnregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sybeno.Pclservice.IPclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Sybeno.Pclservice.IPclServiceCallback? p0 = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclServiceCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.UnregisterCallback (p0!);
        }
#pragma warning restore 0169

        IntPtr id_unregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_;
        /// <summary>
        /// Calls unregisterCallback with the callback's handle. It passes a reference to the same
        /// Java object, matching how RegisterCallback passed it.
        /// </summary>
        public unsafe void UnregisterCallback (global::Com.Sybeno.Pclservice.IPclServiceCallback? p0)
        {
            if (id_unregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_ == IntPtr.Zero)
                id_unregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_ = JNIEnv.GetMethodID (class_ref, "unregisterCallback", "(Lcom/sybeno/pclservice/IPclServiceCallback;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_unregisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_, __args);
        }

    }
}
