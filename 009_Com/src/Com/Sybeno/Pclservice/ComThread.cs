/*
 * Exposes the Java class com/sybeno/pclservice/ComThread, an abstract subclass of
 * java.lang.Thread, to managed code by routing every member through JNI via the shared _members
 * table. CheckIdle and CheckInterruption call the Java methods. The n_ callbacks, which the
 * Get...Handler methods hand to the runtime, let calls from Java reach managed overrides. MIdle
 * and MStopping read and write the Java object's AtomicBoolean fields directly, so Java and
 * managed code share the same flag objects. ComThreadInvoker supplies a concrete type for wrapping
 * Java instances, because ComThread is abstract.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Util.Concurrent.Atomic;

namespace Com.Sybeno.Pclservice
{
    [Register("com/sybeno/pclservice/ComThread", DoNotGenerateAcw = true)]
    public abstract class ComThread : Java.Lang.Thread
    {
        /// <summary>
        /// Raw JNI handle of the Java class, taken from _members; 'new' hides the inherited Thread
        /// value so lookups use this class.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override Java.Interop.JniPeerMembers JniPeerMembers => _members;

        /// <summary>
        /// ThresholdClass and ThresholdType let the base machinery tell whether the runtime object
        /// is exactly this type or a managed subclass, which decides how virtual invocations are
        /// dispatched.
        /// </summary>
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Wraps an existing Java reference; transfer says whether this wrapper takes over the JNI
        /// reference or leaves it with the caller.
        /// </summary>
        protected ComThread(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe ComThread() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means a Java object is already attached to this instance, so no new
            // Java object is created.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                // Passing GetType() rather than typeof(ComThread) lets a managed subclass create
                // the Java class registered for that subclass.
                JniObjectReference _result = _members.InstanceMethods.StartCreateInstance("()V", this.GetType(), null);
                // The local reference is handed to this wrapper before FinishCreateInstance runs
                // the Java constructor on it.
                SetHandle(_result.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            finally
            {
            }
        }

        [Register("checkIdle", "(Ljava/lang/InterruptedException;)Z", "GetCheckIdle_Ljava_lang_InterruptedException_Handler")]
        protected virtual unsafe bool CheckIdle(global::Java.Lang.InterruptedException? e)
        {
            try
            {
                var __args = stackalloc JniArgumentValue[1];
                // A null e is passed to Java as a null reference.
                __args[0] = new JniArgumentValue(((object?)e) == null ? IntPtr.Zero : ((global::Java.Lang.Throwable)e).Handle);
                // The id is the method name plus its JNI signature; the call is dispatched
                // virtually, so a Java override of checkIdle runs and its boolean is returned.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod("checkIdle.(Ljava/lang/InterruptedException;)Z", this, __args);
                return __rm;
            }
            finally
            {
                // Keeps e reachable until the JNI call has finished using its handle.
                GC.KeepAlive(e);
            }
        }

        /// <summary>
        /// Named in the Register attribute above; builds the marshaling delegate on first request
        /// and keeps it in a static field, so the same delegate stays alive and is reused.
        /// </summary>
        static Delegate GetCheckIdle_Ljava_lang_InterruptedException_Handler()
        {
            if (cb_checkIdle_Ljava_lang_InterruptedException_ == null)
                cb_checkIdle_Ljava_lang_InterruptedException_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_Z)n_CheckIdle_Ljava_lang_InterruptedException_);
            return cb_checkIdle_Ljava_lang_InterruptedException_;
        }

        [Register("checkInterruption", "(Ljava/lang/InterruptedException;)Z", "GetCheckInterruption_Ljava_lang_InterruptedException_Handler")]
        protected virtual unsafe bool CheckInterruption(global::Java.Lang.InterruptedException? e)
        {
            try
            {
                var __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(((object?)e) == null ? IntPtr.Zero : ((global::Java.Lang.Throwable)e).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod("checkInterruption.(Ljava/lang/InterruptedException;)Z", this, __args);
                return __rm;
            }
            finally
            {
                GC.KeepAlive(e);
            }
        }

        static Delegate GetCheckInterruption_Ljava_lang_InterruptedException_Handler()
        {
            if (cb_checkInterruption_Ljava_lang_InterruptedException_ == null)
                cb_checkInterruption_Ljava_lang_InterruptedException_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_Z)n_CheckInterruption_Ljava_lang_InterruptedException_);
            return cb_checkInterruption_Ljava_lang_InterruptedException_;
        }

        /// <summary>
        /// Entry point for calls from Java: looks up the managed objects for the incoming handles
        /// without taking ownership of them, then calls the virtual CheckIdle so a managed override
        /// runs; a null native_e becomes a null e.
        /// </summary>
        static bool n_CheckIdle_Ljava_lang_InterruptedException_(IntPtr jnienv, IntPtr native__this, IntPtr native_e)
        {
            Com.Sybeno.Pclservice.ComThread __this = global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.ComThread>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Java.Lang.InterruptedException? e = global::Java.Lang.Object.GetObject<global::Java.Lang.InterruptedException>(native_e, JniHandleOwnership.DoNotTransfer);
            return __this.CheckIdle(e);
        }

        static bool n_CheckInterruption_Ljava_lang_InterruptedException_(IntPtr jnienv, IntPtr native__this, IntPtr native_e)
        {
            Com.Sybeno.Pclservice.ComThread __this = global::Java.Lang.Object.GetObject<Com.Sybeno.Pclservice.ComThread>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Java.Lang.InterruptedException? e = global::Java.Lang.Object.GetObject<global::Java.Lang.InterruptedException>(native_e, JniHandleOwnership.DoNotTransfer);
            return __this.CheckInterruption(e);
        }

        /// <summary>
        /// Cached delegates; null until the matching handler is first requested.
        /// </summary>
        private static Delegate cb_checkIdle_Ljava_lang_InterruptedException_;
        private static Delegate cb_checkInterruption_Ljava_lang_InterruptedException_;

        [Register("TAG")]
        protected const string Tag = "PCLSERVICELIB_2.21.01";
        
        [Register("mIdle")]
        protected AtomicBoolean? MIdle
        {
            get
            {
                // Each get queries the Java field again and returns a wrapper for the
                // AtomicBoolean it currently holds, or null when the field is null.
                const string __id = "mIdle.Ljava/util/concurrent/atomic/AtomicBoolean;";
                var __v = _members.InstanceFields.GetObjectValue(__id, this);
                return global::Java.Lang.Object.GetObject<AtomicBoolean>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                const string __id = "mIdle.Ljava/util/concurrent/atomic/AtomicBoolean;";
                // The value is turned into a local JNI reference only for the assignment; the
                // finally block deletes it so local references don't pile up, while the Java field
                // keeps its own reference.
                IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue(__id, this, new JniObjectReference(native_value));
                }
                finally
                {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        [Register("mStopping")]
        protected AtomicBoolean? MStopping
        {
            get
            {
                // Same field access pattern as MIdle, applied to the Java mStopping field.
                const string __id = "mStopping.Ljava/util/concurrent/atomic/AtomicBoolean;";
                var __v = _members.InstanceFields.GetObjectValue(__id, this);
                return global::Java.Lang.Object.GetObject<AtomicBoolean>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                const string __id = "mStopping.Ljava/util/concurrent/atomic/AtomicBoolean;";
                IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue(__id, this, new JniObjectReference(native_value));
                }
                finally
                {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Binds member lookups to the Java class name; every id string above is resolved against
        /// this class.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/sybeno/pclservice/ComThread", typeof(ComThread));
    }

    [global::Android.Runtime.Register("com/sybeno/pclservice/ComThread", DoNotGenerateAcw=true)]
    internal class ComThreadInvoker : ComThread {

        public ComThreadInvoker(IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
        {
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        static readonly JniPeerMembers _members;

        /// <summary>
        /// Its own _members ties the Java class to typeof(ComThreadInvoker), so ThresholdType
        /// reports the invoker type.
        /// </summary>
        static ComThreadInvoker ()
        {
            _members = new XAPeerMembers ("com/sybeno/pclservice/ComThread", typeof (ComThreadInvoker));
        }

    }
}
