/*
 * Wraps a Java object that implements org/ini4j/spi/IniHandler so that managed code can call its
 * six Java methods (startIni, endIni, startSection, endSection, handleOption, handleComment)
 * through JNI. Each managed method looks up its Java method ID on the object's runtime class the
 * first time it is called, keeps that ID in a per-instance field, turns string arguments into Java
 * local references and deletes them after the call. Each method also has a static n_ callback that
 * Java can invoke; it finds the managed peer of the Java object and forwards the call to the
 * matching IIniHandler member. The delegate wrapping each callback is built on first request and
 * shared by all instances. Validate runs inside the constructor chain, so every later method
 * lookup works on a class that really implements the interface.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Org.Ini4j.Spi {
	[global::Android.Runtime.Register ("org/ini4j/spi/IniHandler", DoNotGenerateAcw=true)]
	internal class IIniHandlerInvoker : global::Java.Lang.Object, IIniHandler {
		/// <summary>
		/// Describes the Java interface org/ini4j/spi/IniHandler rather than the object's own
		/// class; java_class_ref reads its handle for the instance check in Validate.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("org/ini4j/spi/IniHandler", typeof (IIniHandlerInvoker));

		static IntPtr java_class_ref {
			// Read through _members on every access; it is never stored in a field or deleted by
			// this class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Uses class_ref, the runtime class of this particular object, not the interface class
		/// that _members describes.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class. The constructor creates it and
		/// Dispose releases it. Every method ID is looked up against it, so it must stay valid
		/// until Dispose runs.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for the handle, typed as IIniHandler; transfer says whether the
		/// given reference is taken over.
		/// </summary>
		public static new IIniHandler? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IIniHandler> (handle, transfer);
		}

		/// <summary>
		/// Runs in the base constructor call, before any reference is kept. A handle that is not an
		/// IniHandler instance fails at once with InvalidCastException, and the message names both
		/// the actual Java class and the target type.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
									       JNIEnv.GetClassNameFromInstance (handle), "org.ini4j.spi.IniHandler"));
			return handle;
		}

		/// <summary>
		/// Deletes the class global reference only if one is held, then zeroes it, so a second
		/// Dispose skips the delete; the base class then releases the object's own handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference, which is valid only in the current JNI frame.
		/// It is promoted to a global reference in class_ref, and the local reference is freed
		/// right away.
		/// </summary>
		public IIniHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
		/// <summary>
		/// Static, so one delegate serves all instances. It is created on the first request and
		/// reused after that, and the field keeps it reachable for as long as the type is loaded.
		/// </summary>
		static Delegate cb_endIni;
		static Delegate GetEndIniHandler ()
		{
			if (cb_endIni == null)
				cb_endIni = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_EndIni));
			return cb_endIni;
		}

		/// <summary>
		/// Entry point for Java calling endIni. native__this is looked up without taking ownership,
		/// and the call goes to whatever managed IIniHandler is its peer.
		/// </summary>
		static void n_EndIni (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IIniHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.EndIni ();
		}

		/// <summary>
		/// Zero means the ID has not been looked up yet; the first EndIni call sets it and later
		/// calls reuse it.
		/// </summary>
		IntPtr id_endIni;
		public void EndIni ()
		{
			// The lookup uses class_ref and the JNI signature ()V, meaning no parameters and a
			// void result.
			if (id_endIni == IntPtr.Zero)
				id_endIni = JNIEnv.GetMethodID (class_ref, "endIni", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_endIni);
		}
		static Delegate cb_endSection;
		static Delegate GetEndSectionHandler ()
		{
			if (cb_endSection == null)
				cb_endSection = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_EndSection));
			return cb_endSection;
		}

		static void n_EndSection (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IIniHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.EndSection ();
		}

		IntPtr id_endSection;
		public void EndSection ()
		{
			if (id_endSection == IntPtr.Zero)
				id_endSection = JNIEnv.GetMethodID (class_ref, "endSection", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_endSection);
		}
		static Delegate cb_handleComment_Ljava_lang_String_;
		static Delegate GetIniHandlerHandleComment_Ljava_lang_String_Handler ()
		{
			if (cb_handleComment_Ljava_lang_String_ == null)
				cb_handleComment_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_IniHandlerHandleComment_Ljava_lang_String_));
			return cb_handleComment_Ljava_lang_String_;
		}

		/// <summary>
		/// GetString reads the Java string without taking over its reference. The ! only silences
		/// the nullability check, so a null Java string still arrives as null.
		/// </summary>
		static void n_IniHandlerHandleComment_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IIniHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.IniHandlerHandleComment (JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!);
		}

		IntPtr id_handleComment_Ljava_lang_String_;
		/// <summary>
		/// p0 becomes a Java local reference only for the duration of the call and is deleted
		/// afterwards, so repeated calls do not pile up local references in the current JNI frame.
		/// </summary>
		public unsafe void IniHandlerHandleComment (string? p0)
		{
			if (id_handleComment_Ljava_lang_String_ == IntPtr.Zero)
				id_handleComment_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "handleComment", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The argument array lives on the stack and holds the single string reference, so it
			// is valid only inside this call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_handleComment_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}
		static Delegate cb_handleOption_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetHandleOption_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_handleOption_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_handleOption_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_HandleOption_Ljava_lang_String_Ljava_lang_String_));
			return cb_handleOption_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_HandleOption_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IIniHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.HandleOption (JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!, JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!);
		}

		/// <summary>
		/// Used by HandleOption, while the unsuffixed id_handleOption field belongs to
		/// HandlerBaseHandleOption. Both fields resolve the same Java name and signature.
		/// </summary>
		IntPtr id_handleOption_Ljava_lang_String_Ljava_lang_String_1;
		public unsafe void HandleOption (string? p0, string? p1)
		{
			if (id_handleOption_Ljava_lang_String_Ljava_lang_String_1 == IntPtr.Zero)
				id_handleOption_Ljava_lang_String_Ljava_lang_String_1 = JNIEnv.GetMethodID (class_ref, "handleOption", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// p0 goes in slot 0 and p1 in slot 1, which matches the (String, String) order of the
			// Java signature; both references are deleted once the call returns.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_handleOption_Ljava_lang_String_Ljava_lang_String_1, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}
		static Delegate cb_startIni;
		static Delegate GetStartIniHandler ()
		{
			if (cb_startIni == null)
				cb_startIni = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_StartIni));
			return cb_startIni;
		}

		static void n_StartIni (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IIniHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.StartIni ();
		}

		IntPtr id_startIni;
		public void StartIni ()
		{
			// Same lazy pattern as EndIni: the lookup happens once per instance, and later calls
			// reuse the cached ID.
			if (id_startIni == IntPtr.Zero)
				id_startIni = JNIEnv.GetMethodID (class_ref, "startIni", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_startIni);
		}
		static Delegate cb_startSection_Ljava_lang_String_;
		static Delegate GetStartSection_Ljava_lang_String_Handler ()
		{
			if (cb_startSection_Ljava_lang_String_ == null)
				cb_startSection_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_StartSection_Ljava_lang_String_));
			return cb_startSection_Ljava_lang_String_;
		}

		static void n_StartSection_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Forwards the section name from Java as a managed string, without taking ownership of
			// the Java reference.
			global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IIniHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.StartSection (JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!);
		}

		IntPtr id_startSection_Ljava_lang_String_;
		public unsafe void StartSection (string? p0)
		{
			if (id_startSection_Ljava_lang_String_ == IntPtr.Zero)
				id_startSection_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "startSection", "(Ljava/lang/String;)V");
			// Same conversion as IniHandlerHandleComment, but the target is startSection.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_startSection_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}
		/// <summary>
		/// A second delegate for the same Java handleComment signature; it routes to
		/// HandlerBaseHandleComment instead of IniHandlerHandleComment.
		/// </summary>
		static Delegate cb_handleComment_Ljava_lang_String_1;
		static Delegate GetHandlerBaseHandleComment_Ljava_lang_String_Handler ()
		{
			if (cb_handleComment_Ljava_lang_String_1 == null)
				cb_handleComment_Ljava_lang_String_1 = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_HandlerBaseHandleComment_Ljava_lang_String_));
			return cb_handleComment_Ljava_lang_String_1;
		}

		static void n_HandlerBaseHandleComment_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IIniHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.HandlerBaseHandleComment (JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!);
		}

		IntPtr id_handleComment_Ljava_lang_String_1;
		public unsafe void HandlerBaseHandleComment (string? p0)
		{
			// Looks up the same Java name and signature as IniHandlerHandleComment, so both
			// managed methods reach one Java method, each through its own cached ID.
			if (id_handleComment_Ljava_lang_String_1 == IntPtr.Zero)
				id_handleComment_Ljava_lang_String_1 = JNIEnv.GetMethodID (class_ref, "handleComment", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_handleComment_Ljava_lang_String_1, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}
		static Delegate cb_handleOption_Ljava_lang_String_Ljava_lang_String_1;
		static Delegate GetHandlerBaseHandleOption_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_handleOption_Ljava_lang_String_Ljava_lang_String_1 == null)
				cb_handleOption_Ljava_lang_String_Ljava_lang_String_1 = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_HandlerBaseHandleOption_Ljava_lang_String_Ljava_lang_String_));
			return cb_handleOption_Ljava_lang_String_Ljava_lang_String_1;
		}

		/// <summary>
		/// Forwards to HandlerBaseHandleOption, the second managed name for the Java handleOption
		/// method.
		/// </summary>
		static void n_HandlerBaseHandleOption_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Java.Lang.Object.GetObject<global::Org.Ini4j.Spi.IIniHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.HandlerBaseHandleOption (JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!, JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!);
		}

		IntPtr id_handleOption_Ljava_lang_String_Ljava_lang_String_;
		public unsafe void HandlerBaseHandleOption (string? p0, string? p1)
		{
			// Resolves the same handleOption method as HandleOption but stores the ID in the
			// unsuffixed field.
			if (id_handleOption_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_handleOption_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "handleOption", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_handleOption_Ljava_lang_String_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}
}
