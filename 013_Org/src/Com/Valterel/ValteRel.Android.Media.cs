/*
 * Exposes a set of Java instance methods of com.valterel.ValteRelSdk to C# through JNI, in both
 * directions. Each public virtual method converts its C# arguments to JNI values and packs them
 * into a stack-allocated array in the order of the method's JNI signature. It then makes a virtual
 * call on the Java object and releases any local references it created in a finally block. Each
 * Get...Handler method is named by the third argument of a Register attribute; it lazily builds
 * and caches a delegate to the matching n_ method, which the runtime gives to Java as the native
 * callback. That n_ method resolves the managed peer from the raw handle, converts the arguments
 * back to C# values and calls the public virtual method, so a C# override runs when Java invokes
 * the method. The only shared state is the cached delegates and the _members accessor, which every
 * outbound call uses.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.IO;
using Java.Net;
using Java.Nio;
using Java.Nio.Channels;
using Java.Security;
using Java.Security.Cert;
using Javax.Security.Cert;
using Com.Valterel;

namespace Com.Valterel {
	public partial class ValteRelSdk : global::Java.Lang.Object, global::Org.Webrtc.Apprtc.AppRTCAudioManager.IAudioManagerEvents {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='attendedRefer2' and count(parameter)=5 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String']]"
		[Register ("attendedRefer2", "(JJLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)I", "GetAttendedRefer2_JJLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public unsafe virtual int AttendedRefer2 (long sessionId, long replaceSessionId, string? replaceMethod, string? target, string? referTo)
		{
			// Each string becomes a new JNI local reference. All three are created before the try,
			// so the finally block can release every one of them.
			IntPtr native_replaceMethod = JNIEnv.NewString (replaceMethod);
			IntPtr native_target = JNIEnv.NewString (target);
			IntPtr native_referTo = JNIEnv.NewString (referTo);
			// The finally block releases the local references even when the Java method throws.
			// Without it, repeated calls from one native frame would fill the JNI local reference
			// table.
			try {
				// The array size must equal the parameter count in the JNI signature
				// "(JJLjava/lang/String;...)I". Five parameters need five slots, and a mismatch
				// would corrupt the argument list.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// Arguments fill slots 0 to 4 in signature order: J, J, then three String handles.
				// The two longs go first because the signature starts with JJ.
				__args [0] = new JniArgumentValue (sessionId);
				__args [1] = new JniArgumentValue (replaceSessionId);
				__args [2] = new JniArgumentValue (native_replaceMethod);
				__args [3] = new JniArgumentValue (native_target);
				__args [4] = new JniArgumentValue (native_referTo);
				return _members.InstanceMethods.InvokeVirtualInt32Method ("attendedRefer2.(JJLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)I", this, __args);
			} finally {
				// The local references are released in the order they were created. They are
				// released only after the Java call has returned, because Java reads the strings
				// during the call.
				JNIEnv.DeleteLocalRef (native_replaceMethod);
				JNIEnv.DeleteLocalRef (native_target);
				JNIEnv.DeleteLocalRef (native_referTo);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this connector by the name in the Register attribute when it binds the
		/// Java native method. The delegate is cached in a static field, so later bindings reuse
		/// one instance and it is not collected while Java still holds it.
		/// </summary>
		static Delegate GetAudioPlayLoopbackTest_ZHandler ()
		{
			// The delegate is created only on first use. The null check is not locked, so two
			// threads racing here could each build a delegate; only the last one assigned stays in
			// the field.
			if (cb_audioPlayLoopbackTest_Z == null)
				cb_audioPlayLoopbackTest_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_AudioPlayLoopbackTest_Z);
			return cb_audioPlayLoopbackTest_Z;
		}

		/// <summary>
		/// Java calls this entry point with the JNI environment, the Java object handle and the
		/// boolean argument. The name encodes the Java method and its signature, (Z)V.
		/// </summary>
		static void n_AudioPlayLoopbackTest_Z (IntPtr jnienv, IntPtr native__this, bool enable)
		{
			// DoNotTransfer leaves ownership of native__this with the JNI caller, so the lookup
			// does not delete that reference. The ! asserts that a managed peer exists for the
			// handle.
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// This dispatches through the virtual method, so a C# subclass override handles the
			// Java call instead of looping straight back to Java.
			__this.AudioPlayLoopbackTest (enable);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='audioPlayLoopbackTest' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("audioPlayLoopbackTest", "(Z)V", "GetAudioPlayLoopbackTest_ZHandler")]
		public unsafe virtual void AudioPlayLoopbackTest (bool enable)
		{
			// This is a single boolean slot, matching the (Z) part of the descriptor.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (enable);
			// Void calls use InvokeVirtualVoidMethod. The trailing V in the descriptor must agree
			// with the chosen Invoke method.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("audioPlayLoopbackTest.(Z)V", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// This is the connector for the callback direction of audioRawCallback, whose signature
		/// (JI[BII)V takes a byte array as its third argument.
		/// </summary>
		static Delegate GetAudioRawCallback_JIarrayBIIHandler ()
		{
			// The marshal delegate type _JniMarshal_PPJILII_V spells out the native parameter
			// list: two pointers, then long, int, object handle, int, int, with a void return.
			if (cb_audioRawCallback_JIarrayBII == null)
				cb_audioRawCallback_JIarrayBII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJILII_V) n_AudioRawCallback_JIarrayBII);
			return cb_audioRawCallback_JIarrayBII;
		}

		/// <summary>
		/// native_data is a Java byte[] reference that belongs to the calling frame. The managed
		/// side works on a copy of it, not on the Java array itself.
		/// </summary>
		static void n_AudioRawCallback_JIarrayBII (IntPtr jnienv, IntPtr native__this, long sessionId, int enum_audioCallbackMode, IntPtr native_data, int dataLength, int samplingFreqHz)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray copies the Java array into a new managed byte[]. A null Java array produces
			// a null result, and that null reaches the override through the ! cast.
			byte[]? data = (byte[]?) JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// dataLength is passed unchanged, separate from the array. Nothing here checks that
			// dataLength is within data.Length.
			__this.AudioRawCallback (sessionId, enum_audioCallbackMode, data!, dataLength, samplingFreqHz);
			// The managed buffer is copied back into the Java array after the call, so any samples
			// an override changed are seen by the Java caller. The null check skips the copy when
			// Java passed no array.
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='audioRawCallback' and count(parameter)=5 and parameter[1][@type='long'] and parameter[2][@type='int'] and parameter[3][@type='byte[]'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("audioRawCallback", "(JI[BII)V", "GetAudioRawCallback_JIarrayBIIHandler")]
		public unsafe virtual void AudioRawCallback (long sessionId, int enum_audioCallbackMode, byte[]? data, int dataLength, int samplingFreqHz)
		{
			// The managed byte[] is copied into a new Java array local reference. A null data
			// argument gives a null Java reference, and Java receives null.
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (sessionId);
				__args [1] = new JniArgumentValue (enum_audioCallbackMode);
				__args [2] = new JniArgumentValue (native_data);
				__args [3] = new JniArgumentValue (dataLength);
				__args [4] = new JniArgumentValue (samplingFreqHz);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("audioRawCallback.(JI[BII)V", this, __args);
			} finally {
				// Copy-back and release run only when data was non-null, because a null array has
				// no local reference to release.
				if (data != null) {
					// Copying back after the call makes changes the Java method made to its array
					// visible in the caller's managed buffer. For example, if Java writes 160
					// bytes into a 160-byte buffer, those bytes appear in data.
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
				// This keeps the managed array reachable until the Java call and the copy-back
				// have both finished.
				global::System.GC.KeepAlive (data);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// This is the connector for call, the only method in this group whose descriptor ends in
		/// J, so both the callback and the outbound call return a long.
		/// </summary>
		static Delegate GetCall_Ljava_lang_String_ZZHandler ()
		{
			if (cb_call_Ljava_lang_String_ZZ == null)
				cb_call_Ljava_lang_String_ZZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZZ_J) n_Call_Ljava_lang_String_ZZ);
			return cb_call_Ljava_lang_String_ZZ;
		}

		/// <summary>
		/// The callee string arrives as a Java String handle and is converted to a C# string before
		/// the managed method runs.
		/// </summary>
		static long n_Call_Ljava_lang_String_ZZ (IntPtr jnienv, IntPtr native__this, IntPtr native_callee, bool sendSdp, bool videoCall)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetString makes a C# string copy without taking ownership of the Java reference. A
			// null handle gives a null callee.
			string? callee = JNIEnv.GetString (native_callee, JniHandleOwnership.DoNotTransfer);
			// The long returned by the managed override is passed straight back to Java as the J
			// return value.
			long __ret = __this.Call (callee, sendSdp, videoCall);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='call' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean']]"
		[Register ("call", "(Ljava/lang/String;ZZ)J", "GetCall_Ljava_lang_String_ZZHandler")]
		public unsafe virtual long Call (string? callee, bool sendSdp, bool videoCall)
		{
			// The callee is turned into a Java string before the try. The finally block below
			// releases it whether or not the call succeeds.
			IntPtr native_callee = JNIEnv.NewString (callee);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_callee);
				__args [1] = new JniArgumentValue (sendSdp);
				__args [2] = new JniArgumentValue (videoCall);
				// InvokeVirtualInt64Method matches the J return type and returns the full 64-bit
				// value from Java.
				return _members.InstanceMethods.InvokeVirtualInt64Method ("call.(Ljava/lang/String;ZZ)J", this, __args);
			} finally {
				// Only one local reference was created, so only one is released. The two booleans
				// are primitives and need no cleanup.
				JNIEnv.DeleteLocalRef (native_callee);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// This is a connector for a method with no arguments and no return value; its delegate
		/// type _JniMarshal_PP_V carries only the environment and object pointers.
		/// </summary>
		static Delegate GetClearAddedSipMessageHeadersHandler ()
		{
			if (cb_clearAddedSipMessageHeaders == null)
				cb_clearAddedSipMessageHeaders = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearAddedSipMessageHeaders);
			return cb_clearAddedSipMessageHeaders;
		}

		/// <summary>
		/// No arguments beyond the environment and the object handle need converting; the peer is
		/// resolved and the virtual method is called.
		/// </summary>
		static void n_ClearAddedSipMessageHeaders (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ClearAddedSipMessageHeaders ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='clearAddedSipMessageHeaders' and count(parameter)=0]"
		[Register ("clearAddedSipMessageHeaders", "()V", "GetClearAddedSipMessageHeadersHandler")]
		public unsafe virtual void ClearAddedSipMessageHeaders ()
		{
			// Passing null instead of an argument array is valid for a no-argument JNI call with
			// descriptor ()V.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("clearAddedSipMessageHeaders.()V", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// This follows the same lazy, cached pattern as the other no-argument connectors; only the
		/// target n_ method differs.
		/// </summary>
		static Delegate GetClearAudioCodecHandler ()
		{
			if (cb_clearAudioCodec == null)
				cb_clearAudioCodec = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearAudioCodec);
			return cb_clearAudioCodec;
		}

		/// <summary>
		/// Java reaches this entry point through the cached delegate. It only forwards to the
		/// virtual method on the resolved peer.
		/// </summary>
		static void n_ClearAudioCodec (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ClearAudioCodec ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='clearAudioCodec' and count(parameter)=0]"
		[Register ("clearAudioCodec", "()V", "GetClearAudioCodecHandler")]
		public unsafe virtual void ClearAudioCodec ()
		{
			// No arguments are packed, so there is nothing to allocate or release around this
			// call.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("clearAudioCodec.()V", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector is cached in its own static field. Sharing a field with another connector
		/// would hand Java the wrong callback.
		/// </summary>
		static Delegate GetClearModifiedSipMessageHeadersHandler ()
		{
			if (cb_clearModifiedSipMessageHeaders == null)
				cb_clearModifiedSipMessageHeaders = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearModifiedSipMessageHeaders);
			return cb_clearModifiedSipMessageHeaders;
		}

		static void n_ClearModifiedSipMessageHeaders (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ClearModifiedSipMessageHeaders ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='clearModifiedSipMessageHeaders' and count(parameter)=0]"
		[Register ("clearModifiedSipMessageHeaders", "()V", "GetClearModifiedSipMessageHeadersHandler")]
		public unsafe virtual void ClearModifiedSipMessageHeaders ()
		{
			// This is a no-argument, void call with descriptor ()V, so the argument array is null.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("clearModifiedSipMessageHeaders.()V", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate is built once and reused on every later registration lookup.
		/// </summary>
		static Delegate GetClearVideoCodecHandler ()
		{
			if (cb_clearVideoCodec == null)
				cb_clearVideoCodec = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearVideoCodec);
			return cb_clearVideoCodec;
		}

		static void n_ClearVideoCodec (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ClearVideoCodec ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='clearVideoCodec' and count(parameter)=0]"
		[Register ("clearVideoCodec", "()V", "GetClearVideoCodecHandler")]
		public unsafe virtual void ClearVideoCodec ()
		{
			// The Java method takes nothing and returns nothing, matching the null arguments and
			// the void invoke.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("clearVideoCodec.()V", this, null);
		}

#pragma warning disable 0169
		static Delegate GetCreateAudioConferenceHandler ()
		{
			if (cb_createAudioConference == null)
				cb_createAudioConference = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_CreateAudioConference);
			return cb_createAudioConference;
		}

		/// <summary>
		/// The managed int result becomes the JNI return value without conversion.
		/// </summary>
		static int n_CreateAudioConference (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.CreateAudioConference ();
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='createAudioConference' and count(parameter)=0]"
		[Register ("createAudioConference", "()I", "GetCreateAudioConferenceHandler")]
		public unsafe virtual int CreateAudioConference ()
		{
			// The int comes straight from the Java method, and no local references are created on
			// this path.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("createAudioConference.()I", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// This is the connector for createVideoConference. Its descriptor takes an object handle
		/// followed by three ints and returns an int.
		/// </summary>
		static Delegate GetCreateVideoConference_Lcom_valterel_ValteRelVideoRenderer_IIIHandler ()
		{
			if (cb_createVideoConference_Lcom_valterel_ValteRelVideoRenderer_III == null)
				cb_createVideoConference_Lcom_valterel_ValteRelVideoRenderer_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_I) n_CreateVideoConference_Lcom_valterel_ValteRelVideoRenderer_III);
			return cb_createVideoConference_Lcom_valterel_ValteRelVideoRenderer_III;
		}

		/// <summary>
		/// native_conferenceVideoWindow is a raw Java reference that must be mapped back to its
		/// managed wrapper before the managed method can use it.
		/// </summary>
		static int n_CreateVideoConference_Lcom_valterel_ValteRelVideoRenderer_III (IntPtr jnienv, IntPtr native__this, IntPtr native_conferenceVideoWindow, int videoWidth, int videoHeight, int layout)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetObject with DoNotTransfer returns the managed peer, or null for a null handle,
			// and leaves the Java reference owned by the caller.
			global::Com.Valterel.ValteRelVideoRenderer? conferenceVideoWindow = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelVideoRenderer> (native_conferenceVideoWindow, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.CreateVideoConference (conferenceVideoWindow, videoWidth, videoHeight, layout);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='createVideoConference' and count(parameter)=4 and parameter[1][@type='com.valterel.ValteRelVideoRenderer'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("createVideoConference", "(Lcom/valterel/ValteRelVideoRenderer;III)I", "GetCreateVideoConference_Lcom_valterel_ValteRelVideoRenderer_IIIHandler")]
		public unsafe virtual int CreateVideoConference (global::Com.Valterel.ValteRelVideoRenderer? conferenceVideoWindow, int videoWidth, int videoHeight, int layout)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null renderer is passed to Java as a null reference through IntPtr.Zero.
				// Otherwise the wrapper's existing Handle is passed, and no new local reference is
				// created, so none needs deleting.
				__args [0] = new JniArgumentValue ((conferenceVideoWindow == null) ? IntPtr.Zero : ((global::Java.Lang.Object) conferenceVideoWindow).Handle);
				__args [1] = new JniArgumentValue (videoWidth);
				__args [2] = new JniArgumentValue (videoHeight);
				__args [3] = new JniArgumentValue (layout);
				return _members.InstanceMethods.InvokeVirtualInt32Method ("createVideoConference.(Lcom/valterel/ValteRelVideoRenderer;III)I", this, __args);
			} finally {
				// The finally block only keeps conferenceVideoWindow alive. Without it, the
				// wrapper could be collected after its Handle was read and before Java finished
				// using the handle.
				global::System.GC.KeepAlive (conferenceVideoWindow);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector maps destroyConference, which takes no arguments and returns nothing.
		/// </summary>
		static Delegate GetDestroyConferenceHandler ()
		{
			if (cb_destroyConference == null)
				cb_destroyConference = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DestroyConference);
			return cb_destroyConference;
		}

		static void n_DestroyConference (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.DestroyConference ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='destroyConference' and count(parameter)=0]"
		[Register ("destroyConference", "()V", "GetDestroyConferenceHandler")]
		public unsafe virtual void DestroyConference ()
		{
			// No argument array is needed for a ()V method.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("destroyConference.()V", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector returns an int-returning delegate, because disableCallForward has
		/// descriptor ()I.
		/// </summary>
		static Delegate GetDisableCallForwardHandler ()
		{
			if (cb_disableCallForward == null)
				cb_disableCallForward = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_DisableCallForward);
			return cb_disableCallForward;
		}

		/// <summary>
		/// The managed return value is handed back to Java unchanged.
		/// </summary>
		static int n_DisableCallForward (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.DisableCallForward ();
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='disableCallForward' and count(parameter)=0]"
		[Register ("disableCallForward", "()I", "GetDisableCallForwardHandler")]
		public unsafe virtual int DisableCallForward ()
		{
			// This returns the Java int result directly to the caller.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("disableCallForward.()I", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate is created once and cached; later calls to the handler return the same
		/// instance.
		/// </summary>
		static Delegate GetDisableSessionTimerHandler ()
		{
			if (cb_disableSessionTimer == null)
				cb_disableSessionTimer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DisableSessionTimer);
			return cb_disableSessionTimer;
		}

		static void n_DisableSessionTimer (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.DisableSessionTimer ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='disableSessionTimer' and count(parameter)=0]"
		[Register ("disableSessionTimer", "()V", "GetDisableSessionTimerHandler")]
		public unsafe virtual void DisableSessionTimer ()
		{
			// The argument array is null because the Java method declares no parameters.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("disableSessionTimer.()V", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// This is the connector for displayLocalVideo, with descriptor
		/// (ZZLcom/valterel/ValteRelVideoRenderer;)V: two booleans and a renderer object.
		/// </summary>
		static Delegate GetDisplayLocalVideo_ZZLcom_valterel_ValteRelVideoRenderer_Handler ()
		{
			if (cb_displayLocalVideo_ZZLcom_valterel_ValteRelVideoRenderer_ == null)
				cb_displayLocalVideo_ZZLcom_valterel_ValteRelVideoRenderer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZZL_V) n_DisplayLocalVideo_ZZLcom_valterel_ValteRelVideoRenderer_);
			return cb_displayLocalVideo_ZZLcom_valterel_ValteRelVideoRenderer_;
		}

		/// <summary>
		/// state and mirror arrive as plain booleans. Only the renderer needs mapping from a handle
		/// to a managed object.
		/// </summary>
		static void n_DisplayLocalVideo_ZZLcom_valterel_ValteRelVideoRenderer_ (IntPtr jnienv, IntPtr native__this, bool state, bool mirror, IntPtr native_renderer)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// This maps the renderer handle to its managed peer. A null handle gives a null
			// renderer, which is passed on to the managed method as is.
			global::Com.Valterel.ValteRelVideoRenderer? renderer = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelVideoRenderer> (native_renderer, JniHandleOwnership.DoNotTransfer);
			__this.DisplayLocalVideo (state, mirror, renderer);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='displayLocalVideo' and count(parameter)=3 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='com.valterel.ValteRelVideoRenderer']]"
		[Register ("displayLocalVideo", "(ZZLcom/valterel/ValteRelVideoRenderer;)V", "GetDisplayLocalVideo_ZZLcom_valterel_ValteRelVideoRenderer_Handler")]
		public unsafe virtual void DisplayLocalVideo (bool state, bool mirror, global::Com.Valterel.ValteRelVideoRenderer? renderer)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (state);
				__args [1] = new JniArgumentValue (mirror);
				// A null renderer becomes a Java null. Otherwise the peer's existing Handle is
				// used, so this method has no local reference of its own to release.
				__args [2] = new JniArgumentValue ((renderer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) renderer).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("displayLocalVideo.(ZZLcom/valterel/ValteRelVideoRenderer;)V", this, __args);
			} finally {
				// This keeps the renderer's managed wrapper alive until Java has returned, so its
				// handle is not invalidated while Java holds it.
				global::System.GC.KeepAlive (renderer);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type _JniMarshal_PPZ_I takes one boolean and returns an int, matching (Z)I.
		/// </summary>
		static Delegate GetEnable3GppTags_ZHandler ()
		{
			if (cb_enable3GppTags_Z == null)
				cb_enable3GppTags_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_I) n_Enable3GppTags_Z);
			return cb_enable3GppTags_Z;
		}

		/// <summary>
		/// The boolean needs no conversion, and the int result goes back to Java unchanged.
		/// </summary>
		static int n_Enable3GppTags_Z (IntPtr jnienv, IntPtr native__this, bool enable)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.Enable3GppTags (enable);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='enable3GppTags' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enable3GppTags", "(Z)I", "GetEnable3GppTags_ZHandler")]
		public unsafe virtual int Enable3GppTags (bool enable)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (enable);
			// The Java method's int result is returned to the caller directly.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("enable3GppTags.(Z)I", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// This is a boolean-in, void-out connector, like the other (Z)V handlers in this class.
		/// </summary>
		static Delegate GetEnableAEC_ZHandler ()
		{
			if (cb_enableAEC_Z == null)
				cb_enableAEC_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_EnableAEC_Z);
			return cb_enableAEC_Z;
		}

		static void n_EnableAEC_Z (IntPtr jnienv, IntPtr native__this, bool state)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EnableAEC (state);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='enableAEC' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableAEC", "(Z)V", "GetEnableAEC_ZHandler")]
		public unsafe virtual void EnableAEC (bool state)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (state);
			// The single boolean is sent as the only argument of the void call.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("enableAEC.(Z)V", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector is cached separately from the other boolean handlers, so each Java method
		/// binds to its own n_ method.
		/// </summary>
		static Delegate GetEnableAGC_ZHandler ()
		{
			if (cb_enableAGC_Z == null)
				cb_enableAGC_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_EnableAGC_Z);
			return cb_enableAGC_Z;
		}

		static void n_EnableAGC_Z (IntPtr jnienv, IntPtr native__this, bool state)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EnableAGC (state);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='enableAGC' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableAGC", "(Z)V", "GetEnableAGC_ZHandler")]
		public unsafe virtual void EnableAGC (bool state)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (state);
			// The argument layout is the same as the other one-boolean void calls: one Z slot.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("enableAGC.(Z)V", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate is built on first request and reused after that.
		/// </summary>
		static Delegate GetEnableANS_ZHandler ()
		{
			if (cb_enableANS_Z == null)
				cb_enableANS_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_EnableANS_Z);
			return cb_enableANS_Z;
		}

		static void n_EnableANS_Z (IntPtr jnienv, IntPtr native__this, bool state)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EnableANS (state);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='enableANS' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableANS", "(Z)V", "GetEnableANS_ZHandler")]
		public unsafe virtual void EnableANS (bool state)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (state);
			// This forwards the flag to Java. The call returns nothing, so the caller gets no
			// status from it.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("enableANS.(Z)V", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector binds Java's enableAudioManager callback to n_EnableAudioManager_Z.
		/// </summary>
		static Delegate GetEnableAudioManager_ZHandler ()
		{
			if (cb_enableAudioManager_Z == null)
				cb_enableAudioManager_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_EnableAudioManager_Z);
			return cb_enableAudioManager_Z;
		}

		static void n_EnableAudioManager_Z (IntPtr jnienv, IntPtr native__this, bool state)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EnableAudioManager (state);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='enableAudioManager' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableAudioManager", "(Z)V", "GetEnableAudioManager_ZHandler")]
		public unsafe virtual void EnableAudioManager (bool state)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (state);
			// The state flag is the single argument, matching the (Z)V descriptor.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("enableAudioManager.(Z)V", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type _JniMarshal_PPZ_I is used because enableAudioQos returns an int,
		/// unlike the void boolean setters nearby.
		/// </summary>
		static Delegate GetEnableAudioQos_ZHandler ()
		{
			if (cb_enableAudioQos_Z == null)
				cb_enableAudioQos_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_I) n_EnableAudioQos_Z);
			return cb_enableAudioQos_Z;
		}

		static int n_EnableAudioQos_Z (IntPtr jnienv, IntPtr native__this, bool state)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.EnableAudioQos (state);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='enableAudioQos' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableAudioQos", "(Z)I", "GetEnableAudioQos_ZHandler")]
		public unsafe virtual int EnableAudioQos (bool state)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (state);
			// The int status produced by the Java method is returned to the caller.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("enableAudioQos.(Z)I", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector covers enableAudioStreamCallback, whose descriptor (JZI)V takes a long, a
		/// boolean and an int.
		/// </summary>
		static Delegate GetEnableAudioStreamCallback_JZIHandler ()
		{
			if (cb_enableAudioStreamCallback_JZI == null)
				cb_enableAudioStreamCallback_JZI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJZI_V) n_EnableAudioStreamCallback_JZI);
			return cb_enableAudioStreamCallback_JZI;
		}

		/// <summary>
		/// enum_direction arrives as a raw int. No conversion or range check happens here before it
		/// is forwarded.
		/// </summary>
		static void n_EnableAudioStreamCallback_JZI (IntPtr jnienv, IntPtr native__this, long sessionId, bool enable, int enum_direction)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EnableAudioStreamCallback (sessionId, enable, enum_direction);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='enableAudioStreamCallback' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='boolean'] and parameter[3][@type='int']]"
		[Register ("enableAudioStreamCallback", "(JZI)V", "GetEnableAudioStreamCallback_JZIHandler")]
		public unsafe virtual void EnableAudioStreamCallback (long sessionId, bool enable, int enum_direction)
		{
			// There are three slots, in signature order: long sessionId, boolean enable, int
			// direction.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (sessionId);
			__args [1] = new JniArgumentValue (enable);
			__args [2] = new JniArgumentValue (enum_direction);
			// All three arguments are primitives, so no references are created and no finally
			// cleanup is needed.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("enableAudioStreamCallback.(JZI)V", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector is cached in its own field and bound by the name given in the Register
		/// attribute.
		/// </summary>
		static Delegate GetEnableAutoCheckMwi_ZHandler ()
		{
			if (cb_enableAutoCheckMwi_Z == null)
				cb_enableAutoCheckMwi_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_EnableAutoCheckMwi_Z);
			return cb_enableAutoCheckMwi_Z;
		}

		static void n_EnableAutoCheckMwi_Z (IntPtr jnienv, IntPtr native__this, bool state)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EnableAutoCheckMwi (state);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='enableAutoCheckMwi' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableAutoCheckMwi", "(Z)V", "GetEnableAutoCheckMwi_ZHandler")]
		public unsafe virtual void EnableAutoCheckMwi (bool state)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (state);
			// The boolean is passed as the only argument of the void call.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("enableAutoCheckMwi.(Z)V", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type _JniMarshal_PPZ_V carries one boolean and returns nothing.
		/// </summary>
		static Delegate GetEnableCNG_ZHandler ()
		{
			if (cb_enableCNG_Z == null)
				cb_enableCNG_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_EnableCNG_Z);
			return cb_enableCNG_Z;
		}

		static void n_EnableCNG_Z (IntPtr jnienv, IntPtr native__this, bool state)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EnableCNG (state);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='enableCNG' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableCNG", "(Z)V", "GetEnableCNG_ZHandler")]
		public unsafe virtual void EnableCNG (bool state)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (state);
			// One Z argument is sent, and no value comes back.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("enableCNG.(Z)V", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// This is the connector for enableCallForward, with descriptor (ZLjava/lang/String;)I: a
		/// boolean, a string, and an int result.
		/// </summary>
		static Delegate GetEnableCallForward_ZLjava_lang_String_Handler ()
		{
			if (cb_enableCallForward_ZLjava_lang_String_ == null)
				cb_enableCallForward_ZLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZL_I) n_EnableCallForward_ZLjava_lang_String_);
			return cb_enableCallForward_ZLjava_lang_String_;
		}

		/// <summary>
		/// native_forwardTo is a Java String handle owned by the calling frame. It is read, not
		/// released, here.
		/// </summary>
		static int n_EnableCallForward_ZLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, bool forBusyOnly, IntPtr native_forwardTo)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// This copies the Java string into a C# string. A null handle gives a null forwardTo.
			string? forwardTo = JNIEnv.GetString (native_forwardTo, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.EnableCallForward (forBusyOnly, forwardTo);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='enableCallForward' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='java.lang.String']]"
		[Register ("enableCallForward", "(ZLjava/lang/String;)I", "GetEnableCallForward_ZLjava_lang_String_Handler")]
		public unsafe virtual int EnableCallForward (bool forBusyOnly, string? forwardTo)
		{
			// The forwarding target becomes a new local reference, which the finally block below
			// releases.
			IntPtr native_forwardTo = JNIEnv.NewString (forwardTo);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (forBusyOnly);
				__args [1] = new JniArgumentValue (native_forwardTo);
				// The boolean goes first and the string handle second, matching the Z then
				// Ljava/lang/String; order in the descriptor.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("enableCallForward.(ZLjava/lang/String;)I", this, __args);
			} finally {
				// This releases the string reference after the call, whether it returned normally
				// or threw.
				JNIEnv.DeleteLocalRef (native_forwardTo);
			}
		}

	}
}
