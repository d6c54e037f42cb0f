/*
 * Wraps the Java enum com/sybeno/pclservice/Fonts so managed code can obtain its constants through
 * JNI. Each static property reads the matching Java static field on every access and returns a
 * managed wrapper, taking ownership of the returned local reference. ValueOf maps a constant name
 * to its value through Java's valueOf. Values returns all constants through the Java values
 * method. Only this assembly can wrap a handle directly, because the wrapping constructor is
 * internal and the class is sealed.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Sybeno.Pclservice
{
    [Register("com/sybeno/pclservice/Fonts", DoNotGenerateAcw = true)]
    public sealed class Fonts : Java.Lang.Enum
    {

        [Register("ISO8859_1")]
        public static Fonts Iso88591
        {
            get
            {
                // The id is the field name plus its JNI type; the ! asserts non-null, because enum
                // constant fields are set when the Java class initializes.
                const string __id = "ISO8859_1.Lcom/sybeno/pclservice/Fonts;";
                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<Fonts>(__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register("ISO8859_15")]
        public static Fonts Iso885915
        {
            get
            {
                const string __id = "ISO8859_15.Lcom/sybeno/pclservice/Fonts;";
                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<Fonts>(__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register("ISO8859_2")]
        public static Fonts Iso88592
        {
            get
            {
                const string __id = "ISO8859_2.Lcom/sybeno/pclservice/Fonts;";
                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<Fonts>(__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register("ISO8859_3")]
        public static Fonts Iso88593
        {
            get
            {
                const string __id = "ISO8859_3.Lcom/sybeno/pclservice/Fonts;";
                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<Fonts>(__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register("ISO8859_5")]
        public static Fonts Iso88595
        {
            get
            {
                const string __id = "ISO8859_5.Lcom/sybeno/pclservice/Fonts;";
                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<Fonts>(__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register("ISO8859_6")]
        public static Fonts Iso88596
        {
            get
            {
                const string __id = "ISO8859_6.Lcom/sybeno/pclservice/Fonts;";
                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<Fonts>(__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register("ISO8859_7")]
        public static Fonts Iso88597
        {
            get
            {
                const string __id = "ISO8859_7.Lcom/sybeno/pclservice/Fonts;";
                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<Fonts>(__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }
        /// <summary>
        /// JNI handle of the Java enum class; 'new' hides the handle inherited from Java.Lang.Enum.
        /// </summary>
        internal new static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Used by GetObject when wrapping a constant handle returned from Java.
        /// </summary>
        internal Fonts(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("valueOf", "(Ljava/lang/String;)Lcom/sybeno/pclservice/Fonts;", "")]
        public static unsafe Fonts ValueOf(string name)
        {
            // The name becomes a Java string whose local reference is deleted in finally, whether
            // valueOf succeeds or throws; Java's valueOf throws IllegalArgumentException for a
            // name with no matching constant, e.g. "ISO8859_4".
            IntPtr native_name = JNIEnv.NewString(name);
            try
            {
                var __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_name);
                var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/sybeno/pclservice/Fonts;", __args);
                // TransferLocalRef lets the wrapper own the returned reference, so no other code
                // has to delete it.
                return global::Java.Lang.Object.GetObject<Fonts>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_name);
            }
        }

        [Register("values", "()[Lcom/sybeno/pclservice/Fonts;", "")]
        public static unsafe Fonts[] Values()
        {
            const string __id = "values.()[Lcom/sybeno/pclservice/Fonts;";
            // Takes no arguments; Java's values returns a new array on each call.
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
            // GetArray builds a managed Fonts[] from the Java array and, with TransferLocalRef,
            // releases the Java array reference.
            return (Fonts[]) JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(Fonts));
        }

        /// <summary>
        /// Shared lookup table for every field and method above, bound to the Java enum class.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/sybeno/pclservice/Fonts", typeof(Fonts));
    }
}
