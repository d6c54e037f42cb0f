/*
 * Connects managed code to the Java callback type org.webrtc.VideoCapturer$CapturerObserver, which
 * receives notices when capture starts and stops, along with captured frames. The invoker wraps a
 * Java observer handle, validates it against that type, and forwards each interface call through
 * JNI. It uses method IDs that are looked up lazily on the object's concrete class. The static n_
 * methods let Java call a managed observer. Array parameters are copied across the boundary in
 * both directions. The callee works on a copy, and after the call that copy is written back so the
 * callee's changes reach the caller's array.
 */
using System;
using Android.Runtime;

namespace Org.Webrtc
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.webrtc']/interface[@name='VideoCapturer.CapturerObserver']"
	[global::Android.Runtime.Register ("org/webrtc/VideoCapturer$CapturerObserver", DoNotGenerateAcw=true)]
	public partial interface IVideoCapturerCapturerObserver : global::Java.Lang.IObject {
		void OnByteBufferFrameCaptured (byte[] byteBuffer, int width, int height, int rotation, long timestampNs);

		void OnCapturerStarted (bool success);

		void OnCapturerStopped ();

		void OnFrameCaptured (global::Org.Webrtc.VideoFrame? frame);

		void OnTextureFrameCaptured (int width, int height, int rotation, float[] transformMatrix, int oesTextureId, long timestampNs);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.webrtc']/interface[@name='VideoCapturer.CapturerObserver']"
	[global::Android.Runtime.Register ("org/webrtc/VideoCapturer$CapturerObserver", DoNotGenerateAcw=true)]
	internal class IVideoCapturerCapturerObserverInvoker : global::Java.Lang.Object, global::Org.Webrtc.IVideoCapturerCapturerObserver {

		/// <summary>
		/// The $ in the JNI name marks CapturerObserver as a nested type of VideoCapturer.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/webrtc/VideoCapturer$CapturerObserver", typeof (IVideoCapturerCapturerObserverInvoker));

		/// <summary>
		/// Declared Java type handle, used by Validate for the instance check.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete class, set once in the constructor and
		/// released only in Dispose; all method-ID lookups below use it.
		/// </summary>
		IntPtr class_ref;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static global::Org.Webrtc.IVideoCapturerCapturerObserver? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Org.Webrtc.IVideoCapturerCapturerObserver> (handle, transfer);
		}

		/// <summary>
		/// Evaluated as the base constructor argument, so a handle that is not a CapturerObserver
		/// throws before the base type stores it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "org.webrtc.VideoCapturer.CapturerObserver"));
			return handle;
		}

		/// <summary>
		/// The field is zeroed after the delete so that a repeated Dispose does not delete the
		/// reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Promotes the class local reference to a global one so that it outlives the current JNI
		/// frame, then frees the local reference.
		/// </summary>
		public IVideoCapturerCapturerObserverInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Kept in a static field once built; the delegate shape takes env, this, the array
		/// reference, three ints and a long, with no return value, matching the n_ method below.
		/// </summary>
		static Delegate? cb_onByteBufferFrameCaptured_arrayBIIIJ;
#pragma warning disable 0169
		static Delegate GetOnByteBufferFrameCaptured_arrayBIIIJHandler ()
		{
			if (cb_onByteBufferFrameCaptured_arrayBIIIJ == null)
				cb_onByteBufferFrameCaptured_arrayBIIIJ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIIJ_V) n_OnByteBufferFrameCaptured_arrayBIIIJ);
			return cb_onByteBufferFrameCaptured_arrayBIIIJ;
		}

		/// <summary>
		/// The Java byte array is copied into a new managed array and the managed observer runs on
		/// it. The managed array is then copied back, so any writes the observer made show up in
		/// the Java array. The null check skips the copy back when no managed array was produced.
		/// </summary>
		static void n_OnByteBufferFrameCaptured_arrayBIIIJ (IntPtr jnienv, IntPtr native__this, IntPtr native_byteBuffer, int width, int height, int rotation, long timestampNs)
		{
			global::Org.Webrtc.IVideoCapturerCapturerObserver __this = global::Java.Lang.Object.GetObject<global::Org.Webrtc.IVideoCapturerCapturerObserver> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			byte[] byteBuffer = (byte[]) JNIEnv.GetArray (native_byteBuffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.OnByteBufferFrameCaptured (byteBuffer, width, height, rotation, timestampNs);
			if (byteBuffer != null)
				JNIEnv.CopyArray (byteBuffer, native_byteBuffer);
		}
#pragma warning restore 0169

		IntPtr id_onByteBufferFrameCaptured_arrayBIIIJ;
		/// <summary>
		/// Argument order in __args must follow the ([BIIIJ)V descriptor: array, width, height,
		/// rotation, then the long timestamp.
		/// </summary>
		public unsafe void OnByteBufferFrameCaptured (byte[] byteBuffer, int width, int height, int rotation, long timestampNs)
		{
			if (id_onByteBufferFrameCaptured_arrayBIIIJ == IntPtr.Zero)
				id_onByteBufferFrameCaptured_arrayBIIIJ = JNIEnv.GetMethodID (class_ref, "onByteBufferFrameCaptured", "([BIIIJ)V");
			// NewArray copies byteBuffer into a fresh Java array held as a local reference; the
			// callee writes into that copy, not into byteBuffer.
			IntPtr native_byteBuffer = JNIEnv.NewArray (byteBuffer);
			JValue* __args = stackalloc JValue [5];
			__args [0] = new JValue (native_byteBuffer);
			__args [1] = new JValue (width);
			__args [2] = new JValue (height);
			__args [3] = new JValue (rotation);
			__args [4] = new JValue (timestampNs);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onByteBufferFrameCaptured_arrayBIIIJ, __args);
			// Copies the Java array back so the callee's writes reach byteBuffer, then frees the
			// local reference; both steps are skipped when byteBuffer is null.
			if (byteBuffer != null) {
				JNIEnv.CopyArray (native_byteBuffer, byteBuffer);
				JNIEnv.DeleteLocalRef (native_byteBuffer);
			}
		}

		static Delegate? cb_onCapturerStarted_Z;
#pragma warning disable 0169
		static Delegate GetOnCapturerStarted_ZHandler ()
		{
			if (cb_onCapturerStarted_Z == null)
				cb_onCapturerStarted_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_OnCapturerStarted_Z);
			return cb_onCapturerStarted_Z;
		}

		static void n_OnCapturerStarted_Z (IntPtr jnienv, IntPtr native__this, bool success)
		{
			global::Org.Webrtc.IVideoCapturerCapturerObserver __this = global::Java.Lang.Object.GetObject<global::Org.Webrtc.IVideoCapturerCapturerObserver> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnCapturerStarted (success);
		}
#pragma warning restore 0169

		IntPtr id_onCapturerStarted_Z;
		public unsafe void OnCapturerStarted (bool success)
		{
			if (id_onCapturerStarted_Z == IntPtr.Zero)
				id_onCapturerStarted_Z = JNIEnv.GetMethodID (class_ref, "onCapturerStarted", "(Z)V");
			// A single JValue carries the bool for the (Z)V descriptor.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (success);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onCapturerStarted_Z, __args);
		}

		static Delegate? cb_onCapturerStopped;
#pragma warning disable 0169
		static Delegate GetOnCapturerStoppedHandler ()
		{
			if (cb_onCapturerStopped == null)
				cb_onCapturerStopped = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnCapturerStopped);
			return cb_onCapturerStopped;
		}

		static void n_OnCapturerStopped (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Webrtc.IVideoCapturerCapturerObserver __this = global::Java.Lang.Object.GetObject<global::Org.Webrtc.IVideoCapturerCapturerObserver> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnCapturerStopped ();
		}
#pragma warning restore 0169

		IntPtr id_onCapturerStopped;
		public void OnCapturerStopped ()
		{
			if (id_onCapturerStopped == IntPtr.Zero)
				id_onCapturerStopped = JNIEnv.GetMethodID (class_ref, "onCapturerStopped", "()V");
			// The method takes no arguments, so no JValue block is allocated.
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onCapturerStopped);
		}

		static Delegate? cb_onFrameCaptured_Lorg_webrtc_VideoFrame_;
#pragma warning disable 0169
		static Delegate GetOnFrameCaptured_Lorg_webrtc_VideoFrame_Handler ()
		{
			if (cb_onFrameCaptured_Lorg_webrtc_VideoFrame_ == null)
				cb_onFrameCaptured_Lorg_webrtc_VideoFrame_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnFrameCaptured_Lorg_webrtc_VideoFrame_);
			return cb_onFrameCaptured_Lorg_webrtc_VideoFrame_;
		}

		static void n_OnFrameCaptured_Lorg_webrtc_VideoFrame_ (IntPtr jnienv, IntPtr native__this, IntPtr native_frame)
		{
			global::Org.Webrtc.IVideoCapturerCapturerObserver __this = global::Java.Lang.Object.GetObject<global::Org.Webrtc.IVideoCapturerCapturerObserver> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// native_frame is wrapped without taking it over, so the reference stays owned by the
			// calling JNI frame; p0 is typed nullable and is passed on unchanged.
			global::Org.Webrtc.VideoFrame? p0 = global::Java.Lang.Object.GetObject<global::Org.Webrtc.VideoFrame> (native_frame, JniHandleOwnership.DoNotTransfer);
			__this.OnFrameCaptured (p0);
		}
#pragma warning restore 0169

		IntPtr id_onFrameCaptured_Lorg_webrtc_VideoFrame_;
		public unsafe void OnFrameCaptured (global::Org.Webrtc.VideoFrame? frame)
		{
			if (id_onFrameCaptured_Lorg_webrtc_VideoFrame_ == IntPtr.Zero)
				id_onFrameCaptured_Lorg_webrtc_VideoFrame_ = JNIEnv.GetMethodID (class_ref, "onFrameCaptured", "(Lorg/webrtc/VideoFrame;)V");
			// The frame's handle goes into a single JValue, and ownership stays with the
			// VideoFrame wrapper.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (frame);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onFrameCaptured_Lorg_webrtc_VideoFrame_, __args);
		}

		static Delegate? cb_onTextureFrameCaptured_IIIarrayFIJ;
#pragma warning disable 0169
		static Delegate GetOnTextureFrameCaptured_IIIarrayFIJHandler ()
		{
			// In this delegate shape the float array reference comes after the three ints,
			// matching the position of transformMatrix in the n_ method.
			if (cb_onTextureFrameCaptured_IIIarrayFIJ == null)
				cb_onTextureFrameCaptured_IIIarrayFIJ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIILIJ_V) n_OnTextureFrameCaptured_IIIarrayFIJ);
			return cb_onTextureFrameCaptured_IIIarrayFIJ;
		}

		/// <summary>
		/// Uses the same copy-in, copy-back scheme as the byte buffer callback: the observer gets a
		/// managed copy of the transform matrix, and its contents are written back to the Java
		/// float array after the call.
		/// </summary>
		static void n_OnTextureFrameCaptured_IIIarrayFIJ (IntPtr jnienv, IntPtr native__this, int width, int height, int rotation, IntPtr native_transformMatrix, int oesTextureId, long timestampNs)
		{
			global::Org.Webrtc.IVideoCapturerCapturerObserver __this = global::Java.Lang.Object.GetObject<global::Org.Webrtc.IVideoCapturerCapturerObserver> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			float[] transformMatrix = (float[]) JNIEnv.GetArray (native_transformMatrix, JniHandleOwnership.DoNotTransfer, typeof (float));
			__this.OnTextureFrameCaptured (width, height, rotation, transformMatrix, oesTextureId, timestampNs);
			if (transformMatrix != null)
				JNIEnv.CopyArray (transformMatrix, native_transformMatrix);
		}
#pragma warning restore 0169

		IntPtr id_onTextureFrameCaptured_IIIarrayFIJ;
		public unsafe void OnTextureFrameCaptured (int width, int height, int rotation, float[] transformMatrix, int oesTextureId, long timestampNs)
		{
			if (id_onTextureFrameCaptured_IIIarrayFIJ == IntPtr.Zero)
				id_onTextureFrameCaptured_IIIarrayFIJ = JNIEnv.GetMethodID (class_ref, "onTextureFrameCaptured", "(III[FIJ)V");
			IntPtr native_transformMatrix = JNIEnv.NewArray (transformMatrix);
			JValue* __args = stackalloc JValue [6];
			__args [0] = new JValue (width);
			__args [1] = new JValue (height);
			__args [2] = new JValue (rotation);
			// The array is the fourth parameter in (III[FIJ)V, so it goes in __args[3]; any other
			// order would pass Java mismatched values.
			__args [3] = new JValue (native_transformMatrix);
			__args [4] = new JValue (oesTextureId);
			__args [5] = new JValue (timestampNs);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onTextureFrameCaptured_IIIarrayFIJ, __args);
			// Writes the array back and releases the local reference, as in
			// OnByteBufferFrameCaptured.
			if (transformMatrix != null) {
				JNIEnv.CopyArray (native_transformMatrix, transformMatrix);
				JNIEnv.DeleteLocalRef (native_transformMatrix);
			}
		}

	}

}
