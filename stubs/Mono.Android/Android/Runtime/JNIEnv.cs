// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Java.Interop;

namespace Android.Runtime
{
	/// <summary>
	/// The JNI calls the bindings make. There is no Java VM behind this stand-in: a call by method
	/// id returns the default of its type; strings and arrays sent are kept behind handles
	/// (Java.Interop.JavaObjects) for the device's stand-ins to read, and read back from them; a
	/// null handle reads null.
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
			JavaObjects.Release (jobject);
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

		public static IntPtr NewString (string? text) => JavaObjects.ToHandle (text);

		public static string? GetString (IntPtr value, JniHandleOwnership transfer)
		{
			var text = JavaObjects.FromHandle (value) as string;
			if (transfer != JniHandleOwnership.DoNotTransfer)
				JavaObjects.Release (value);
			return text;
		}

		/// <summary>A Java array of the elements: primitives and strings as they are, a peer as the stand-in's object behind it.</summary>
		public static IntPtr NewArray<T> (T []? array)
		{
			if (array == null)
				return IntPtr.Zero;
			if (typeof (T).IsPrimitive || typeof (T) == typeof (string))
				return JavaObjects.ToHandle (array.Clone ());
			return JavaObjects.ToHandle (Array.ConvertAll (array, e => JavaObjects.ToJava (e)));
		}

		public static Array? GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type? element_type)
		{
			var array = JavaObjects.FromHandle (array_ptr) as Array;
			if (transfer != JniHandleOwnership.DoNotTransfer)
				JavaObjects.Release (array_ptr);
			if (array == null || element_type == null || element_type.IsAssignableFrom (array.GetType ().GetElementType ()))
				return array;
			var managed = Array.CreateInstance (element_type, array.Length);
			for (int i = 0; i < array.Length; i++)
				managed.SetValue (JavaObjects.ToManaged (array.GetValue (i), element_type), i);
			return managed;
		}

		/// <summary>Copies a Java array into a managed one; a null Java array leaves the managed one as it is.</summary>
		public static void CopyArray<T> (IntPtr src, T [] dest)
		{
			if (dest == null)
				throw new ArgumentNullException (nameof (dest));
			if (JavaObjects.FromHandle (src) is Array array)
				for (int i = 0; i < Math.Min (array.Length, dest.Length); i++)
					dest [i] = (T) JavaObjects.ToManaged (array.GetValue (i), typeof (T))!;
		}

		public static void CopyArray<T> (T [] src, IntPtr dest)
		{
			if (src == null)
				throw new ArgumentNullException (nameof (src));
			if (JavaObjects.FromHandle (dest) is Array array)
				for (int i = 0; i < Math.Min (array.Length, src.Length); i++)
					array.SetValue (typeof (T).IsPrimitive ? src [i] : JavaObjects.ToJava (src [i]), i);
		}
	}
}
