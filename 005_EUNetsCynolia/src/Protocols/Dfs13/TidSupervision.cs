/*
 * Exposes the static operations of a Java class that work on a TID supervision file: creating it
 * from a terminal ID and serial number, checking and setting its lock, and reading it back as a
 * string. Each method packs its arguments into a stack-allocated JNI argument array and calls the
 * Java static method by name and signature through _members, then converts the result. Strings are
 * passed as new local references and freed in finally, while FileAccess and Context are passed by
 * their existing handles. No state is kept on the managed side, so nothing here enforces an order
 * between creating, locking and parsing.
 */
using System;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;
namespace EU.Nets.Cynolia.Protocols.Dfs13
{
    [global::Android.Runtime.RegisterAttribute("eu/nets/cynolia/protocols/dfs13/TidSupervision", DoNotGenerateAcw = true)]
    public class TidSupervision : global::Java.Lang.Object
    {
        /// <summary>
        /// Holds the JNI class reference and method IDs that all the static calls resolve through.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/protocols/dfs13/TidSupervision", typeof (TidSupervision));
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
        /// The runtime uses this when it wraps an existing Java object; transfer decides whether
        /// this wrapper owns the reference.
        /// </summary>
        protected TidSupervision(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        [global::Android.Runtime.RegisterAttribute(".ctor", "()V", "")]
        public unsafe TidSupervision() : base(global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means a Java object is bound, so none is created.
            if ((((global::Java.Lang.Object) (this)).Handle != global::System.IntPtr.Zero))
                return;
            // The Java object is created and its local reference is handed to this wrapper before
            // FinishCreateInstance completes construction, so any managed callback during
            // construction finds the peer.
            JniObjectReference native_ctor = _members.InstanceMethods.StartCreateInstance("()V", ((object) this).GetType(), null);
            SetHandle(native_ctor.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }
        [global::Android.Runtime.RegisterAttribute("createTIDSupervisionFile", "(Ljava/lang/String;Ljava/lang/String;Leu/nets/cynolia/log/FileAccess;Landroid/content/Context;)V", "")]
        public static unsafe void CreateTIDSupervisionFile(string? terminalID, string? terminalSerialNumber, global::EU.Nets.Cynolia.Log.FileAccess? fileAccess, global::Android.Content.Context? context)
        {
            IntPtr native_terminalID = JNIEnv.NewString (terminalID);
            IntPtr native_terminalSerialNumber = JNIEnv.NewString (terminalSerialNumber);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (native_terminalID);
                __args [1] = new JniArgumentValue (native_terminalSerialNumber);
                // A null peer is passed as a zero handle. No new reference is created for
                // fileAccess or context, so none is deleted later.
                __args [2] = new JniArgumentValue ((fileAccess == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fileAccess).Handle);
                __args [3] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                _members.StaticMethods.InvokeVoidMethod("createTIDSupervisionFile.(Ljava/lang/String;Ljava/lang/String;Leu/nets/cynolia/log/FileAccess;Landroid/content/Context;)V", __args);
            } finally {
                // These two deletes run whether or not the Java call throws, so repeated calls do
                // not use up the local reference table.
                JNIEnv.DeleteLocalRef (native_terminalID);
                JNIEnv.DeleteLocalRef (native_terminalSerialNumber);
                // Keeps both peers reachable until the call returns, so their handles stay valid
                // during it.
                GC.KeepAlive (fileAccess);
                GC.KeepAlive (context);
            }
        }
        [global::Android.Runtime.RegisterAttribute("isTIDSupervisionFileLocked", "(Leu/nets/cynolia/log/FileAccess;Landroid/content/Context;)Z", "")]
        public static unsafe bool IsTIDSupervisionFileLocked(global::EU.Nets.Cynolia.Log.FileAccess? fileAccess, global::Android.Content.Context? context)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((fileAccess == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fileAccess).Handle);
                __args [1] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                var __rm = _members.StaticMethods.InvokeBooleanMethod("isTIDSupervisionFileLocked.(Leu/nets/cynolia/log/FileAccess;Landroid/content/Context;)Z", __args);
                return __rm;
            } finally {
                GC.KeepAlive (fileAccess);
                GC.KeepAlive (context);
            }
        }
        [global::Android.Runtime.RegisterAttribute("lockTIDSupervisionFile", "(Leu/nets/cynolia/log/FileAccess;Landroid/content/Context;)V", "")]
        public static unsafe void LockTIDSupervisionFile(global::EU.Nets.Cynolia.Log.FileAccess? fileAccess, global::Android.Content.Context? context)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((fileAccess == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fileAccess).Handle);
                __args [1] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                _members.StaticMethods.InvokeVoidMethod("lockTIDSupervisionFile.(Leu/nets/cynolia/log/FileAccess;Landroid/content/Context;)V", __args);
            } finally {
                GC.KeepAlive (fileAccess);
                GC.KeepAlive (context);
            }
        }
        [global::Android.Runtime.RegisterAttribute("parseTIDFile", "(Leu/nets/cynolia/log/FileAccess;Landroid/content/Context;)Ljava/lang/String;", "")]
        public static unsafe string? ParseTIDFile(global::EU.Nets.Cynolia.Log.FileAccess? fileAccess, global::Android.Content.Context? context)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((fileAccess == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fileAccess).Handle);
                __args [1] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod("parseTIDFile.(Leu/nets/cynolia/log/FileAccess;Landroid/content/Context;)Ljava/lang/String;", __args);
                // GetString takes ownership of the returned local reference and deletes it after
                // conversion; a null Java result gives null.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                GC.KeepAlive (fileAccess);
                GC.KeepAlive (context);
            }
        }
    }
}
