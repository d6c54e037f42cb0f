/*
 * Wraps a Java object that holds a byte array and a type string, so managed code can read and
 * write both through JNI. Managed calls go out through the shared _members table to the Java
 * method named in each descriptor, turning strings and byte arrays into JNI local references and
 * freeing them afterwards. The static n_ methods carry calls the other way: Java calls one, it
 * finds the managed peer and calls the virtual member, so a managed subclass can override it. Each
 * Get…Handler method builds its delegate once and caches it in a static field.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Diagnostics;
namespace EU.Nets.Cynolia.Protocols.Dfs13
{
    /// <summary>
    /// DoNotGenerateAcw tells the Android runtime that the Java class already exists, so no Java
    /// wrapper is produced for this type.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("eu/nets/cynolia/protocols/dfs13/TLDDataObject", DoNotGenerateAcw = true)]
    public class TLDDataObject : global::Java.Lang.Object
    {
        /// <summary>
        /// Caches the JNI class and method IDs; every member below looks up its Java method by a
        /// name-plus-signature id string.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/TLDDataObject", typeof (TLDDataObject));
        /// <summary>
        /// Each cached delegate stays null until its handler first runs, and is reused after that.
        /// </summary>
        private static global::System.Delegate? cb_getTldTypeAsString;
        private static global::System.Delegate? cb_setTldTypeAsString_Ljava_lang_String_;
        private static global::System.Delegate? cb_getTldField;
        private static global::System.Delegate? cb_setTldField_arrayB;
        internal new static nint class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override nint ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }
        /// <summary>
        /// The runtime uses this when it wraps an existing Java object; transfer says whether this
        /// wrapper takes ownership of the reference.
        /// </summary>
        protected TLDDataObject(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        [global::Android.Runtime.RegisterAttribute(".ctor", "([BLjava/lang/String;)V", "")]
        public unsafe TLDDataObject(byte[]? tldField, string? tldTypeAsString) : base(global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already bound, so creating a second one
            // would orphan it.
            if ((((global::Java.Lang.Object) (this)).Handle != global::System.IntPtr.Zero))
                return;
            // A null array or string becomes a zero reference, which Java receives as null.
            IntPtr native_tldField = JNIEnv.NewArray (tldField);
            IntPtr native_tldTypeAsString = JNIEnv.NewString (tldTypeAsString);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_tldField);
                __args [1] = new JniArgumentValue (native_tldTypeAsString);
                // For this exact type, StartCreateInstance runs the Java constructor. For a
                // managed subclass it only allocates the object, and FinishCreateInstance runs the
                // constructor after SetHandle, so callbacks from it already find this peer.
                JniObjectReference native_ctor = _members.InstanceMethods.StartCreateInstance("([BLjava/lang/String;)V", ((object) this).GetType(), __args);
                SetHandle(native_ctor.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("([BLjava/lang/String;)V", this, __args);
            } finally {
                // The Java array's contents are copied back, so element changes made by the Java
                // constructor show up in tldField; a null array had no reference to free.
                if (tldField != null) {
                    JNIEnv.CopyArray (native_tldField, tldField);
                    JNIEnv.DeleteLocalRef (native_tldField);
                }
                JNIEnv.DeleteLocalRef (native_tldTypeAsString);
                // Keeps the managed array reachable until the copy-back has finished.
                GC.KeepAlive (tldField);
            }
        }
        /// <summary>
        /// Used when native methods are registered for a managed subclass. The delegate is created
        /// on the first call and shared by later ones, the same pattern as the other three
        /// handlers.
        /// </summary>
        static Delegate GetGetTldTypeAsStringHandler ()
        {
            if (cb_getTldTypeAsString == null)
                cb_getTldTypeAsString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTldTypeAsString);
            return cb_getTldTypeAsString;
        }

        /// <summary>
        /// Finds the managed peer without taking ownership of the Java reference and returns a new
        /// local reference to the string, or zero for null.
        /// </summary>
        static IntPtr n_GetTldTypeAsString (IntPtr jnienv, IntPtr native__this)
        {
            TLDDataObject __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Protocols.Dfs13.TLDDataObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString (__this.TldTypeAsString);
        }

        static Delegate GetSetTldTypeAsString_Ljava_lang_String_Handler ()
        {
            if (cb_setTldTypeAsString_Ljava_lang_String_ == null)
                cb_setTldTypeAsString_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTldTypeAsString_Ljava_lang_String_);
            return cb_setTldTypeAsString_Ljava_lang_String_;
        }

        /// <summary>
        /// The caller keeps ownership of native_tldTypeAsString, so it is converted but not
        /// deleted.
        /// </summary>
        static void n_SetTldTypeAsString_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tldTypeAsString)
        {
            TLDDataObject __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Protocols.Dfs13.TLDDataObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? tldTypeAsString = JNIEnv.GetString (native_tldTypeAsString, JniHandleOwnership.DoNotTransfer)!;
            __this.TldTypeAsString = tldTypeAsString;
        }

        /// <summary>
        /// Both accessors dispatch virtually, so an override on either side is honoured. The getter
        /// owns the returned local reference, which GetString frees after conversion; a null Java
        /// string gives null.
        /// </summary>
        public virtual unsafe string? TldTypeAsString {
            [global::Android.Runtime.RegisterAttribute("getTldTypeAsString", "()Ljava/lang/String;", "GetGetTldTypeAsStringHandler")]
            get {
                const string __id = "getTldTypeAsString.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.RegisterAttribute("setTldTypeAsString", "(Ljava/lang/String;)V", "GetSetTldTypeAsString_Ljava_lang_String_Handler")]
            set {
                const string __id = "setTldTypeAsString.(Ljava/lang/String;)V";
                // The temporary Java string is deleted in finally even if the Java setter throws.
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

        static Delegate GetGetTldFieldHandler ()
        {
            if (cb_getTldField == null)
                cb_getTldField = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTldField);
            return cb_getTldField;
        }

        static IntPtr n_GetTldField (IntPtr jnienv, IntPtr native__this)
        {
            TLDDataObject __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Protocols.Dfs13.TLDDataObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The managed result is copied into a new Java array; a null result gives a zero
            // reference.
            return JNIEnv.NewArray (__this.GetTldField ());
        }

        [global::Android.Runtime.RegisterAttribute("getTldField", "()[B", "GetGetTldFieldHandler")]
        public virtual unsafe byte[]? GetTldField ()
        {
            const string __id = "getTldField.()[B";
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
        }

        static Delegate GetSetTldField_arrayBHandler ()
        {
            if (cb_setTldField_arrayB == null)
                cb_setTldField_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTldField_arrayB);
            return cb_setTldField_arrayB;
        }

        static void n_SetTldField_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_tldField)
        {
            TLDDataObject __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Protocols.Dfs13.TLDDataObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The caller's array is copied in and copied back after the override runs, so element
            // changes reach the Java caller; its reference is not owned here and is not deleted.
            byte[]? tldField = (byte[]?) JNIEnv.GetArray (native_tldField, JniHandleOwnership.DoNotTransfer, typeof (byte));
            __this.SetTldField (tldField);
            if (tldField != null)
                JNIEnv.CopyArray (tldField, native_tldField);
        }

        [global::Android.Runtime.RegisterAttribute("setTldField", "([B)V", "GetSetTldField_arrayBHandler")]
        public virtual unsafe void SetTldField (byte[]? tldField)
        {
            const string __id = "setTldField.([B)V";
            IntPtr native_tldField = JNIEnv.NewArray (tldField);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_tldField);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                if (tldField != null) {
                    JNIEnv.CopyArray (native_tldField, tldField);
                    JNIEnv.DeleteLocalRef (native_tldField);
                }
                GC.KeepAlive (tldField);
            }
        }
    }
}
