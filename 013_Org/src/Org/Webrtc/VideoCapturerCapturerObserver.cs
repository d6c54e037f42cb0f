/*
 * Lets managed code drive a Java capture observer, and lets Java drive a managed one. The
 * interface lists callbacks for capturer start and stop, and for frames delivered as byte arrays,
 * textures or frame objects. Outgoing calls go through the invoker, which holds a global reference
 * to the Java class, resolves each method ID on first use and passes arguments as JValue arrays.
 * Any array is copied into Java for the call and copied back afterwards. Incoming calls arrive at
 * the static n_ methods, whose delegates are built once by the handler methods the Register
 * attributes name. These wrap the Java handles in managed peers and call the implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;


namespace Org.Webrtc {

	/// <summary>
	/// <para> Interface for observering a capturer.</para>
	/// </summary>
	/// <java-name>org/webrtc/VideoCapturer$CapturerObserver</java-name>
	[global::Android.Runtime.Register ("org/webrtc/VideoCapturer$CapturerObserver", "", "Org.Webrtc.IVideoCapturerCapturerObserverInvoker")]
	[global::Java.Interop.JavaTypeParameters (new global::System.Type[]{})]
	public interface IVideoCapturerCapturerObserver : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		/// <java-name>onByteBufferFrameCaptured</java-name>
		[global::Android.Runtime.Register ("onByteBufferFrameCaptured", "([BIIIJ)V", "GetOnByteBufferFrameCaptured_arrayBIIIJHandler:Org.Webrtc.IVideoCapturerCapturerObserverInvoker, ValteRel.Android")]
		void OnByteBufferFrameCaptured (byte[] p0, int p1, int p2, int p3, long p4);

		/// <summary>
		/// <para> Call when the capturer has been started.</para>
		/// </summary>
		/// <java-name>onCapturerStarted</java-name>
		[global::Android.Runtime.Register ("onCapturerStarted", "(Z)V", "GetOnCapturerStarted_ZHandler:Org.Webrtc.IVideoCapturerCapturerObserverInvoker, ValteRel.Android")]
		void OnCapturerStarted (bool p0);

		/// <summary>
		/// <para> Call when the capturer has been stopped.</para>
		/// </summary>
		/// <java-name>onCapturerStopped</java-name>
		[global::Android.Runtime.Register ("onCapturerStopped", "()V", "GetOnCapturerStoppedHandler:Org.Webrtc.IVideoCapturerCapturerObserverInvoker, ValteRel.Android")]
		void OnCapturerStopped ();

		/// <java-name>onFrameCaptured</java-name>
		[global::Android.Runtime.Register ("onFrameCaptured", "(Lorg/webrtc/VideoFrame;)V", "GetOnFrameCaptured_Lorg_webrtc_VideoFrame_Handler:Org.Webrtc.IVideoCapturerCapturerObserverInvoker, ValteRel.Android")]
		void OnFrameCaptured (global::Org.Webrtc.VideoFrame? p0);

		/// <java-name>onTextureFrameCaptured</java-name>
		[global::Android.Runtime.Register ("onTextureFrameCaptured", "(III[FIJ)V", "GetOnTextureFrameCaptured_IIIarrayFIJHandler:Org.Webrtc.IVideoCapturerCapturerObserverInvoker, ValteRel.Android")]
		void OnTextureFrameCaptured (int p0, int p1, int p2, float[] p3, int p4, long p5);
	}

	/// <summary>
	/// Wraps a Java object that implements the observer, so managed code can call it through the
	/// interface. Each method ID is looked up on first use and then shared by every instance.
	/// </summary>
	[global::Android.Runtime.Register ("org/webrtc/VideoCapturer$CapturerObserver", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new global::System.Type[]{})]
	internal class IVideoCapturerCapturerObserverInvoker : global::Java.Lang.Object, IVideoCapturerCapturerObserver {
		// Together with ThresholdType, this reports this invoker's Java class and managed type to
		// the base Java.Lang.Object.
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IVideoCapturerCapturerObserverInvoker); }
		}

		// Global reference to the Java interface class. It is taken in the constructor, released
		// in Dispose, and needed by every method ID lookup.
		IntPtr class_ref;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1422", Justification = "https://github.com/xamarin/java.interop/issues/1245")]
		static IntPtr id_onByteBufferFrameCaptured_arrayBIIIJ;
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1422", Justification = "https://github.com/xamarin/java.interop/issues/1245")]
		static IntPtr id_onCapturerStarted_Z;
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1422", Justification = "https://github.com/xamarin/java.interop/issues/1245")]
		static IntPtr id_onCapturerStopped;
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1422", Justification = "https://github.com/xamarin/java.interop/issues/1245")]
		static IntPtr id_onFrameCaptured_Lorg_webrtc_VideoFrame_;
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1422", Justification = "https://github.com/xamarin/java.interop/issues/1245")]
		static IntPtr id_onTextureFrameCaptured_IIIarrayFIJ;

		public IVideoCapturerCapturerObserverInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.FindClass ("org/webrtc/VideoCapturer$CapturerObserver");
			try {
				class_ref = JNIEnv.NewGlobalRef (local_ref);
			} finally {
				JNIEnv.DeleteLocalRef (local_ref);
			}
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing the field after deletion makes a second Dispose skip the delete instead of
			// freeing the same global reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public void OnByteBufferFrameCaptured (byte[] p0, int p1, int p2, int p3, long p4)
		{
			if (id_onByteBufferFrameCaptured_arrayBIIIJ == IntPtr.Zero)
				id_onByteBufferFrameCaptured_arrayBIIIJ = JNIEnv.GetMethodID (class_ref, "onByteBufferFrameCaptured", "([BIIIJ)V");
			// NewArray copies the managed bytes into a new Java array. Its local reference is
			// freed in finally even if the call throws.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// Slot order must match the descriptor ([BIIIJ)V: the array, then three ints, then
				// a long. For example, p4 goes into slot 4 as a Java long.
				JValue[] __args = new JValue [5];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				JNIEnv.CallVoidMethod (Handle, id_onByteBufferFrameCaptured_arrayBIIIJ, __args);
				// Copying back after the call makes any writes the Java side made to the array
				// visible in p0. The copy is skipped when p0 is null.
				if (p0 != null)
					JNIEnv.CopyArray (native_p0, p0);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		public void OnCapturerStarted (bool p0)
		{
			if (id_onCapturerStarted_Z == IntPtr.Zero)
				id_onCapturerStarted_Z = JNIEnv.GetMethodID (class_ref, "onCapturerStarted", "(Z)V");
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_onCapturerStarted_Z, __args);
		}

		public void OnCapturerStopped ()
		{
			if (id_onCapturerStopped == IntPtr.Zero)
				id_onCapturerStopped = JNIEnv.GetMethodID (class_ref, "onCapturerStopped", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onCapturerStopped);
		}

		public void OnFrameCaptured (global::Org.Webrtc.VideoFrame? p0)
		{
			if (id_onFrameCaptured_Lorg_webrtc_VideoFrame_ == IntPtr.Zero)
				id_onFrameCaptured_Lorg_webrtc_VideoFrame_ = JNIEnv.GetMethodID (class_ref, "onFrameCaptured", "(Lorg/webrtc/VideoFrame;)V");
			JValue[] __args = new JValue [1];
			// A null frame is passed as a zero handle. Otherwise the frame's existing handle is
			// passed with no new reference created.
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onFrameCaptured_Lorg_webrtc_VideoFrame_, __args);
		}

		public void OnTextureFrameCaptured (int p0, int p1, int p2, float[] p3, int p4, long p5)
		{
			if (id_onTextureFrameCaptured_IIIarrayFIJ == IntPtr.Zero)
				id_onTextureFrameCaptured_IIIarrayFIJ = JNIEnv.GetMethodID (class_ref, "onTextureFrameCaptured", "(III[FIJ)V");
			// Follows the same copy in, call, copy back and free sequence as the byte path, here
			// for the float array in the fourth slot of (III[FIJ)V.
			IntPtr native_p3 = JNIEnv.NewArray (p3);
			try {
				JValue[] __args = new JValue [6];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (native_p3);
				__args [4] = new JValue (p4);
				__args [5] = new JValue (p5);
				JNIEnv.CallVoidMethod (Handle, id_onTextureFrameCaptured_IIIarrayFIJ, __args);
				if (p3 != null)
					JNIEnv.CopyArray (native_p3, p3);
			} finally {
				JNIEnv.DeleteLocalRef (native_p3);
			}
		}

		// Cached delegate for Java-to-managed calls. It is created once by the handler method
		// named in the interface's Register attribute.
		static Delegate? cb_onByteBufferFrameCaptured_arrayBIIIJ;
#pragma warning disable 0169
		static Delegate GetOnByteBufferFrameCaptured_arrayBIIIJHandler ()
		{
			if (cb_onByteBufferFrameCaptured_arrayBIIIJ == null)
				cb_onByteBufferFrameCaptured_arrayBIIIJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIIJ_V) n_OnByteBufferFrameCaptured_arrayBIIIJ);
			return cb_onByteBufferFrameCaptured_arrayBIIIJ;
		}

		// Runs when Java calls onByteBufferFrameCaptured on a managed implementation. The this
		// handle and the array are borrowed, so DoNotTransfer leaves them owned by the caller.
		static void n_OnByteBufferFrameCaptured_arrayBIIIJ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3, long p4)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Webrtc.IVideoCapturerCapturerObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray copies the Java bytes into a managed array. The copy back after the call is
			// what carries the implementation's changes to the Java array.
			byte[] p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.OnByteBufferFrameCaptured (p0, p1, p2, p3, p4);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		static Delegate? cb_onCapturerStarted_Z;
#pragma warning disable 0169
		static Delegate GetOnCapturerStarted_ZHandler ()
		{
			if (cb_onCapturerStarted_Z == null)
				cb_onCapturerStarted_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_OnCapturerStarted_Z);
			return cb_onCapturerStarted_Z;
		}

		static void n_OnCapturerStarted_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Webrtc.IVideoCapturerCapturerObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCapturerStarted (p0);
		}
#pragma warning restore 0169

		static Delegate? cb_onCapturerStopped;
#pragma warning disable 0169
		static Delegate GetOnCapturerStoppedHandler ()
		{
			if (cb_onCapturerStopped == null)
				cb_onCapturerStopped = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnCapturerStopped);
			return cb_onCapturerStopped;
		}

		static void n_OnCapturerStopped (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Webrtc.IVideoCapturerCapturerObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCapturerStopped ();
		}
#pragma warning restore 0169

		static Delegate? cb_onFrameCaptured_Lorg_webrtc_VideoFrame_;
#pragma warning disable 0169
		static Delegate GetOnFrameCaptured_Lorg_webrtc_VideoFrame_Handler ()
		{
			if (cb_onFrameCaptured_Lorg_webrtc_VideoFrame_ == null)
				cb_onFrameCaptured_Lorg_webrtc_VideoFrame_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnFrameCaptured_Lorg_webrtc_VideoFrame_);
			return cb_onFrameCaptured_Lorg_webrtc_VideoFrame_;
		}

		static void n_OnFrameCaptured_Lorg_webrtc_VideoFrame_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Webrtc.IVideoCapturerCapturerObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming frame reference without taking ownership, so the implementation
			// receives a peer for the caller's Java frame.
			var p0 = global::Java.Lang.Object.GetObject<global::Org.Webrtc.VideoFrame> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnFrameCaptured (p0);
		}
#pragma warning restore 0169

		static Delegate? cb_onTextureFrameCaptured_IIIarrayFIJ;
#pragma warning disable 0169
		static Delegate GetOnTextureFrameCaptured_IIIarrayFIJHandler ()
		{
			if (cb_onTextureFrameCaptured_IIIarrayFIJ == null)
				cb_onTextureFrameCaptured_IIIarrayFIJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIILIJ_V) n_OnTextureFrameCaptured_IIIarrayFIJ);
			return cb_onTextureFrameCaptured_IIIarrayFIJ;
		}

		static void n_OnTextureFrameCaptured_IIIarrayFIJ (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, IntPtr native_p3, int p4, long p5)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Org.Webrtc.IVideoCapturerCapturerObserver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Uses the same copy in and copy back as the byte path; when p3 comes back null, the
			// copy back is skipped.
			float[] p3 = (float[]?) JNIEnv.GetArray (native_p3, JniHandleOwnership.DoNotTransfer, typeof (float));
			__this.OnTextureFrameCaptured (p0, p1, p2, p3, p4, p5);
			if (p3 != null)
				JNIEnv.CopyArray (p3, native_p3);
		}
#pragma warning restore 0169
	}
}
