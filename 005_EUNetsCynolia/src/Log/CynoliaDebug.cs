/*
 * Exposes a Java class to C# as a managed peer. A member cache is built once from the JNI class
 * name and this type, and every handle lookup and method call goes through it. The parameterless
 * constructor creates a new Java object and binds its handle to this wrapper; the protected
 * constructor wraps a reference that already exists. The two static methods turn their argument
 * into a JNI value and call a Java static void method by its name-and-signature key. They then
 * release any reference they created, or keep their argument alive until the call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Log
{
    // Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.log']/class[@name='CynoliaDebug']"
    [global::Android.Runtime.Register("eu/nets/cynolia/log/CynoliaDebug", DoNotGenerateAcw = true)]
    public class CynoliaDebug : global::Java.Lang.Object
    {
        /// <summary>
        /// JNI handle of the Java CynoliaDebug class, taken from the shared member cache.
        /// </summary>
        internal new static nint class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returns the same cache the static methods use, so calls made through the base class look
        /// up members on this Java class rather than on the base one.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// The base class compares this class handle and managed type with the object's actual type
        /// to tell a plain wrapper from a managed subclass. Both values come from the member cache.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override nint ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java reference that already exists. The transfer argument says whether this
        /// wrapper takes over the reference or leaves it with the caller.
        /// </summary>
        protected CynoliaDebug (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Static readonly, so it is built once when the type is first used and is then shared by
        /// every constructor and method in the class.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/log/CynoliaDebug", typeof (CynoliaDebug));

        // Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.log']/class[@name='CynoliaDebug']/constructor[@name='CynoliaDebug' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe CynoliaDebug () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Handle is already non-zero when the peer was bound before this body runs. In that
            // case a second Java object must not be created.
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "()V";
            // GetType() is passed so that a managed subclass gets its own Java type created rather
            // than plain CynoliaDebug.
            var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
            // The local reference returned by StartCreateInstance is handed to this wrapper, which
            // owns it from here on. FinishCreateInstance is called only after this, so it sees the
            // wrapper already bound.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance (__id, this, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.log']/class[@name='CynoliaDebug']/method[@name='Print' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("Print", "(Ljava/lang/String;)V", "")]
        public unsafe static void Print (string? message)
        {
            const string __id = "Print.(Ljava/lang/String;)V";
            // A null message becomes a zero handle, so Java receives a null String. This method
            // owns the new local reference and deletes it in the finally block, even when the Java
            // call throws.
            var native_message = JNIEnv.NewString (message);
            try {
                // A one-slot argument array on the stack, matching the single String parameter in
                // the signature key.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_message);
                _members.StaticMethods.InvokeVoidMethod (__id, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_message);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.log']/class[@name='CynoliaDebug']/method[@name='setTraceLevel' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.log.enTraceLevel']]"
        [Register ("setTraceLevel", "(Leu/nets/cynolia/log/enTraceLevel;)V", "")]
        public unsafe static void SetTraceLevel (global::EU.Nets.Cynolia.Log.EnTraceLevel trLevel)
        {
            const string __id = "setTraceLevel.(Leu/nets/cynolia/log/enTraceLevel;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null level is passed to Java as a null reference. Otherwise the wrapper's
                // existing handle is passed as is, so no new reference is created and nothing
                // needs deleting afterwards.
                __args [0] = new JniArgumentValue (trLevel == null ? IntPtr.Zero : ((global::Java.Lang.Object) trLevel).Handle);
                _members.StaticMethods.InvokeVoidMethod (__id, __args);
            } finally {
                // Keeps the managed wrapper reachable until the Java call returns, so its handle
                // cannot be released while Java may still be reading the argument.
                global::System.GC.KeepAlive (trLevel);
            }
        }
    }
}
