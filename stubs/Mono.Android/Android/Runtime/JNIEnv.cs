// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Runtime
{
	/// <summary>
	/// The JNI calls the bindings make. There is no Java VM behind this stand-in: references are
	/// null handles, a call returns the default of its type, and arrays and strings read back from
	/// a null handle are null.
	/// </summary>
	public static class JNIEnv
	{
		public static IntPtr FindClass (string classname) => IntPtr.Zero;

		public static IntPtr GetObjectClass (IntPtr jobject) => IntPtr.Zero;

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => true;

		/// <summary>The Java class name of the peer registered for a handle, "java.lang.Object" when there is none.</summary>
		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			var peer = Java.Lang.Object.GetObject (jobject, JniHandleOwnership.DoNotTransfer);
			return (peer == null ? "java/lang/Object" : GetJniName (peer.GetType ())).Replace ('/', '.');
		}

		/// <summary>The JNI name of a type that carries a Register attribute, "java/lang/Object" otherwise.</summary>
		public static string GetJniName (Type type)
		{
			if (type == null)
				throw new ArgumentNullException (nameof (type));
			var register = (RegisterAttribute?) Attribute.GetCustomAttribute (type, typeof (RegisterAttribute), false);
			return register?.Name ?? "java/lang/Object";
		}

		public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;

		public static void DeleteGlobalRef (IntPtr jobject)
		{
		}

		public static void DeleteLocalRef (IntPtr jobject)
		{
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => IntPtr.Zero;

		public static IntPtr GetStaticFieldID (IntPtr jclass, string name, string sig) => IntPtr.Zero;

		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID) => IntPtr.Zero;

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod)
		{
		}

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
		}

		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => false;

		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod) => 0;

		public static unsafe int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => IntPtr.Zero;

		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => IntPtr.Zero;

		public static IntPtr ToLocalJniHandle (IJavaObject? value) => value == null ? IntPtr.Zero : value.Handle;

		public static IntPtr NewString (string? text) => IntPtr.Zero;

		public static string? GetString (IntPtr value, JniHandleOwnership transfer) => null;

		public static IntPtr NewArray<T> (T []? array) => IntPtr.Zero;

		public static Array? GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type? element_type) => null;

		/// <summary>Copies a Java array into a managed one; a null Java array leaves the managed one as it is.</summary>
		public static void CopyArray<T> (IntPtr src, T [] dest)
		{
			if (dest == null)
				throw new ArgumentNullException (nameof (dest));
		}

		public static void CopyArray<T> (T [] src, IntPtr dest)
		{
			if (src == null)
				throw new ArgumentNullException (nameof (src));
		}
	}
}
