/*
 * Lets managed code call a Java object that implements IPclServiceCallback, and lets Java-side
 * calls reach a managed implementation of the same interface. Each interface method appears in two
 * directions. A public instance method looks up its JNI method ID once against class_ref, packs
 * its arguments into a stack-allocated JValue array and invokes the Java method on Handle. A
 * static n_ method takes a raw JNI environment and this pointer, finds the managed object and
 * forwards the arguments, and its Get...Handler caches a delegate around it. class_ref is a global
 * reference owned by each instance, taken in the constructor and released in Dispose.
 */
using Android.Graphics;
using Android.Runtime;
using System;
using Com.Sybeno.Pclservice;
using Java.Interop;

namespace Com.Sybeno.Pclservice;

/// <summary>
/// DoNotGenerateAcw=true means no Java callable wrapper is produced for this type, so it only wraps
/// Java objects that already exist.
/// </summary>
[Register ("com/sybeno/pclservice/IPclServiceCallback", DoNotGenerateAcw=true)]
internal class IPclServiceCallbackInvoker : global::Java.Lang.Object, IDisposable, global::Android.Runtime.IJavaObject, global::Com.Sybeno.Pclservice.IPclServiceCallback {

	/// <summary>
	/// Peer-member table keyed by the Java interface name; java_class_ref reads the interface's
	/// class handle from it, and only Validate uses that handle.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/sybeno/pclservice/IPclServiceCallback", typeof (IPclServiceCallbackInvoker));

	/// <summary>
	/// Global reference to the concrete runtime class of the wrapped object, not to the interface.
	/// Every GetMethodID lookup below resolves against it, so it must stay valid until Dispose
	/// deletes it.
	/// </summary>
	IntPtr class_ref;

	static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

	public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

	/// <summary>
	/// The threshold is the wrapped object's own runtime class, matching the class_ref used for
	/// method lookups.
	/// </summary>
	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => _members.ManagedPeerType;

	/// <summary>
	/// Resolves a JNI handle to a managed IPclServiceCallback; transfer decides whether the
	/// caller's reference is taken over or left alone.
	/// </summary>
	public static new global::Com.Sybeno.Pclservice.IPclServiceCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclServiceCallback> (handle, transfer);
	}

	/// <summary>
	/// Runs before the base constructor stores the handle, so an object that does not implement the
	/// interface is rejected with an InvalidCastException naming both types, and no wrapper is
	/// created.
	/// </summary>
	static IntPtr Validate (IntPtr handle)
	{
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
			                                               JNIEnv.GetClassNameFromInstance (handle), "com.sybeno.pclservice.IPclServiceCallback"));
		return handle;
	}

	protected override void Dispose (bool disposing)
	{
		// The global class reference is deleted before base disposal releases the object handle.
		// Zeroing it means a second Dispose skips the delete and does not free the same reference
		// twice.
		if (this.class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (this.class_ref);
		this.class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}

	public IPclServiceCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// GetObjectClass returns a local reference that is valid only in the current JNI frame. It
		// is promoted to a global reference for the life of this wrapper, and the local one is
		// freed at once.
		IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
		this.class_ref = JNIEnv.NewGlobalRef (local_ref);
		JNIEnv.DeleteLocalRef (local_ref);
	}

	/// <summary>
	/// Caches the delegate around n_ShouldAddSignature so the marshalling wrapper is built only on
	/// first request; the other cb_ fields follow the same pattern.
	/// </summary>
	static Delegate? cb_shouldAddSignature;
#pragma warning disable 0169
	static Delegate GetShouldAddSignatureHandler ()
	{
		if (cb_shouldAddSignature == null)
			cb_shouldAddSignature = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ShouldAddSignature);
		return cb_shouldAddSignature;
	}

	/// <summary>
	/// Resolves native__this with DoNotTransfer, so the caller keeps ownership of its reference.
	/// The null-forgiving operator assumes the handle maps to a managed object.
	/// </summary>
	static void n_ShouldAddSignature (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Sybeno.Pclservice.IPclServiceCallback __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclServiceCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.ShouldAddSignature ();
	}
#pragma warning restore 0169

	/// <summary>
	/// Per-instance method ID cache, zero until the first call; the signature ()V means no
	/// arguments and a void return.
	/// </summary>
	IntPtr id_shouldAddSignature;
	public void ShouldAddSignature ()
	{
		if (id_shouldAddSignature == IntPtr.Zero)
			id_shouldAddSignature = JNIEnv.GetMethodID (class_ref, "shouldAddSignature", "()V");
		JNIEnv.CallVoidMethod (Handle, id_shouldAddSignature);
	}

	static Delegate? cb_shouldCutPaper;
#pragma warning disable 0169
	static Delegate GetShouldCutPaperHandler ()
	{
		if (cb_shouldCutPaper == null)
			cb_shouldCutPaper = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ShouldCutPaper);
		return cb_shouldCutPaper;
	}

	static void n_ShouldCutPaper (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Sybeno.Pclservice.IPclServiceCallback __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclServiceCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.ShouldCutPaper ();
	}
#pragma warning restore 0169

	IntPtr id_shouldCutPaper;
	/// <summary>
	/// Same pattern as ShouldAddSignature: a cached ID for shouldCutPaper ()V, then a void call
	/// with no arguments.
	/// </summary>
	public void ShouldCutPaper ()
	{
		if (id_shouldCutPaper == IntPtr.Zero)
			id_shouldCutPaper = JNIEnv.GetMethodID (class_ref, "shouldCutPaper", "()V");
		JNIEnv.CallVoidMethod (Handle, id_shouldCutPaper);
	}

	static Delegate? cb_shouldDoSignatureCapture_IIIII;
#pragma warning disable 0169
	static Delegate GetShouldDoSignatureCapture_IIIIIHandler ()
	{
		if (cb_shouldDoSignatureCapture_IIIII == null)
			cb_shouldDoSignatureCapture_IIIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIIII_V) n_ShouldDoSignatureCapture_IIIII);
		return cb_shouldDoSignatureCapture_IIIII;
	}

	/// <summary>
	/// The five ints are forwarded unchanged, in the order Java passed them.
	/// </summary>
	static void n_ShouldDoSignatureCapture_IIIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, int p4)
	{
		global::Com.Sybeno.Pclservice.IPclServiceCallback __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclServiceCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.ShouldDoSignatureCapture (p0, p1, p2, p3, p4);
	}
#pragma warning restore 0169

	IntPtr id_shouldDoSignatureCapture_IIIII;
	public unsafe void ShouldDoSignatureCapture (int p0, int p1, int p2, int p3, int p4)
	{
		if (id_shouldDoSignatureCapture_IIIII == IntPtr.Zero)
			id_shouldDoSignatureCapture_IIIII = JNIEnv.GetMethodID (class_ref, "shouldDoSignatureCapture", "(IIIII)V");
		// Five JValue slots are placed on this call's stack in the order of the (IIIII)V
		// signature. They only need to live until CallVoidMethod returns.
		JValue* __args = stackalloc JValue [5];
		__args [0] = new JValue (p0);
		__args [1] = new JValue (p1);
		__args [2] = new JValue (p2);
		__args [3] = new JValue (p3);
		__args [4] = new JValue (p4);
		JNIEnv.CallVoidMethod (Handle, id_shouldDoSignatureCapture_IIIII, __args);
	}

	static Delegate? cb_shouldEndReceipt;
#pragma warning disable 0169
	static Delegate GetShouldEndReceiptHandler ()
	{
		if (cb_shouldEndReceipt == null)
			cb_shouldEndReceipt = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ShouldEndReceipt);
		return cb_shouldEndReceipt;
	}

	static int n_ShouldEndReceipt (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Sybeno.Pclservice.IPclServiceCallback __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclServiceCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The managed int result becomes the Java int return value.
		return __this.ShouldEndReceipt ();
	}
#pragma warning restore 0169

	IntPtr id_shouldEndReceipt;
	public int ShouldEndReceipt ()
	{
		if (id_shouldEndReceipt == IntPtr.Zero)
			id_shouldEndReceipt = JNIEnv.GetMethodID (class_ref, "shouldEndReceipt", "()I");
		return JNIEnv.CallIntMethod (Handle, id_shouldEndReceipt);
	}

	static Delegate? cb_shouldFeedPaper_I;
#pragma warning disable 0169
	static Delegate GetShouldFeedPaper_IHandler ()
	{
		if (cb_shouldFeedPaper_I == null)
			cb_shouldFeedPaper_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_ShouldFeedPaper_I);
		return cb_shouldFeedPaper_I;
	}

	static void n_ShouldFeedPaper_I (IntPtr jnienv, IntPtr native__this, int p0)
	{
		global::Com.Sybeno.Pclservice.IPclServiceCallback __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclServiceCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The single int is forwarded unchanged.
		__this.ShouldFeedPaper (p0);
	}
#pragma warning restore 0169

	IntPtr id_shouldFeedPaper_I;
	public unsafe void ShouldFeedPaper (int p0)
	{
		if (id_shouldFeedPaper_I == IntPtr.Zero)
			id_shouldFeedPaper_I = JNIEnv.GetMethodID (class_ref, "shouldFeedPaper", "(I)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		JNIEnv.CallVoidMethod (Handle, id_shouldFeedPaper_I, __args);
	}

	static Delegate? cb_shouldPrintImage_Landroid_graphics_Bitmap_B;
#pragma warning disable 0169
	static Delegate GetShouldPrintImage_Landroid_graphics_Bitmap_BHandler ()
	{
		if (cb_shouldPrintImage_Landroid_graphics_Bitmap_B == null)
			cb_shouldPrintImage_Landroid_graphics_Bitmap_B = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLB_V) n_ShouldPrintImage_Landroid_graphics_Bitmap_B);
		return cb_shouldPrintImage_Landroid_graphics_Bitmap_B;
	}

	static void n_ShouldPrintImage_Landroid_graphics_Bitmap_B (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, sbyte p1)
	{
		global::Com.Sybeno.Pclservice.IPclServiceCallback __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclServiceCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The bitmap handle is wrapped with DoNotTransfer, so its local reference stays with the
		// JNI caller. A zero handle gives a null p0.
		global::Android.Graphics.Bitmap? p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.ShouldPrintImage (p0, p1);
	}
#pragma warning restore 0169

	IntPtr id_shouldPrintImage_Landroid_graphics_Bitmap_B;
	public unsafe void ShouldPrintImage (global::Android.Graphics.Bitmap? p0, sbyte p1)
	{
		if (id_shouldPrintImage_Landroid_graphics_Bitmap_B == IntPtr.Zero)
			id_shouldPrintImage_Landroid_graphics_Bitmap_B = JNIEnv.GetMethodID (class_ref, "shouldPrintImage", "(Landroid/graphics/Bitmap;B)V");
		JValue* __args = stackalloc JValue [2];
		// A null bitmap is sent as a zero handle, which Java sees as null. The Java byte argument
		// travels as sbyte because Java bytes are signed.
		__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
		__args [1] = new JValue (p1);
		JNIEnv.CallVoidMethod (Handle, id_shouldPrintImage_Landroid_graphics_Bitmap_B, __args);
	}

	static Delegate? cb_shouldPrintRawText_arrayBBBBBBBB;
#pragma warning disable 0169
	static Delegate GetShouldPrintRawText_arrayBBBBBBBBHandler ()
	{
		if (cb_shouldPrintRawText_arrayBBBBBBBB == null)
			cb_shouldPrintRawText_arrayBBBBBBBB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLBBBBBBB_V) n_ShouldPrintRawText_arrayBBBBBBBB);
		return cb_shouldPrintRawText_arrayBBBBBBBB;
	}

	static void n_ShouldPrintRawText_arrayBBBBBBBB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, sbyte p1, sbyte p2, sbyte p3, sbyte p4, sbyte p5, sbyte p6, sbyte p7)
	{
		global::Com.Sybeno.Pclservice.IPclServiceCallback __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclServiceCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The Java byte array is copied into a new managed byte[]. After the implementation
		// returns, the contents are copied back, so in-place edits to p0 reach the Java array. A
		// zero array handle gives null, and then nothing is copied back.
		byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
		__this.ShouldPrintRawText (p0, p1, p2, p3, p4, p5, p6, p7);
		if (p0 != null)
			JNIEnv.CopyArray (p0, native_p0);
	}
#pragma warning restore 0169

	IntPtr id_shouldPrintRawText_arrayBBBBBBBB;
	public unsafe void ShouldPrintRawText (byte[]? p0, sbyte p1, sbyte p2, sbyte p3, sbyte p4, sbyte p5, sbyte p6, sbyte p7)
	{
		if (id_shouldPrintRawText_arrayBBBBBBBB == IntPtr.Zero)
			id_shouldPrintRawText_arrayBBBBBBBB = JNIEnv.GetMethodID (class_ref, "shouldPrintRawText", "([BBBBBBBB)V");
		// NewArray creates a Java byte[] local reference holding a copy of p0.
		IntPtr native_p0 = JNIEnv.NewArray (p0);
		JValue* __args = stackalloc JValue [8];
		__args [0] = new JValue (native_p0);
		__args [1] = new JValue (p1);
		__args [2] = new JValue (p2);
		__args [3] = new JValue (p3);
		__args [4] = new JValue (p4);
		__args [5] = new JValue (p5);
		__args [6] = new JValue (p6);
		__args [7] = new JValue (p7);
		JNIEnv.CallVoidMethod (Handle, id_shouldPrintRawText_arrayBBBBBBBB, __args);
		// Java-side changes are copied back into the caller's array before the local reference is
		// freed. For example, passing {1,2,3} that Java changes to {9,2,3} leaves p0 holding
		// {9,2,3}. When p0 is null, nothing is copied back or freed.
		if (p0 != null) {
			JNIEnv.CopyArray (native_p0, p0);
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}

	static Delegate? cb_shouldPrintText_Ljava_lang_String_BBBBBB;
#pragma warning disable 0169
	static Delegate GetShouldPrintText_Ljava_lang_String_BBBBBBHandler ()
	{
		if (cb_shouldPrintText_Ljava_lang_String_BBBBBB == null)
			cb_shouldPrintText_Ljava_lang_String_BBBBBB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLBBBBBB_V) n_ShouldPrintText_Ljava_lang_String_BBBBBB);
		return cb_shouldPrintText_Ljava_lang_String_BBBBBB;
	}

	static void n_ShouldPrintText_Ljava_lang_String_BBBBBB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, sbyte p1, sbyte p2, sbyte p3, sbyte p4, sbyte p5, sbyte p6)
	{
		global::Com.Sybeno.Pclservice.IPclServiceCallback __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclServiceCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// GetString copies the Java string into a managed string and leaves the caller's local
		// reference alone. A zero handle yields null.
		string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.ShouldPrintText (p0, p1, p2, p3, p4, p5, p6);
	}
#pragma warning restore 0169

	IntPtr id_shouldPrintText_Ljava_lang_String_BBBBBB;
	public unsafe void ShouldPrintText (string? p0, sbyte p1, sbyte p2, sbyte p3, sbyte p4, sbyte p5, sbyte p6)
	{
		if (id_shouldPrintText_Ljava_lang_String_BBBBBB == IntPtr.Zero)
			id_shouldPrintText_Ljava_lang_String_BBBBBB = JNIEnv.GetMethodID (class_ref, "shouldPrintText", "(Ljava/lang/String;BBBBBB)V");
		// NewString creates a Java string local reference that this method owns, so it is deleted
		// right after the call.
		IntPtr native_p0 = JNIEnv.NewString (p0);
		JValue* __args = stackalloc JValue [7];
		__args [0] = new JValue (native_p0);
		__args [1] = new JValue (p1);
		__args [2] = new JValue (p2);
		__args [3] = new JValue (p3);
		__args [4] = new JValue (p4);
		__args [5] = new JValue (p5);
		__args [6] = new JValue (p6);
		JNIEnv.CallVoidMethod (Handle, id_shouldPrintText_Ljava_lang_String_BBBBBB, __args);
		JNIEnv.DeleteLocalRef (native_p0);
	}

	static Delegate? cb_shouldStartReceipt_B;
#pragma warning disable 0169
	static Delegate GetShouldStartReceipt_BHandler ()
	{
		if (cb_shouldStartReceipt_B == null)
			cb_shouldStartReceipt_B = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPB_I) n_ShouldStartReceipt_B);
		return cb_shouldStartReceipt_B;
	}

	static int n_ShouldStartReceipt_B (IntPtr jnienv, IntPtr native__this, sbyte p0)
	{
		global::Com.Sybeno.Pclservice.IPclServiceCallback __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclServiceCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The int returned by the managed implementation is passed back to Java unchanged.
		return __this.ShouldStartReceipt (p0);
	}
#pragma warning restore 0169

	IntPtr id_shouldStartReceipt_B;
	public unsafe int ShouldStartReceipt (sbyte p0)
	{
		if (id_shouldStartReceipt_B == IntPtr.Zero)
			id_shouldStartReceipt_B = JNIEnv.GetMethodID (class_ref, "shouldStartReceipt", "(B)I");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		return JNIEnv.CallIntMethod (Handle, id_shouldStartReceipt_B, __args);
	}

	static Delegate? cb_signatureTimeoutExceeded;
#pragma warning disable 0169
	static Delegate GetSignatureTimeoutExceededHandler ()
	{
		if (cb_signatureTimeoutExceeded == null)
			cb_signatureTimeoutExceeded = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SignatureTimeoutExceeded);
		return cb_signatureTimeoutExceeded;
	}

	static void n_SignatureTimeoutExceeded (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Sybeno.Pclservice.IPclServiceCallback __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclServiceCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Forwards the call with no arguments and no result.
		__this.SignatureTimeoutExceeded ();
	}
#pragma warning restore 0169

	IntPtr id_signatureTimeoutExceeded;
	public void SignatureTimeoutExceeded ()
	{
		if (id_signatureTimeoutExceeded == IntPtr.Zero)
			id_signatureTimeoutExceeded = JNIEnv.GetMethodID (class_ref, "signatureTimeoutExceeded", "()V");
		// Same no-argument void pattern: a cached ID for signatureTimeoutExceeded ()V.
		JNIEnv.CallVoidMethod (Handle, id_signatureTimeoutExceeded);
	}

}
