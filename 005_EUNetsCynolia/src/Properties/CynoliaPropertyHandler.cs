/*
 * Wraps a Java property-store class as a managed peer and lists, as string constants, the property
 * names it works with. Instance returns the object given back by Java's static getInstance.
 * ReadProperties and WriteProperties pass an Android Context to Java. The Get and Set methods read
 * or change one value by name, with int and string overloads for setting. Each Java instance
 * method is paired with a static n_ callback and a lazily created delegate, which Java uses to
 * reach a managed override when a subclass replaces that method. Every managed call goes through
 * the shared member cache.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.Properties
{
    // Metadata.xml XPath class reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']"
    [global::Android.Runtime.Register("eu/nets/cynolia/properties/CynoliaPropertyHandler", DoNotGenerateAcw = true)]
    public class CynoliaPropertyHandler : global::Java.Lang.Object
    {
        /// <summary>
        /// JNI handle of the Java class, read from the shared member cache on each access.
        /// </summary>
        internal new static nint class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returns this class's cache, so instance calls resolved by the base class find methods on
        /// this Java class and use the signature keys below.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// The invoke helpers compare this handle with the object's actual class. The result
        /// decides whether a Java method is called virtually or called directly on this class's
        /// implementation.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override nint ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// The managed counterpart of ThresholdClass. A wrapper whose runtime type differs from
        /// this one is treated as a managed subclass.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java reference. The base Java.Lang.Object and GetObject use it when a
        /// Java object of this class needs a managed wrapper.
        /// </summary>
        protected CynoliaPropertyHandler (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// A single cache shared by all members. It is built on first use of the type and maps each
        /// name-and-signature key to a JNI method ID.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/properties/CynoliaPropertyHandler", typeof (CynoliaPropertyHandler));
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='AlwaysUseTotalAmountInExtendedLM']"
        [Register ("alwaysUseTotalAmountInExtendedLM")]
        public const string AlwaysUseTotalAmountInExtendedLM = (string) "AlwaysUseTotalAmountInExtendedLM";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='AutoGetCustomerInfo']"
        [Register ("autoGetCustomerInfo")]
        public const string AutoGetCustomerInfo = (string) "AutoGetCustomerInfo";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='BaudRate']"
        [Register ("baudRate")]
        public const string BaudRate = (string) "BaudRate";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='CardInfoAll']"
        [Register ("cardInfoAll")]
        public const string CardInfoAll = (string) "CardInfoAll";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='ComPort']"
        [Register ("comPort")]
        public const string ComPort = (string) "ComPort";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='CutterSupport']"
        [Register ("cutterSupport")]
        public const string CutterSupport = (string) "CutterSupport";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='DeviceString']"
        [Register ("deviceString")]
        public const string DeviceString = (string) "DeviceString";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='DisplayWidth']"
        [Register ("displayWidth")]
        public const string DisplayWidth = (string) "DisplayWidth";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='FIELD_NOT_SET']"
        [Register ("FIELD_NOT_SET")]
        public const string FieldNotSet = (string) "-1";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='HostIpAddress']"
        [Register ("hostIpAddress")]
        public const string HostIpAddress = (string) "HostIpAddress";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='HostPort']"
        [Register ("hostPort")]
        public const string HostPort = (string) "HostPort";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='IndicateEotTransaction']"
        [Register ("indicateEotTransaction")]
        public const string IndicateEotTransaction = (string) "IndicateEotTransaction";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='LinkControlTimeout']"
        [Register ("linkControlTimeout")]
        public const string LinkControlTimeout = (string) "LinkControlTimeout";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='LogAutoDeleteDays']"
        [Register ("logAutoDeleteDays")]
        public const string LogAutoDeleteDays = (string) "LogAutoDeleteDays";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='LogFilePrefix']"
        [Register ("logFilePrefix")]
        public const string LogFilePrefix = (string) "LogFilePrefix";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='MPosReceipt']"
        [Register ("mPosReceipt")]
        public const string MPosReceipt = (string) "MPosReceipt";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='PinByPass']"
        [Register ("pinByPass")]
        public const string PinByPass = (string) "PinByPass";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='PowerCycleCheck']"
        [Register ("powerCycleCheck")]
        public const string PowerCycleCheck = (string) "PowerCycleCheck";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='PreventLoyaltyFromPurchase']"
        [Register ("preventLoyaltyFromPurchase")]
        public const string PreventLoyaltyFromPurchase = (string) "PreventLoyaltyFromPurchase";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='PrinterWidth']"
        [Register ("printerWidth")]
        public const string PrinterWidth = (string) "PrinterWidth";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='SerialDriver']"
        [Register ("serialDriver")]
        public const string SerialDriver = (string) "SerialDriver";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='SocketListenerPort']"
        [Register ("socketListenerPort")]
        public const string SocketListenerPort = (string) "SocketListenerPort";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='TerminalReady']"
        [Register ("terminalReady")]
        public const string TerminalReady = (string) "TerminalReady";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='TerminalVendor']"
        [Register ("terminalVendor")]
        public const string TerminalVendor = (string) "TerminalVendor";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='TidSupervision']"
        [Register ("tidSupervision")]
        public const string TidSupervision = (string) "TidSupervision";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='TraceLevel']"
        [Register ("traceLevel")]
        public const string TraceLevel = (string) "TraceLevel";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='UseDisplayTextID']"
        [Register ("useDisplayTextID")]
        public const string UseDisplayTextID = (string) "UseDisplayTextID";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='UseExtendedLocalMode']"
        [Register ("useExtendedLocalMode")]
        public const string UseExtendedLocalMode = (string) "UseExtendedLocalMode";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='UseSplitDisplayText']"
        [Register ("useSplitDisplayText")]
        public const string UseSplitDisplayText = (string) "UseSplitDisplayText";
        // Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/field[@name='VendorInfoExtended']"
        [Register ("vendorInfoExtended")]
        public const string VendorInfoExtended = (string) "VendorInfoExtended";

        /// <summary>
        /// Holds the delegate built by the handler below. It stays null until the handler is first
        /// asked for it and is then reused on every later request.
        /// </summary>
        static Delegate? cb_copyfileFromAsset_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// This is the handler named in the Register attribute of CopyfileFromAsset. The runtime
        /// asks it for a delegate when a managed subclass overrides the method, so Java calls can
        /// reach n_CopyfileFromAsset.
        /// </summary>
        static Delegate GetCopyfileFromAsset_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            // JNINativeWrapper.CreateDelegate wraps the callback so that a managed exception is
            // dealt with before control returns to Java.
            if (cb_copyfileFromAsset_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_copyfileFromAsset_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_Z) n_CopyfileFromAsset_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_);
            return cb_copyfileFromAsset_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Entry point from Java. The handles are borrowed (DoNotTransfer), so none is deleted
        /// here. Both strings are copied into managed strings before the virtual method is called,
        /// so the override sees ordinary .NET values.
        /// </summary>
        static bool n_CopyfileFromAsset_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_appCtx, nint native_path, nint native_filename)
        {
            // Finds or creates the managed peer for the Java object, so the call reaches the
            // subclass override rather than the base wrapper.
            var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Properties.CynoliaPropertyHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var appCtx = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_appCtx, JniHandleOwnership.DoNotTransfer)!;
            string? path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
            string? filename = JNIEnv.GetString (native_filename, JniHandleOwnership.DoNotTransfer);
            // The null-forgiving operators only silence nullability warnings. A null Java string
            // still arrives as a null managed string, and a null Context as a null object.
            bool __ret = __this.CopyfileFromAsset (appCtx, path!, filename!);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/method[@name='copyfileFromAsset' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
        [Register ("copyfileFromAsset", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Z", "GetCopyfileFromAsset_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Handler")]
        protected virtual unsafe bool CopyfileFromAsset (global::Android.Content.Context? appCtx, string? path, string? filename)
        {
            // Three stack slots, one per parameter in the signature key. The slots must follow the
            // Java parameter order: Context, path, then file name.
            global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
            // The Context's existing handle is passed, or a null reference when appCtx is null. No
            // new reference is created for it.
            __args [0] = new JniArgumentValue (appCtx == null ? IntPtr.Zero : ((global::Java.Lang.Object) appCtx).Handle);
            // New local references are created for both strings. Their handles stay in the slots,
            // so the finally block can read them back from __args and delete them.
            __args [1] = new JniArgumentValue (JNIEnv.NewString (path));
            __args [2] = new JniArgumentValue (JNIEnv.NewString (filename));
            try {
                // The invoke helper checks the object's type against the threshold values. For a
                // plain wrapper the call dispatches virtually in Java. For a managed subclass,
                // such as one calling base.CopyfileFromAsset from its override, Java's own
                // implementation is called directly, so the override is not re-entered.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("copyfileFromAsset.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Z", this, __args);
                return __rm;
            } finally {
                // Both string references are released in finally, so they are freed whether Java
                // returns true, returns false or throws.
                JNIEnv.DeleteLocalRef (__args [1].l);
                JNIEnv.DeleteLocalRef (__args [2].l);
                // Keeps the Context wrapper reachable until the call is over, so the handle Java
                // was given stays valid.
                global::System.GC.KeepAlive (appCtx);
            }
        }

        /// <summary>
        /// Holds the delegate for GetPropertyAsInt. It is created at most once by the handler below
        /// and then reused.
        /// </summary>
        static Delegate? cb_getPropertyAsInt_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute of GetPropertyAsInt and asked for when a managed
        /// subclass overrides that method.
        /// </summary>
        static Delegate GetGetPropertyAsInt_Ljava_lang_String_Handler ()
        {
            if (cb_getPropertyAsInt_Ljava_lang_String_ == null)
                cb_getPropertyAsInt_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_GetPropertyAsInt_Ljava_lang_String_);
            return cb_getPropertyAsInt_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed bridge for getPropertyAsInt. The property name is copied from a borrowed
        /// handle, and the int result goes back to Java unchanged.
        /// </summary>
        static int n_GetPropertyAsInt_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_propertyName)
        {
            var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Properties.CynoliaPropertyHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? propertyName = JNIEnv.GetString (native_propertyName, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.GetPropertyAsInt (propertyName!);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/method[@name='getPropertyAsInt' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("getPropertyAsInt", "(Ljava/lang/String;)I", "GetGetPropertyAsInt_Ljava_lang_String_Handler")]
        public virtual unsafe int GetPropertyAsInt (string? propertyName)
        {
            // NewString turns a null name into a zero handle, so Java receives a null String.
            // Otherwise the local reference created here is released in finally.
            var native_propertyName = JNIEnv.NewString (propertyName);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_propertyName);
                // Returns Java's int directly. What an unknown name yields is up to the Java
                // implementation, not this wrapper.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getPropertyAsInt.(Ljava/lang/String;)I", this, __args);
                return __rm;
            } finally {
                JNIEnv.DeleteLocalRef (native_propertyName);
            }
        }

        /// <summary>
        /// Holds the delegate for GetPropertyAsString, created once on first request and reused
        /// afterwards.
        /// </summary>
        static Delegate? cb_getPropertyAsString_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute of GetPropertyAsString and asked for when a managed
        /// subclass overrides that method.
        /// </summary>
        static Delegate GetGetPropertyAsString_Ljava_lang_String_Handler ()
        {
            if (cb_getPropertyAsString_Ljava_lang_String_ == null)
                cb_getPropertyAsString_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetPropertyAsString_Ljava_lang_String_);
            return cb_getPropertyAsString_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed bridge for getPropertyAsString. It returns a fresh local reference made
        /// from the override's result, and Java takes ownership of it. A null result becomes a zero
        /// handle, which Java sees as null.
        /// </summary>
        static nint n_GetPropertyAsString_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_propertyName)
        {
            var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Properties.CynoliaPropertyHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? propertyName = JNIEnv.GetString (native_propertyName, JniHandleOwnership.DoNotTransfer);
            string? __ret = __this.GetPropertyAsString (propertyName!);
            return JNIEnv.NewString (__ret);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/method[@name='getPropertyAsString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("getPropertyAsString", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetPropertyAsString_Ljava_lang_String_Handler")]
        public virtual unsafe string? GetPropertyAsString (string? propertyName)
        {
            // The name's local reference is owned here and deleted in finally, whatever the Java
            // call does.
            var native_propertyName = JNIEnv.NewString (propertyName);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_propertyName);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPropertyAsString.(Ljava/lang/String;)Ljava/lang/String;", this, __args);
                // TransferLocalRef makes GetString copy the returned Java string into a managed
                // string and then release the reference. A null Java result gives null.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_propertyName);
            }
        }

        /// <summary>
        /// Holds the delegate for ReadProperties, created at most once by the handler below.
        /// </summary>
        static Delegate? cb_readProperties_Landroid_content_Context_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute of ReadProperties, so a managed override of that method
        /// can be called from Java.
        /// </summary>
        static Delegate GetReadProperties_Landroid_content_Context_Handler ()
        {
            if (cb_readProperties_Landroid_content_Context_ == null)
                cb_readProperties_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ReadProperties_Landroid_content_Context_);
            return cb_readProperties_Landroid_content_Context_;
        }

        /// <summary>
        /// Java-to-managed bridge for readProperties. The Context handle is borrowed, so it is
        /// wrapped without being deleted.
        /// </summary>
        static void n_ReadProperties_Landroid_content_Context_ (nint jnienv, nint native__this, nint native_appCtx)
        {
            var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Properties.CynoliaPropertyHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var appCtx = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_appCtx, JniHandleOwnership.DoNotTransfer)!;
            __this.ReadProperties (appCtx);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/method[@name='readProperties' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [Register ("readProperties", "(Landroid/content/Context;)V", "GetReadProperties_Landroid_content_Context_Handler")]
        public virtual unsafe void ReadProperties (global::Android.Content.Context? appCtx)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // The Context is passed by its existing handle, or as a null reference when appCtx is
            // null. Because no new reference is made, the finally block only has to keep the
            // wrapper alive.
            __args [0] = new JniArgumentValue (appCtx == null ? IntPtr.Zero : ((global::Java.Lang.Object) appCtx).Handle);
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod ("readProperties.(Landroid/content/Context;)V", this, __args);
            } finally {
                // Keeps the Context wrapper reachable until Java has returned, so its handle is
                // not released mid-call.
                global::System.GC.KeepAlive (appCtx);
            }
        }

        /// <summary>
        /// Holds the delegate for the int overload of SetProperty. Each overload has its own field,
        /// because each signature key needs its own callback.
        /// </summary>
        static Delegate? cb_setProperty_Ljava_lang_String_I;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute of the int overload of SetProperty and asked for when a
        /// subclass overrides it.
        /// </summary>
        static Delegate GetSetProperty_Ljava_lang_String_IHandler ()
        {
            if (cb_setProperty_Ljava_lang_String_I == null)
                cb_setProperty_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SetProperty_Ljava_lang_String_I);
            return cb_setProperty_Ljava_lang_String_I;
        }

        /// <summary>
        /// Java-to-managed bridge for setProperty(String, int). The int arrives as a plain value,
        /// and only the name needs converting.
        /// </summary>
        static void n_SetProperty_Ljava_lang_String_I (nint jnienv, nint native__this, nint native_propertyName, int value)
        {
            var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Properties.CynoliaPropertyHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? propertyName = JNIEnv.GetString (native_propertyName, JniHandleOwnership.DoNotTransfer);
            // The int argument makes this call pick the int overload, which matches the signature
            // key the callback is registered for.
            __this.SetProperty (propertyName!, value);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/method[@name='setProperty' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
        [Register ("setProperty", "(Ljava/lang/String;I)V", "GetSetProperty_Ljava_lang_String_IHandler")]
        public virtual unsafe void SetProperty (string? propertyName, int value)
        {
            // Only the name needs a Java string. Its local reference is deleted in finally.
            var native_propertyName = JNIEnv.NewString (propertyName);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_propertyName);
                // The int goes straight into the second slot as a primitive JNI value, with no
                // reference to manage.
                __args [1] = new JniArgumentValue (value);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setProperty.(Ljava/lang/String;I)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_propertyName);
            }
        }

        /// <summary>
        /// Holds the delegate for the string overload of SetProperty, separate from the int
        /// overload's field.
        /// </summary>
        static Delegate? cb_setProperty_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute of the string overload of SetProperty.
        /// </summary>
        static Delegate GetSetProperty_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_setProperty_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_setProperty_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetProperty_Ljava_lang_String_Ljava_lang_String_);
            return cb_setProperty_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed bridge for setProperty(String, String). Both strings are copied from
        /// borrowed handles before the override is called.
        /// </summary>
        static void n_SetProperty_Ljava_lang_String_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_propertyName, nint native_value)
        {
            var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Properties.CynoliaPropertyHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? propertyName = JNIEnv.GetString (native_propertyName, JniHandleOwnership.DoNotTransfer);
            string? value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
            // Both arguments are strings, so this call picks the string overload, which matches
            // this callback's signature key.
            __this.SetProperty (propertyName!, value!);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/method[@name='setProperty' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register ("setProperty", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetProperty_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void SetProperty (string? propertyName, string? value)
        {
            // The name and the value each get a local reference. A null in either becomes a zero
            // handle, so Java receives a null String for it.
            var native_propertyName = JNIEnv.NewString (propertyName);
            var native_value = JNIEnv.NewString (value);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_propertyName);
                __args [1] = new JniArgumentValue (native_value);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setProperty.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
            } finally {
                // Both references created above are deleted here, after Java has returned or
                // thrown.
                JNIEnv.DeleteLocalRef (native_propertyName);
                JNIEnv.DeleteLocalRef (native_value);
            }
        }

        /// <summary>
        /// Holds the delegate for WriteProperties, created at most once by the handler below.
        /// </summary>
        static Delegate? cb_writeProperties_Landroid_content_Context_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute of WriteProperties, so a managed override of that method
        /// can be called from Java.
        /// </summary>
        static Delegate GetWriteProperties_Landroid_content_Context_Handler ()
        {
            if (cb_writeProperties_Landroid_content_Context_ == null)
                cb_writeProperties_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_WriteProperties_Landroid_content_Context_);
            return cb_writeProperties_Landroid_content_Context_;
        }

        /// <summary>
        /// Java-to-managed bridge for writeProperties. The Context handle is borrowed, wrapped and
        /// passed to the override.
        /// </summary>
        static void n_WriteProperties_Landroid_content_Context_ (nint jnienv, nint native__this, nint native_appCtx)
        {
            var __this = global::Java.Lang.Object.GetObject<EU.Nets.Cynolia.Properties.CynoliaPropertyHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var appCtx = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_appCtx, JniHandleOwnership.DoNotTransfer)!;
            __this.WriteProperties (appCtx);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/method[@name='writeProperties' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [Register ("writeProperties", "(Landroid/content/Context;)V", "GetWriteProperties_Landroid_content_Context_Handler")]
        public virtual unsafe void WriteProperties (global::Android.Content.Context? appCtx)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // A null Context is sent as a null reference. Otherwise the wrapper's own handle is
            // used, so no reference is created that would need deleting.
            __args [0] = new JniArgumentValue (appCtx == null ? IntPtr.Zero : ((global::Java.Lang.Object) appCtx).Handle);
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod ("writeProperties.(Landroid/content/Context;)V", this, __args);
            } finally {
                // Keeps the Context wrapper alive until the Java call has finished using its
                // handle.
                global::System.GC.KeepAlive (appCtx);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.properties']/class[@name='CynoliaPropertyHandler']/method[@name='getInstance' and count(parameter)=0]"
        public unsafe static global::EU.Nets.Cynolia.Properties.CynoliaPropertyHandler? Instance {
            // The Register attribute on the getter ties this property to the static Java method
            // getInstance, which takes no arguments and returns this class.
            [Register ("getInstance", "()Leu/nets/cynolia/properties/CynoliaPropertyHandler;", "")]
            get {
                const string __id = "getInstance.()Leu/nets/cynolia/properties/CynoliaPropertyHandler;";
                // A static call with no arguments, so null is passed instead of an argument array.
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
                // TransferLocalRef hands the returned reference to GetObject. GetObject reuses a
                // managed peer already tied to that Java object, or makes a new wrapper, and then
                // releases the local reference. A null Java result gives null.
                return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.Properties.CynoliaPropertyHandler> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
