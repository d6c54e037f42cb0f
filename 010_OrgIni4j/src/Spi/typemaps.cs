/*
 * Bridges .NET code to the Java classes org/ini4j/spi/AbstractBeanInvocationHandler and
 * org/ini4j/spi/BeanTool through JNI. Most managed methods pack their arguments into a
 * stack-allocated JniArgumentValue array and call the Java method named by a "name.signature" key
 * through a static JniPeerMembers table shared by the class, then wrap any returned reference as a
 * managed peer. Calls from Java into overridable BeanTool methods take the reverse path: a
 * Register attribute names a static handler getter, which lazily builds and caches a delegate to
 * an n_ method that turns raw handles back into managed objects and calls the virtual method. Java
 * strings made for a call are freed in finally blocks, and GC.KeepAlive holds argument peers until
 * the Java call has returned.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Ini4j.Spi
{
    /// <summary>
    /// Concrete managed peer for the abstract Java handler class, so the runtime can wrap a Java
    /// instance of it when no managed subclass exists. DoNotGenerateAcw keeps the runtime from
    /// emitting a Java wrapper class for this type, so it binds directly to the existing Java
    /// class. Each override forwards to the Java object's own implementation through
    /// InvokeAbstract* calls rather than running managed logic.
    /// </summary>
    [global::Android.Runtime.Register ("org/ini4j/spi/AbstractBeanInvocationHandler", DoNotGenerateAcw=true)]
    internal class AbstractBeanInvocationHandlerInvoker : Org.Ini4j.Spi.AbstractBeanInvocationHandler {
        /// <summary>
        /// Wraps an existing Java reference; transfer tells the base class whether it takes over
        /// that reference or leaves it to the caller.
        /// </summary>
        public AbstractBeanInvocationHandlerInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
        {
        }

        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // Returning this class's own table makes the base invocation helpers resolve method
            // IDs against the handler's Java class.
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            // Reports the managed type recorded in _members, which is this invoker type.
            get { return _members.ManagedPeerType; }
        }

        [global::Android.Runtime.Register ("getPropertySpi", "(Ljava/lang/String;Ljava/lang/Class;)Ljava/lang/Object;", "GetGetPropertySpi_Ljava_lang_String_Ljava_lang_Class_Handler")]
        protected override unsafe global::Java.Lang.Object? GetPropertySpi (string? p0, global::Java.Lang.Class? p1)
        {
            // Creates a Java string local reference for the key; it is deleted in finally so it is
            // released even when the Java call throws.
            var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            try {
                // Two slots, filled in the order of the JNI signature: String first, then Class.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
                __args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
                // A null Class is passed as a zero handle, which Java receives as null.
                __args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                // The key joins the Java method name and its JNI signature; _members resolves and
                // caches the method ID under that key.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getPropertySpi.(Ljava/lang/String;Ljava/lang/Class;)Ljava/lang/Object;", this, __args);
                // TransferLocalRef lets the wrapper take over the local reference returned by the
                // call, so it is not left alive; a zero handle yields null.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            } finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				// Only p1's raw handle went into the argument array, so without this the peer
				// could be collected and its reference released before Java finished using it.
				global::System.GC.KeepAlive (p1);
            }
        }

        [global::Android.Runtime.Register ("hasPropertySpi", "(Ljava/lang/String;)Z", "GetHasPropertySpi_Ljava_lang_String_Handler")]
        protected override unsafe bool HasPropertySpi (string? p0)
        {
            var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                __args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
                // A boolean needs no handle conversion, so the JNI result is returned as-is.
                var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("hasPropertySpi.(Ljava/lang/String;)Z", this, __args);
                return __rm;
            } finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        [global::Android.Runtime.Register ("setPropertySpi", "(Ljava/lang/String;Ljava/lang/Object;Ljava/lang/Class;)V", "GetSetPropertySpi_Ljava_lang_String_Ljava_lang_Object_Ljava_lang_Class_Handler")]
        protected override unsafe void SetPropertySpi (string? p0, global::Java.Lang.Object? p1, global::Java.Lang.Class? p2)
        {
            var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            try {
                // Three slots in signature order: name string, value object, and the value's
                // Class.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
                __args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
                __args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                __args [2] = new global::Java.Interop.JniArgumentValue ((p2 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
                // Void call; any Java exception propagates out after the finally block frees the
                // string and keeps both peers alive up to this point.
                _members.InstanceMethods.InvokeAbstractVoidMethod ("setPropertySpi.(Ljava/lang/String;Ljava/lang/Object;Ljava/lang/Class;)V", this, __args);
            } finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
            }
        }

        /// <summary>
        /// One static table per class: the JNI class name tells where method IDs are looked up, and
        /// typeof names the managed peer type.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/ini4j/spi/AbstractBeanInvocationHandler", typeof (global::Org.Ini4j.Spi.AbstractBeanInvocationHandlerInvoker));
    }

    /// <summary>
    /// Managed peer for the Java BeanTool class. Its virtual methods can be overridden in managed
    /// subclasses, and Java calls into them are routed back through the n_ handlers below.
    /// </summary>
    [global::Android.Runtime.Register ("org/ini4j/spi/BeanTool", DoNotGenerateAcw=true)]
    public class BeanTool : global::Java.Lang.Object {

        /// <summary>
        /// Raw handle of the Java class reference held by _members; new hides the base member of
        /// the same name.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            // Java class handle used by the base class together with ThresholdType when choosing
            // how to dispatch calls.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime to wrap a BeanTool object that already exists in Java.
        /// </summary>
        protected BeanTool (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

        // Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j.spi']/class[@name='BeanTool']/constructor[@name='BeanTool' and count(parameter)=0]"
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe BeanTool () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already bound to this peer, so creating
            // another one would leave a second Java instance unused.
            if (Handle != IntPtr.Zero)
                return;

            // Creation is split in two: StartCreateInstance allocates the Java object for the
            // runtime type from GetType(), which may be a managed subclass, then SetHandle binds
            // it to this peer before FinishCreateInstance runs the no-argument Java constructor.
            var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }

        public static unsafe global::Org.Ini4j.Spi.BeanTool Instance {
            // Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='BeanTool']/method[@name='getInstance' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getInstance", "()Lorg/ini4j/spi/BeanTool;", "")]
            get {
                // Static Java call, so no instance is passed; the returned reference is wrapped
                // with TransferLocalRef like other object results.
                const string __id = "getInstance.()Lorg/ini4j/spi/BeanTool;";
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
                return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.BeanTool> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached delegate for the Java-to-managed path of the (Object, BeanAccess) inject
        /// overload; it stays null until first requested.
        /// </summary>
        static Delegate? cb_inject_Ljava_lang_Object_Lorg_ini4j_spi_BeanAccess_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute of Inject; called when Java needs the native entry point
        /// for a managed override.
        /// </summary>
        static Delegate GetInject_Ljava_lang_Object_Lorg_ini4j_spi_BeanAccess_Handler ()
        {
            // Lazy creation without a lock: two first calls at the same time can each build a
            // delegate, and the later assignment is the one kept.
            if (cb_inject_Ljava_lang_Object_Lorg_ini4j_spi_BeanAccess_ == null)
                cb_inject_Ljava_lang_Object_Lorg_ini4j_spi_BeanAccess_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Inject_Ljava_lang_Object_Lorg_ini4j_spi_BeanAccess_);
            return cb_inject_Ljava_lang_Object_Lorg_ini4j_spi_BeanAccess_;
        }

        /// <summary>
        /// Entry point from Java. The handles belong to the calling JNI frame, so every conversion
        /// uses DoNotTransfer and leaves them to Java.
        /// </summary>
        static void n_Inject_Ljava_lang_Object_Lorg_ini4j_spi_BeanAccess_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bean, IntPtr native_props)
        {
            global::Org.Ini4j.Spi.BeanTool __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.BeanTool> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            global::Java.Lang.Object? bean = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_bean, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Org.Ini4j.Spi.IBeanAccess? props = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IBeanAccess> (native_props, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // Calls through the virtual method, so a managed subclass's override of Inject is the
            // code that runs.
            __this.Inject (bean, props);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='BeanTool']/method[@name='inject' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='org.ini4j.spi.BeanAccess']]"
        [global::Android.Runtime.Register ("inject", "(Ljava/lang/Object;Lorg/ini4j/spi/BeanAccess;)V", "GetInject_Ljava_lang_Object_Lorg_ini4j_spi_BeanAccess_Handler")]
        public virtual unsafe void Inject (global::Java.Lang.Object? bean, global::Org.Ini4j.Spi.IBeanAccess? props)
        {
            const string __id = "inject.(Ljava/lang/Object;Lorg/ini4j/spi/BeanAccess;)V";
            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
                __args [0] = new global::Java.Interop.JniArgumentValue ((bean == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bean).Handle);
                __args [1] = new global::Java.Interop.JniArgumentValue ((props == null) ? IntPtr.Zero : ((global::Java.Lang.Object) props).Handle);
                // InvokeVirtualVoidMethod dispatches virtually when the peer's type is BeanTool
                // itself; for a managed subclass it calls the Java BeanTool implementation
                // non-virtually, so a base call from an override does not loop back into it.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
				global::System.GC.KeepAlive (bean);
				global::System.GC.KeepAlive (props);
            }
        }

        /// <summary>
        /// Cache for the second inject overload, whose Java parameters come in the reverse order
        /// (BeanAccess, Object); the two are told apart only by their JNI signatures.
        /// </summary>
        static Delegate? cb_inject_Lorg_ini4j_spi_BeanAccess_Ljava_lang_Object_;
#pragma warning disable 0169
        static Delegate GetInject_Lorg_ini4j_spi_BeanAccess_Ljava_lang_Object_Handler ()
        {
            if (cb_inject_Lorg_ini4j_spi_BeanAccess_Ljava_lang_Object_ == null)
                cb_inject_Lorg_ini4j_spi_BeanAccess_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Inject_Lorg_ini4j_spi_BeanAccess_Ljava_lang_Object_);
            return cb_inject_Lorg_ini4j_spi_BeanAccess_Ljava_lang_Object_;
        }

        /// <summary>
        /// Arguments arrive as props then bean, matching the Java signature of this overload.
        /// </summary>
        static void n_Inject_Lorg_ini4j_spi_BeanAccess_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_props, IntPtr native_bean)
        {
            global::Org.Ini4j.Spi.BeanTool __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.BeanTool> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            global::Org.Ini4j.Spi.IBeanAccess? props = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IBeanAccess> (native_props, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.Object? bean = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_bean, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // Resolves to the (IBeanAccess, Object) overload because props is typed IBeanAccess.
            __this.Inject (props, bean);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='BeanTool']/method[@name='inject' and count(parameter)=2 and parameter[1][@type='org.ini4j.spi.BeanAccess'] and parameter[2][@type='java.lang.Object']]"
        [global::Android.Runtime.Register ("inject", "(Lorg/ini4j/spi/BeanAccess;Ljava/lang/Object;)V", "GetInject_Lorg_ini4j_spi_BeanAccess_Ljava_lang_Object_Handler")]
        public virtual unsafe void Inject (global::Org.Ini4j.Spi.IBeanAccess? props, global::Java.Lang.Object? bean)
        {
            const string __id = "inject.(Lorg/ini4j/spi/BeanAccess;Ljava/lang/Object;)V";
            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
                __args [0] = new global::Java.Interop.JniArgumentValue ((props == null) ? IntPtr.Zero : ((global::Java.Lang.Object) props).Handle);
                __args [1] = new global::Java.Interop.JniArgumentValue ((bean == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bean).Handle);
                // Same virtual dispatch as the other overload, using this overload's signature
                // key.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
				global::System.GC.KeepAlive (props);
				global::System.GC.KeepAlive (bean);
            }
        }

        static Delegate? cb_parse_Ljava_lang_String_Ljava_lang_Class_;
#pragma warning disable 0169
        static Delegate GetParse_Ljava_lang_String_Ljava_lang_Class_Handler ()
        {
            if (cb_parse_Ljava_lang_String_Ljava_lang_Class_ == null)
                cb_parse_Ljava_lang_String_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Parse_Ljava_lang_String_Ljava_lang_Class_);
            return cb_parse_Ljava_lang_String_Ljava_lang_Class_;
        }

        static IntPtr n_Parse_Ljava_lang_String_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value, IntPtr native_clazz)
        {
            global::Org.Ini4j.Spi.BeanTool __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.BeanTool> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            // Copies the Java string into a managed string; a null Java reference gives null.
            string? value = global::Android.Runtime.JNIEnv.GetString (native_value, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.Class? clazz = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_clazz, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.Object? __ret = __this.Parse (value, clazz);
            // Returns a new local reference for Java to own; a null result becomes a zero handle.
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='BeanTool']/method[@name='parse' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Class&lt;T&gt;']]"
        [global::Android.Runtime.Register ("parse", "(Ljava/lang/String;Ljava/lang/Class;)Ljava/lang/Object;", "GetParse_Ljava_lang_String_Ljava_lang_Class_Handler")]
        [global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T"})]
        public virtual unsafe global::Java.Lang.Object? Parse (string? value, global::Java.Lang.Class? clazz)
        {
            // Java's type parameter T is erased, so the result arrives as Java.Lang.Object and the
            // caller must convert it to the type named by clazz.
            const string __id = "parse.(Ljava/lang/String;Ljava/lang/Class;)Ljava/lang/Object;";
            // Local string reference for value, deleted in finally after the call.
            var native_value = global::Android.Runtime.JNIEnv.NewString (value);
            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
                __args [0] = new global::Java.Interop.JniArgumentValue (native_value);
                __args [1] = new global::Java.Interop.JniArgumentValue ((clazz == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // The returned local reference is handed to the wrapper, so nothing further needs
                // deleting here.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            } finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				global::System.GC.KeepAlive (clazz);
            }
        }

        static Delegate? cb_parseSpecialValue_Ljava_lang_String_Ljava_lang_Class_;
#pragma warning disable 0169
        static Delegate GetParseSpecialValue_Ljava_lang_String_Ljava_lang_Class_Handler ()
        {
            if (cb_parseSpecialValue_Ljava_lang_String_Ljava_lang_Class_ == null)
                cb_parseSpecialValue_Ljava_lang_String_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_ParseSpecialValue_Ljava_lang_String_Ljava_lang_Class_);
            return cb_parseSpecialValue_Ljava_lang_String_Ljava_lang_Class_;
        }

        static IntPtr n_ParseSpecialValue_Ljava_lang_String_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value, IntPtr native_clazz)
        {
            global::Org.Ini4j.Spi.BeanTool __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.BeanTool> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            // Same conversion as in the parse handler: value is copied and clazz wrapped without
            // taking ownership.
            string? value = global::Android.Runtime.JNIEnv.GetString (native_value, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.Class? clazz = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_clazz, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // The protected virtual is reached from here, so a managed override of
            // ParseSpecialValue also answers calls made from Java.
            global::Java.Lang.Object? __ret = __this.ParseSpecialValue (value, clazz);
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='BeanTool']/method[@name='parseSpecialValue' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Class&lt;T&gt;']]"
        [global::Android.Runtime.Register ("parseSpecialValue", "(Ljava/lang/String;Ljava/lang/Class;)Ljava/lang/Object;", "GetParseSpecialValue_Ljava_lang_String_Ljava_lang_Class_Handler")]
        protected virtual unsafe global::Java.Lang.Object? ParseSpecialValue (string? value, global::Java.Lang.Class? clazz)
        {
            // Same call pattern as Parse, only under the parseSpecialValue signature key.
            const string __id = "parseSpecialValue.(Ljava/lang/String;Ljava/lang/Class;)Ljava/lang/Object;";
            var native_value = global::Android.Runtime.JNIEnv.NewString (value);
            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
                __args [0] = new global::Java.Interop.JniArgumentValue (native_value);
                __args [1] = new global::Java.Interop.JniArgumentValue ((clazz == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
                // As in Parse, the erased T result comes back as Java.Lang.Object.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            } finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				global::System.GC.KeepAlive (clazz);
            }
        }

        static Delegate? cb_proxy_Ljava_lang_Class_Lorg_ini4j_spi_BeanAccess_;
#pragma warning disable 0169
        static Delegate GetProxy_Ljava_lang_Class_Lorg_ini4j_spi_BeanAccess_Handler ()
        {
            if (cb_proxy_Ljava_lang_Class_Lorg_ini4j_spi_BeanAccess_ == null)
                cb_proxy_Ljava_lang_Class_Lorg_ini4j_spi_BeanAccess_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Proxy_Ljava_lang_Class_Lorg_ini4j_spi_BeanAccess_);
            return cb_proxy_Ljava_lang_Class_Lorg_ini4j_spi_BeanAccess_;
        }

        static IntPtr n_Proxy_Ljava_lang_Class_Lorg_ini4j_spi_BeanAccess_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clazz, IntPtr native_props)
        {
            global::Org.Ini4j.Spi.BeanTool __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.BeanTool> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            global::Java.Lang.Class? clazz = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_clazz, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // props is wrapped as the IBeanAccess interface type, so the managed override receives
            // an interface reference.
            global::Org.Ini4j.Spi.IBeanAccess? props = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IBeanAccess> (native_props, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.Object? __ret = __this.Proxy (clazz, props);
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='BeanTool']/method[@name='proxy' and count(parameter)=2 and parameter[1][@type='java.lang.Class&lt;T&gt;'] and parameter[2][@type='org.ini4j.spi.BeanAccess']]"
        [global::Android.Runtime.Register ("proxy", "(Ljava/lang/Class;Lorg/ini4j/spi/BeanAccess;)Ljava/lang/Object;", "GetProxy_Ljava_lang_Class_Lorg_ini4j_spi_BeanAccess_Handler")]
        [global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T"})]
        public virtual unsafe global::Java.Lang.Object? Proxy (global::Java.Lang.Class? clazz, global::Org.Ini4j.Spi.IBeanAccess? props)
        {
            // Arguments are a Class and a BeanAccess; neither is a string, so no local reference
            // needs deleting and finally only keeps the peers alive.
            const string __id = "proxy.(Ljava/lang/Class;Lorg/ini4j/spi/BeanAccess;)Ljava/lang/Object;";
            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
                __args [0] = new global::Java.Interop.JniArgumentValue ((clazz == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
                __args [1] = new global::Java.Interop.JniArgumentValue ((props == null) ? IntPtr.Zero : ((global::Java.Lang.Object) props).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the Java result; its actual type is whatever the Java method returns for
                // clazz, exposed here as Java.Lang.Object.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            } finally {
				global::System.GC.KeepAlive (clazz);
				global::System.GC.KeepAlive (props);
            }
        }

        static Delegate? cb_zero_Ljava_lang_Class_;
#pragma warning disable 0169
        static Delegate GetZero_Ljava_lang_Class_Handler ()
        {
            if (cb_zero_Ljava_lang_Class_ == null)
                cb_zero_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Zero_Ljava_lang_Class_);
            return cb_zero_Ljava_lang_Class_;
        }

        /// <summary>
        /// Single-argument handler, hence the _JniMarshal_PPL_L delegate shape: environment, this,
        /// one reference argument, reference result.
        /// </summary>
        static IntPtr n_Zero_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clazz)
        {
            global::Org.Ini4j.Spi.BeanTool __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.BeanTool> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            global::Java.Lang.Class? clazz = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_clazz, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.Object? __ret = __this.Zero (clazz);
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j.spi']/class[@name='BeanTool']/method[@name='zero' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
        [global::Android.Runtime.Register ("zero", "(Ljava/lang/Class;)Ljava/lang/Object;", "GetZero_Ljava_lang_Class_Handler")]
        [global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T"})]
        public virtual unsafe global::Java.Lang.Object? Zero (global::Java.Lang.Class? clazz)
        {
            // The key selects the one-argument zero method taking a Class.
            const string __id = "zero.(Ljava/lang/Class;)Ljava/lang/Object;";
            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                __args [0] = new global::Java.Interop.JniArgumentValue ((clazz == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // A zero handle from Java comes back as null.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            } finally {
				global::System.GC.KeepAlive (clazz);
            }
        }

        /// <summary>
        /// Static table for BeanTool; class_ref, ThresholdClass and every call in this class
        /// resolve through it.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/ini4j/spi/BeanTool", typeof (global::Org.Ini4j.Spi.BeanTool));
    }
}
