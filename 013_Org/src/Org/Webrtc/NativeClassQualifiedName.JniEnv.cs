/*
 * Gives managed code access to a Java annotation with one string value, and lets Java call managed
 * implementations of it. The invoker pins the Java class in a global reference, resolves each
 * method ID on first use, calls through JNI, and releases the class in Dispose. GetValueHandler
 * and n_Value carry calls the other way: a Java call to value becomes a managed Value call whose
 * result goes back as a Java string.
 */
using System;
using Android.Runtime;
using Java.Interop;


namespace Org.Webrtc {

	/// <java-name>org/webrtc/NativeClassQualifiedName</java-name>
	[global::Android.Runtime.Register ("org/webrtc/NativeClassQualifiedName", "", "Org.Webrtc.INativeClassQualifiedNameInvoker")]
	[global::Java.Interop.JavaTypeParameters (new global::System.Type[]{})]
	public interface INativeClassQualifiedName : global::Java.Lang.Annotation.IAnnotation {
		// The third Register argument names the static method that builds the delegate Java uses
		// when it calls value on a managed implementation.
		[global::Android.Runtime.Register ("value", "()Ljava/lang/String;", "GetValueHandler:Org.Webrtc.INativeClassQualifiedNameInvoker, ValteRel.Android")]
		string? Value ();
	}

	/// <java-name>org/webrtc/NativeClassQualifiedName</java-name>
	[global::Android.Runtime.Register ("org/webrtc/NativeClassQualifiedName", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new global::System.Type[]{})]
	internal class INativeClassQualifiedNameInvoker : global::Java.Lang.Object, INativeClassQualifiedName {
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (INativeClassQualifiedNameInvoker); }
		}

		IntPtr class_ref;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1422", Justification = "https://github.com/xamarin/java.interop/issues/1245")]
		static IntPtr id_value;
		static IntPtr id_annotationType;

		public INativeClassQualifiedNameInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			// FindClass returns a local reference, so it is promoted to a global one to keep
			// class_ref valid after this call, and the local is freed in finally either way.
			IntPtr local_ref = JNIEnv.FindClass ("org/webrtc/NativeClassQualifiedName");
			try {
				class_ref = JNIEnv.NewGlobalRef (local_ref);
			} finally {
				JNIEnv.DeleteLocalRef (local_ref);
			}
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public global::Java.Lang.Class? AnnotationType ()
		{
			if (id_annotationType == IntPtr.Zero)
				id_annotationType = JNIEnv.GetMethodID (class_ref, "annotationType", "()Ljava/lang/Class;");
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (JNIEnv.CallObjectMethod (Handle, id_annotationType), JniHandleOwnership.TransferLocalRef);
		}

		public string? Value ()
		{
			if (id_value == IntPtr.Zero)
				id_value = JNIEnv.GetMethodID (class_ref, "value", "()Ljava/lang/String;");
			// CallObjectMethod yields a local reference, and TransferLocalRef lets GetString free
			// it after copying the text out.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_value), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate? cb_value;
#pragma warning disable 0169
		static Delegate GetValueHandler ()
		{
			if (cb_value == null)
				cb_value = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Value);
			return cb_value;
		}

		static IntPtr n_Value (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the incoming handle owned by the Java caller. NewString hands
			// back a fresh Java reference to the result.
			var __this = global::Java.Lang.Object.GetObject<global::Org.Webrtc.INativeClassQualifiedName> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? __ret = __this.Value ();
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169
	}
}
