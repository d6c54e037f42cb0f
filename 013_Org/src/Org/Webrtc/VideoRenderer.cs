/*
 * Wraps the Java org/webrtc/VideoRenderer class, its Callbacks interface and its nested I420Frame
 * class, so managed code can create renderers, call static native entry points and read or write
 * frame fields. Calls into Java go through each type's static _members table, keyed by
 * 'name.signature'. Calls from Java into managed overrides arrive through the n_ methods, whose
 * delegates the Get...Handler methods build once and cache. A managed ICallbacks is handed to Java
 * by its Handle, while a Java object implementing Callbacks is wrapped by ICallbacksInvoker. Each
 * public constructor creates its Java object in two steps, StartCreateInstance then
 * FinishCreateInstance, with SetHandle between them.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Java.Nio;

namespace Org.Webrtc
{
    /// <summary>
    /// DoNotGenerateAcw binds to the existing Java class rather than emitting a Java-side wrapper
    /// for it.
    /// </summary>
    [Register ("org/webrtc/VideoRenderer", DoNotGenerateAcw=true)]
    public class VideoRenderer : Java.Lang.Object {

		/// <summary>
		/// Wraps an existing Java object; the ownership argument says whether this peer takes over
		/// the given reference or leaves it with the caller.
		/// </summary>
		protected VideoRenderer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/constructor[@name='VideoRenderer' and count(parameter)=1 and parameter[1][@type='org.webrtc.VideoRenderer.Callbacks']]"
		[Register (".ctor", "(Lorg/webrtc/VideoRenderer$Callbacks;)V", "")]
		public unsafe VideoRenderer (VideoRenderer.ICallbacks callbacks) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
		    // A non-zero Handle here means a Java object is already attached to this peer, so the
		    // constructor must not create a second one.
		    if (Handle != IntPtr.Zero)
		        return;
		
		    try {
		        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		        // A null callbacks reaches Java as null; otherwise its Handle is passed, which
		        // requires callbacks to be a Java.Lang.Object, or the cast throws
		        // InvalidCastException.
		        __args [0] = new JniArgumentValue (callbacks == null ? IntPtr.Zero : ((Java.Lang.Object) callbacks).Handle);
		        // StartCreateInstance creates the Java object for the runtime type from GetType();
		        // SetHandle must attach that local reference to this peer before
		        // FinishCreateInstance completes construction with the same arguments.
		        var __a = _members.InstanceMethods.StartCreateInstance ("(Lorg/webrtc/VideoRenderer$Callbacks;)V", GetType (), __args);
		        SetHandle (
		            __a.Handle,
		            JniHandleOwnership.TransferLocalRef
		        );
		
		        _members.InstanceMethods.FinishCreateInstance ("(Lorg/webrtc/VideoRenderer$Callbacks;)V", this, __args);
		    } finally {
		        // Keeps callbacks reachable until Java is done with the raw handle stored in the
		        // argument block.
		        GC.KeepAlive (callbacks);
		    }
		}
		/// <summary>
		/// Cached delegate for Java-to-managed dispose() calls; null until GetDisposeHandler first
		/// runs.
		/// </summary>
		static Delegate cb_dispose;

		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/method[@name='dispose' and count(parameter)=0]"
		[Register ("dispose", "()V", "GetDisposeHandler")]
		public virtual unsafe void Dispose ()
		{
		    // Only calls Java dispose() through JNI, virtually, so a Java override runs; it does
		    // not touch this peer's own JNI reference.
		    _members.InstanceMethods.InvokeVirtualVoidMethod ("dispose.()V", this, null);
		}

		/// <summary>
		/// Named in the Register attribute above; the runtime calls it to get the native method
		/// used when Java dispatches dispose() to a managed override. The delegate is built on
		/// first use and then reused.
		/// </summary>
		static Delegate GetDisposeHandler ()
		{
		    if (cb_dispose is null)
		        cb_dispose = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Dispose);
		    return cb_dispose;
		}

		/// <summary>
		/// Finds the managed peer for the Java this without taking ownership of the reference, then
		/// calls Dispose() so a managed override runs.
		/// </summary>
		static void n_Dispose (IntPtr jnienv, IntPtr native__this)
		{
		    var __this = Java.Lang.Object.GetObject<VideoRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		    __this.Dispose ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/method[@name='freeWrappedVideoRenderer' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("freeWrappedVideoRenderer", "(J)V", "")]
		public static unsafe void FreeWrappedVideoRenderer (long p0)
		{
		    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		    __args [0] = new JniArgumentValue (p0);
		    _members.StaticMethods.InvokeVoidMethod ("freeWrappedVideoRenderer.(J)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/method[@name='nativeCopyPlane' and count(parameter)=6 and parameter[1][@type='java.nio.ByteBuffer'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='java.nio.ByteBuffer'] and parameter[6][@type='int']]"
		[Register ("nativeCopyPlane", "(Ljava/nio/ByteBuffer;IIILjava/nio/ByteBuffer;I)V", "")]
		public static unsafe void NativeCopyPlane (ByteBuffer p0, int p1, int p2, int p3, ByteBuffer p4, int p5)
		{
		    // Either buffer may be null and then reaches Java as null; the ints go through
		    // unchanged, p1 to p3 after p0 and p5 after p4, matching the (ByteBuffer, int, int,
		    // int, ByteBuffer, int) signature.
		    try {
		        JniArgumentValue* __args = stackalloc JniArgumentValue [6];
		        __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
		        __args [1] = new JniArgumentValue (p1);
		        __args [2] = new JniArgumentValue (p2);
		        __args [3] = new JniArgumentValue (p3);
		        __args [4] = new JniArgumentValue (p4 == null ? IntPtr.Zero : p4.Handle);
		        __args [5] = new JniArgumentValue (p5);
		        _members.StaticMethods.InvokeVoidMethod ("nativeCopyPlane.(Ljava/nio/ByteBuffer;IIILjava/nio/ByteBuffer;I)V", __args);
		    } finally {
		        // Both buffers stay reachable until the call returns, since only their raw handles
		        // sit in the argument block.
		        GC.KeepAlive (p0);
		        GC.KeepAlive (p4);
		    }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/method[@name='nativeWrapVideoRenderer' and count(parameter)=1 and parameter[1][@type='org.webrtc.VideoRenderer.Callbacks']]"
		[Register ("nativeWrapVideoRenderer", "(Lorg/webrtc/VideoRenderer$Callbacks;)J", "")]
		public static unsafe long NativeWrapVideoRenderer (VideoRenderer.ICallbacks p0)
		{
		    try {
		        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		        // Same handle rule as the constructor: null becomes a Java null, and a non-null p0
		        // must be a Java.Lang.Object.
		        __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
		        // Returns the Java method's long result unchanged to the caller.
		        return _members.StaticMethods.InvokeInt64Method ("nativeWrapVideoRenderer.(Lorg/webrtc/VideoRenderer$Callbacks;)J", __args);
		    } finally {
		        GC.KeepAlive (p0);
		    }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/method[@name='releaseNativeFrame' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("releaseNativeFrame", "(J)V", "")]
		public static unsafe void ReleaseNativeFrame (long p0)
		{
		    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		    __args [0] = new JniArgumentValue (p0);
		    _members.StaticMethods.InvokeVoidMethod ("releaseNativeFrame.(J)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/method[@name='renderFrameDone' and count(parameter)=1 and parameter[1][@type='org.webrtc.VideoRenderer.I420Frame']]"
		[Register ("renderFrameDone", "(Lorg/webrtc/VideoRenderer$I420Frame;)V", "")]
		public static unsafe void RenderFrameDone (VideoRenderer.I420Frame frame)
		{
		    try {
		        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		        // A null frame is passed to Java as null.
		        __args [0] = new JniArgumentValue (frame == null ? IntPtr.Zero : frame.Handle);
		        _members.StaticMethods.InvokeVoidMethod ("renderFrameDone.(Lorg/webrtc/VideoRenderer$I420Frame;)V", __args);
		    } finally {
		        GC.KeepAlive (frame);
		    }
		}
        /// <summary>
        /// Binds the JNI class name to VideoRenderer; every call and lookup above goes through this
        /// table.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("org/webrtc/VideoRenderer", typeof (VideoRenderer));

        internal static new IntPtr class_ref {
            get => _members.JniPeerType.PeerReference.Handle;
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get => _members;
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the binding runtime which Java class and managed
        /// type this binding level stands for.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get => _members.JniPeerType.PeerReference.Handle;
        }

        protected override global::System.Type ThresholdType {
            get => _members.ManagedPeerType;
        }
        /// <summary>
        /// The third Register argument names ICallbacksInvoker as the type used to wrap Java
        /// objects that implement this interface.
        /// </summary>
        [Register ("org/webrtc/VideoRenderer$Callbacks", "", "Org.Webrtc.VideoRenderer/ICallbacksInvoker")]
        public interface ICallbacks : IJavaObject {
		
        
        	// Metadata.xml XPath interface reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/interface[@name='VideoRenderer.Callbacks']/method[@name='renderFrame' and count(parameter)=1 and parameter[1][@type='org.webrtc.VideoRenderer.I420Frame']]"
        	[Register ("renderFrame", "(Lorg/webrtc/VideoRenderer$I420Frame;)V", "GetRenderFrame_Lorg_webrtc_VideoRenderer_I420Frame_Handler:Org.Webrtc.VideoRenderer/ICallbacksInvoker, ValteRel.Android")]
        	void RenderFrame (global::Org.Webrtc.VideoRenderer.I420Frame p0);
        
        }
        
        /// <summary>
        /// Wraps a Java object that implements Callbacks so managed code can use it as ICallbacks;
        /// its calls go straight to that object through JNI.
        /// </summary>
        [global::Android.Runtime.Register ("org/webrtc/VideoRenderer$Callbacks", DoNotGenerateAcw=true)]
        internal class ICallbacksInvoker : global::Java.Lang.Object, ICallbacks {
        
        	/// <summary>
        	/// Keyed to the Callbacks interface itself; java_class_ref from this table is what
        	/// Validate checks instances against.
        	/// </summary>
        	static readonly JniPeerMembers _members = new XAPeerMembers ("org/webrtc/VideoRenderer$Callbacks", typeof (ICallbacksInvoker));
        
        	static IntPtr java_class_ref {
        		get { return _members.JniPeerType.PeerReference.Handle; }
        	}
        
        	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        		get { return _members; }
        	}
        
        	/// <summary>
        	/// Uses the instance's own class reference, so it reflects the concrete Java class of
        	/// the wrapped object rather than the interface.
        	/// </summary>
        	protected override IntPtr ThresholdClass {
        		get { return class_ref; }
        	}
        
        	protected override global::System.Type ThresholdType {
        		get { return _members.ManagedPeerType; }
        	}
        
        	/// <summary>
        	/// Global reference to the wrapped object's runtime class, set in the constructor and
        	/// released in Dispose; it is zero after disposal.
        	/// </summary>
        	IntPtr class_ref;
        
        	/// <summary>
        	/// Returns the managed peer registered for handle, or a new wrapper when none exists;
        	/// the ownership argument decides whether the reference is taken over.
        	/// </summary>
        	public static new ICallbacks GetObject (IntPtr handle, JniHandleOwnership transfer)
        	{
        		return global::Java.Lang.Object.GetObject<ICallbacks> (handle, transfer)!;
        	}
        
        	static IntPtr Validate (IntPtr handle)
        	{
        		// Runs before the base constructor keeps the handle, so a handle that does not
        		// implement Callbacks throws InvalidCastException, naming its actual class, before
        		// any wrapper exists.
        		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
        			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
        					JNIEnv.GetClassNameFromInstance (handle), "org.webrtc.VideoRenderer.Callbacks"));
        		return handle;
        	}
        
        	protected override void Dispose (bool disposing)
        	{
        		// Deletes the global class reference once; zeroing it afterwards makes a second
        		// Dispose skip the delete.
        		if (this.class_ref != IntPtr.Zero)
        			JNIEnv.DeleteGlobalRef (this.class_ref);
        		this.class_ref = IntPtr.Zero;
        		base.Dispose (disposing);
        	}
        
        	public ICallbacksInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        	{
        		// GetObjectClass yields a local reference; it is promoted to a global one so it
        		// outlives the current JNI frame, and the local one is freed at once.
        		IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
        		this.class_ref = JNIEnv.NewGlobalRef (local_ref);
        		JNIEnv.DeleteLocalRef (local_ref);
        	}
        
        	static Delegate cb_renderFrame_Lorg_webrtc_VideoRenderer_I420Frame_;
        #pragma warning disable 0169
        	/// <summary>
        	/// Named in the Register attribute on ICallbacks.RenderFrame; the runtime calls it to
        	/// get the native method for Java-to-managed renderFrame calls, building the delegate
        	/// only once.
        	/// </summary>
        	static Delegate GetRenderFrame_Lorg_webrtc_VideoRenderer_I420Frame_Handler ()
        	{
        		if (cb_renderFrame_Lorg_webrtc_VideoRenderer_I420Frame_ == null)
        			cb_renderFrame_Lorg_webrtc_VideoRenderer_I420Frame_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RenderFrame_Lorg_webrtc_VideoRenderer_I420Frame_);
        		return cb_renderFrame_Lorg_webrtc_VideoRenderer_I420Frame_;
        	}
        
        	/// <summary>
        	/// Entry point when Java calls renderFrame on a managed implementation: it resolves the
        	/// managed ICallbacks for this and the managed I420Frame for the argument, taking
        	/// ownership of neither reference, then forwards the call.
        	/// </summary>
        	static void n_RenderFrame_Lorg_webrtc_VideoRenderer_I420Frame_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        	{
        		ICallbacks __this = global::Java.Lang.Object.GetObject<ICallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        		global::Org.Webrtc.VideoRenderer.I420Frame? p0 = global::Java.Lang.Object.GetObject<global::Org.Webrtc.VideoRenderer.I420Frame> (native_p0, JniHandleOwnership.DoNotTransfer)!;
        		__this.RenderFrame (p0);
        	}
        #pragma warning restore 0169
        
        	IntPtr id_renderFrame_Lorg_webrtc_VideoRenderer_I420Frame_;
        	public unsafe void RenderFrame (global::Org.Webrtc.VideoRenderer.I420Frame? p0)
        	{
        		// The method ID is looked up on this object's own class and cached per invoker, so
        		// each wrapper does the lookup only on its first call.
        		if (id_renderFrame_Lorg_webrtc_VideoRenderer_I420Frame_ == IntPtr.Zero)
        			id_renderFrame_Lorg_webrtc_VideoRenderer_I420Frame_ = JNIEnv.GetMethodID (class_ref, "renderFrame", "(Lorg/webrtc/VideoRenderer$I420Frame;)V");
        		JValue* __args = stackalloc JValue [1];
        		__args [0] = new JValue (p0);
        		// CallVoidMethod dispatches virtually on the wrapped Java object, so its own
        		// renderFrame implementation runs.
        		JNIEnv.CallVoidMethod (Handle, id_renderFrame_Lorg_webrtc_VideoRenderer_I420Frame_, __args);
        	}
        
        }
        
        /// <summary>
        /// Binds the Java nested class I420Frame: three constructors, properties that read and
        /// write Java fields on every access, and two virtual methods.
        /// </summary>
        [Register ("org/webrtc/VideoRenderer$I420Frame", DoNotGenerateAcw=true)]
        public class I420Frame : Java.Lang.Object {
		
		
		// Metadata.xml XPath class reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/class[@name='VideoRenderer.I420Frame']/constructor[@name='VideoRenderer.I420Frame' and count(parameter)=6 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='float[]'] and parameter[6][@type='long']]"
		[Register (".ctor", "(IIII[FJ)V", "")]
		public unsafe I420Frame (int width, int height, int rotationDegree, int textureId, float[] samplingMatrix, long nativeFramePointer) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
		    // As in VideoRenderer, an existing handle means a Java object is already attached, so
		    // none is created.
		    if (Handle != IntPtr.Zero)
		        return;
		
		    // NewArray copies samplingMatrix into a new Java float array held by a local
		    // reference, which the constructor below receives.
		    IntPtr native_samplingMatrix = JNIEnv.NewArray (samplingMatrix);
		    try {
		    
		        JniArgumentValue* __args = stackalloc JniArgumentValue [6];
		        __args [0] = new JniArgumentValue (width);
		        __args [1] = new JniArgumentValue (height);
		        __args [2] = new JniArgumentValue (rotationDegree);
		        __args [3] = new JniArgumentValue (textureId);
		        __args [4] = new JniArgumentValue (native_samplingMatrix);
		        __args [5] = new JniArgumentValue (nativeFramePointer);
		        var __r = _members.InstanceMethods.StartCreateInstance ("(IIII[FJ)V", GetType (), __args);
		        SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		        _members.InstanceMethods.FinishCreateInstance ("(IIII[FJ)V", this, __args);
		        
		    } finally {
		        // After the call, CopyArray copies the Java array back into samplingMatrix, so
		        // changes the Java constructor made are visible to the caller, and the local
		        // reference is then deleted; both steps are skipped when samplingMatrix is null.
		        if (samplingMatrix != null) {
		            JNIEnv.CopyArray (native_samplingMatrix, samplingMatrix);
		            JNIEnv.DeleteLocalRef (native_samplingMatrix);
		        }
		        GC.KeepAlive (samplingMatrix);
		    }
}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/class[@name='VideoRenderer.I420Frame']/constructor[@name='VideoRenderer.I420Frame' and count(parameter)=6 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int[]'] and parameter[5][@type='java.nio.ByteBuffer[]'] and parameter[6][@type='long']]"
		[Register (".ctor", "(III[I[Ljava/nio/ByteBuffer;J)V", "")]
		public unsafe I420Frame (int width, int height, int rotationDegree, int[] yuvStrides, Java.Nio.ByteBuffer[] yuvPlanes, long nativeFramePointer) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
		    if (Handle != IntPtr.Zero)
		        return;
		
		    IntPtr native_yuvStrides = JNIEnv.NewArray (yuvStrides);
		    // yuvPlanes becomes a Java ByteBuffer[] built from each buffer's handle, alongside the
		    // int[] made from yuvStrides.
		    IntPtr native_yuvPlanes = JNIEnv.NewArray (yuvPlanes);
		    try {
		    
		        JniArgumentValue* __args = stackalloc JniArgumentValue [6];
		        __args [0] = new JniArgumentValue (width);
		        __args [1] = new JniArgumentValue (height);
		        __args [2] = new JniArgumentValue (rotationDegree);
		        __args [3] = new JniArgumentValue (native_yuvStrides);
		        __args [4] = new JniArgumentValue (native_yuvPlanes);
		        __args [5] = new JniArgumentValue (nativeFramePointer);
		        var __r = _members.InstanceMethods.StartCreateInstance ("(III[I[Ljava/nio/ByteBuffer;J)V", GetType (), __args);
		        SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		        _members.InstanceMethods.FinishCreateInstance ("(III[I[Ljava/nio/ByteBuffer;J)V", this, __args);
		        
		    } finally {
		        // Each array is copied back and its local reference freed on its own, so a null
		        // for one array does not skip cleanup of the other.
		        if (yuvStrides != null) {
		            JNIEnv.CopyArray (native_yuvStrides, yuvStrides);
		            JNIEnv.DeleteLocalRef (native_yuvStrides);
		        }
		        if (yuvPlanes != null) {
		            JNIEnv.CopyArray (native_yuvPlanes, yuvPlanes);
		            JNIEnv.DeleteLocalRef (native_yuvPlanes);
		        }
		        GC.KeepAlive (yuvStrides);
		        GC.KeepAlive (yuvPlanes);
		    }
}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/class[@name='VideoRenderer.I420Frame']/constructor[@name='VideoRenderer.I420Frame' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='org.webrtc.VideoFrame.Buffer'] and parameter[3][@type='long']]"
		[Register (".ctor", "(ILorg/webrtc/VideoFrame$Buffer;J)V", "")]
		public unsafe I420Frame (int rotationDegree, VideoFrame.IBuffer buffer, long nativeFramePointer) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
		    if (Handle != IntPtr.Zero)
		        return;
		
		    try {
		        JniArgumentValue* __args = stackalloc JniArgumentValue [3];
		        __args [0] = new JniArgumentValue (rotationDegree);
		        // buffer must be a Java.Lang.Object for this cast to succeed; a null buffer
		        // reaches Java as null.
		        __args [1] = new JniArgumentValue (buffer == null ? IntPtr.Zero : ((Java.Lang.Object) buffer).Handle);
		        __args [2] = new JniArgumentValue (nativeFramePointer);
		        var __r = _members.InstanceMethods.StartCreateInstance ("(ILorg/webrtc/VideoFrame$Buffer;J)V", GetType (), __args);
		        SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		        _members.InstanceMethods.FinishCreateInstance ("(ILorg/webrtc/VideoFrame$Buffer;J)V", this, __args);
		    } finally {
		        GC.KeepAlive (buffer);
		    }
}
		
		
		// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/class[@name='VideoRenderer.I420Frame']/field[@name='height' and count(parameter)=0]"
		[Register ("height")]
		public int Height {
			get {
				// Each get and set is a JNI field access keyed 'height.I'; nothing is cached on
				// the managed side, so the value always reflects the Java object.
				return _members.InstanceFields.GetInt32Value ("height.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("height.I", this, value);
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/class[@name='VideoRenderer.I420Frame']/field[@name='samplingMatrix' and count(parameter)=0]"
		[Register ("samplingMatrix")]
		public System.Collections.Generic.IList<float>? SamplingMatrix {
			get {
				const string __id = "samplingMatrix.[F";
				// GetObjectValue returns a local reference to the Java float[]; FromJniHandle with
				// TransferLocalRef hands it to the returned wrapper, which then owns it.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaArray<float>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "samplingMatrix.[F";
				// ToLocalJniHandle builds a Java float[] from value; once SetValue stores it, the
				// field holds its own reference, so the local one is deleted in finally.
				IntPtr native_value = global::Android.Runtime.JavaArray<float>.ToLocalJniHandle (value);try {_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));} finally {JNIEnv.DeleteLocalRef (native_value);}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/class[@name='VideoRenderer.I420Frame']/field[@name='textureId' and count(parameter)=0]"
		[Register ("textureId")]
		public int TextureId {
			get {
				// Read and written straight through the 'textureId.I' field key on every access.
				return _members.InstanceFields.GetInt32Value ("textureId.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("textureId.I", this, value);
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/class[@name='VideoRenderer.I420Frame']/field[@name='width' and count(parameter)=0]"
		[Register ("width")]
		public int Width {
			get {
				return _members.InstanceFields.GetInt32Value ("width.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("width.I", this, value);
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/class[@name='VideoRenderer.I420Frame']/field[@name='yuvFrame' and count(parameter)=0]"
		[Register ("yuvFrame")]
		public bool YuvFrame {
			get {
				// The 'Z' in the key selects a Java boolean field, read and written on every
				// access.
				return _members.InstanceFields.GetBooleanValue ("yuvFrame.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("yuvFrame.Z", this, value);
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/class[@name='VideoRenderer.I420Frame']/field[@name='yuvPlanes' and count(parameter)=0]"
		[Register ("yuvPlanes")]
		public System.Collections.Generic.IList<Java.Nio.ByteBuffer>? YuvPlanes {
			get {
				const string __id = "yuvPlanes.[Ljava/nio/ByteBuffer;";
				// Same ownership pattern as SamplingMatrix: the local reference to the Java
				// ByteBuffer[] passes to the returned wrapper.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaArray<global::Java.Nio.ByteBuffer>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "yuvPlanes.[Ljava/nio/ByteBuffer;";
				// Builds a Java ByteBuffer[] from value, stores it in the field, then frees the
				// local reference whether or not SetValue throws.
				IntPtr native_value = global::Android.Runtime.JavaArray<global::Java.Nio.ByteBuffer>.ToLocalJniHandle (value);try {_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));} finally {JNIEnv.DeleteLocalRef (native_value);}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/class[@name='VideoRenderer.I420Frame']/field[@name='yuvStrides' and count(parameter)=0]"
		[Register ("yuvStrides")]
		public System.Collections.Generic.IList<int>? YuvStrides {
			get {
				const string __id = "yuvStrides.[I";
				// Same pattern with a Java int[]: the wrapper takes ownership of the local
				// reference.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaArray<int>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "yuvStrides.[I";
				// Converts value to a Java int[] and frees the local reference after the field is
				// set, even if SetValue throws.
				IntPtr native_value = global::Android.Runtime.JavaArray<int>.ToLocalJniHandle (value);try {_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));} finally {JNIEnv.DeleteLocalRef (native_value);}
			}
		}
		/// <summary>
		/// Cached delegate for Java-to-managed rotatedHeight() calls; null until its handler first
		/// runs.
		/// </summary>
		static Delegate cb_rotatedHeight;

		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/class[@name='VideoRenderer.I420Frame']/method[@name='rotatedHeight' and count(parameter)=0]"
		[Register ("rotatedHeight", "()I", "GetRotatedHeightHandler")]
		public virtual unsafe int RotatedHeight ()
		{
		    // Virtual JNI call, so a Java subclass's rotatedHeight() runs; the int result is
		    // returned unchanged.
		    return _members.InstanceMethods.InvokeVirtualInt32Method ("rotatedHeight.()I", this, null);
		}

		/// <summary>
		/// Named in the Register attribute above; builds the native callback delegate once and
		/// reuses it afterwards.
		/// </summary>
		static Delegate GetRotatedHeightHandler ()
		{
		    if (cb_rotatedHeight is null)
		        cb_rotatedHeight = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_RotatedHeight);
		    return cb_rotatedHeight;
		}

		/// <summary>
		/// Resolves the managed frame for the Java this without taking ownership, so a managed
		/// override of RotatedHeight answers the Java call.
		/// </summary>
		static int n_RotatedHeight (IntPtr jnienv, IntPtr native__this)
		{
		    var __this = Java.Lang.Object.GetObject<VideoRenderer.I420Frame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		    return __this.RotatedHeight ();
		}
		static Delegate cb_rotatedWidth;

		// Metadata.xml XPath method reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/class[@name='VideoRenderer.I420Frame']/method[@name='rotatedWidth' and count(parameter)=0]"
		[Register ("rotatedWidth", "()I", "GetRotatedWidthHandler")]
		public virtual unsafe int RotatedWidth ()
		{
		    // Same virtual dispatch as RotatedHeight, through the 'rotatedWidth.()I' key.
		    return _members.InstanceMethods.InvokeVirtualInt32Method ("rotatedWidth.()I", this, null);
		}

		static Delegate GetRotatedWidthHandler ()
		{
		    if (cb_rotatedWidth is null)
		        cb_rotatedWidth = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_RotatedWidth);
		    return cb_rotatedWidth;
		}

		/// <summary>
		/// Routes a Java rotatedWidth() call to the managed override of RotatedWidth.
		/// </summary>
		static int n_RotatedWidth (IntPtr jnienv, IntPtr native__this)
		{
		    var __this = Java.Lang.Object.GetObject<VideoRenderer.I420Frame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		    return __this.RotatedWidth ();
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='org.webrtc']/class[@name='VideoRenderer']/class[@name='VideoRenderer.I420Frame']/field[@name='rotationDegree' and count(parameter)=0]"
		[Register ("rotationDegree")]
		public int RotationDegree {
			get {
				// Direct access to the Java rotationDegree int field on every get and set.
				return _members.InstanceFields.GetInt32Value ("rotationDegree.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("rotationDegree.I", this, value);
			}
		}
		/// <summary>
		/// Binds I420Frame's JNI class name; all constructors, fields and methods of the frame
		/// resolve through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/webrtc/VideoRenderer$I420Frame", typeof (I420Frame));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an existing Java frame; the ownership argument decides whether this peer takes
		/// over the reference.
		/// </summary>
		protected I420Frame (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
        }
    }
}
