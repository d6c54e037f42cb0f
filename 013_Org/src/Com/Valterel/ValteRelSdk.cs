/*
 * Exposes a Java calling class to .NET by binding each Java method in both directions. Calling a
 * public virtual method here packs its arguments into a stack array of JNI values and turns
 * strings and sets into temporary Java references. It then invokes the Java method through
 * _members by a "name.signature" key and frees those references afterwards. The Register attribute
 * on each method names a static Get...Handler connector, which builds a delegate to a static n_
 * method on first use and caches it. When Java calls a method that a managed subclass overrides,
 * the runtime uses that delegate, and the n_ method rebuilds the instance and arguments from raw
 * handles and calls the virtual method.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Valterel {
	public partial class ValteRelSdk : global::Java.Lang.Object, global::Org.Webrtc.Apprtc.AppRTCAudioManager.IAudioManagerEvents {
#pragma warning disable 0169
		/// <summary>
		/// This is the connector named in the Register attribute of ModifySipMessageHeader. It
		/// builds the JNI delegate on the first request and returns the same cached instance after
		/// that. The null check and the assignment are not locked, so two threads calling it for
		/// the first time could each build a delegate; the later write is the one kept.
		/// </summary>
		static Delegate GetModifySipMessageHeader_JLjava_lang_String_ILjava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_modifySipMessageHeader_JLjava_lang_String_ILjava_lang_String_Ljava_lang_String_ == null)
				cb_modifySipMessageHeader_JLjava_lang_String_ILjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJLILL_J) n_ModifySipMessageHeader_JLjava_lang_String_ILjava_lang_String_Ljava_lang_String_);
			return cb_modifySipMessageHeader_JLjava_lang_String_ILjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java reaches this entry point through the cached delegate. After the env and instance
		/// pointers come a long, an object handle, an int and two object handles, and it returns a
		/// long. This matches the signature
		/// (JLjava/lang/String;ILjava/lang/String;Ljava/lang/String;)J.
		/// </summary>
		static long n_ModifySipMessageHeader_JLjava_lang_String_ILjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, long sessionId, IntPtr native_methodName, int msgType, IntPtr native_headerName, IntPtr native_headerValue)
		{
			// DoNotTransfer leaves the reference owned by the Java caller, so this lookup neither
			// frees nor takes over native__this. The ! operator only silences the nullable warning
			// and adds no runtime check.
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Each Java string handle is read into a .NET string. A zero handle gives null, which
			// is passed on even though the call below marks it with !.
			string? methodName = Android.Runtime.JNIEnv.GetString (native_methodName, JniHandleOwnership.DoNotTransfer);
			string? headerName = Android.Runtime.JNIEnv.GetString (native_headerName, JniHandleOwnership.DoNotTransfer);
			string? headerValue = Android.Runtime.JNIEnv.GetString (native_headerValue, JniHandleOwnership.DoNotTransfer);
			// Calling the virtual method rather than the Java peer means a managed subclass
			// override also receives calls that start in Java.
			long __ret = __this.ModifySipMessageHeader (sessionId, methodName!, msgType, headerName!, headerValue!);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='modifySipMessageHeader' and count(parameter)=5 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("modifySipMessageHeader", "(JLjava/lang/String;ILjava/lang/String;Ljava/lang/String;)J", "GetModifySipMessageHeader_JLjava_lang_String_ILjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe long ModifySipMessageHeader (long sessionId, string? methodName, int msgType, string? headerName, string? headerValue)
		{
			// NewString creates one JNI local reference per string argument. The local reference
			// table has a limited size, so these must be deleted rather than left to pile up over
			// repeated calls.
			IntPtr native_methodName = Android.Runtime.JNIEnv.NewString (methodName);
			IntPtr native_headerName = Android.Runtime.JNIEnv.NewString (headerName);
			IntPtr native_headerValue = Android.Runtime.JNIEnv.NewString (headerValue);
			// The try/finally deletes all three string references even when the Java call throws,
			// so a failing call leaks none of them.
			try {
				// Slot order must match the JNI signature exactly: 0 is the long sessionId, 1 is
				// methodName, 2 is the int msgType, 3 is headerName and 4 is headerValue. Java
				// reads each slot with the type the signature gives for that position.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (sessionId);
				__args [1] = new JniArgumentValue (native_methodName);
				__args [2] = new JniArgumentValue (msgType);
				__args [3] = new JniArgumentValue (native_headerName);
				__args [4] = new JniArgumentValue (native_headerValue);
				// The lookup key is the Java method name, a dot and its JNI signature. The
				// trailing J (long) in that signature is why the Int64 invoke variant is used and
				// its result returned.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("modifySipMessageHeader.(JLjava/lang/String;ILjava/lang/String;Ljava/lang/String;)J", this, __args);
				return __rm;
			} finally {
				// The handles are released only after the call returns, because Java reads them
				// during the call.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_methodName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_headerName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_headerValue);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for MuteSession follows the same lazy, cached delegate pattern as the
		/// other Get...Handler methods.
		/// </summary>
		static Delegate GetMuteSession_JZZZZHandler ()
		{
			if (cb_muteSession_JZZZZ == null)
				cb_muteSession_JZZZZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJZZZZ_I) n_MuteSession_JZZZZ);
			return cb_muteSession_JZZZZ;
		}

		/// <summary>
		/// All arguments from Java here are primitives: a long and four booleans. The instance
		/// pointer is the only handle that needs converting.
		/// </summary>
		static int n_MuteSession_JZZZZ (IntPtr jnienv, IntPtr native__this, long sessionId, bool muteIncomingAudio, bool muteOutgoingAudio, bool muteIncomingVideo, bool muteOutgoingVideo)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.MuteSession (sessionId, muteIncomingAudio, muteOutgoingAudio, muteIncomingVideo, muteOutgoingVideo);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='muteSession' and count(parameter)=5 and parameter[1][@type='long'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean'] and parameter[5][@type='boolean']]"
		[global::Android.Runtime.Register ("muteSession", "(JZZZZ)I", "GetMuteSession_JZZZZHandler")]
		public virtual unsafe int MuteSession (long sessionId, bool muteIncomingAudio, bool muteOutgoingAudio, bool muteIncomingVideo, bool muteOutgoingVideo)
		{
			// Only primitive values are passed, so no local references are created and no
			// try/finally is needed. For example, muting only outgoing audio on session 7 fills
			// the slots as 7, false, true, false, false.
			JniArgumentValue* __args = stackalloc JniArgumentValue [5];
			__args [0] = new JniArgumentValue (sessionId);
			__args [1] = new JniArgumentValue (muteIncomingAudio);
			__args [2] = new JniArgumentValue (muteOutgoingAudio);
			__args [3] = new JniArgumentValue (muteIncomingVideo);
			__args [4] = new JniArgumentValue (muteOutgoingVideo);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("muteSession.(JZZZZ)I", this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for OnAudioDeviceChanged caches a delegate that takes two object handles
		/// and returns nothing.
		/// </summary>
		static Delegate GetOnAudioDeviceChanged_Lorg_webrtc_apprtc_AppRTCAudioManager_AudioDevice_Ljava_util_Set_Handler ()
		{
			if (cb_onAudioDeviceChanged_Lorg_webrtc_apprtc_AppRTCAudioManager_AudioDevice_Ljava_util_Set_ == null)
				cb_onAudioDeviceChanged_Lorg_webrtc_apprtc_AppRTCAudioManager_AudioDevice_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnAudioDeviceChanged_Lorg_webrtc_apprtc_AppRTCAudioManager_AudioDevice_Ljava_util_Set_);
			return cb_onAudioDeviceChanged_Lorg_webrtc_apprtc_AppRTCAudioManager_AudioDevice_Ljava_util_Set_;
		}

		/// <summary>
		/// Java calls this with a device object handle and a java.util.Set handle. Both are
		/// borrowed from the caller, not owned here.
		/// </summary>
		static void n_OnAudioDeviceChanged_Lorg_webrtc_apprtc_AppRTCAudioManager_AudioDevice_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_innerAdioDevice, IntPtr native_innerSet)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetObject returns the managed peer for the device handle. A zero handle gives null,
			// which the ! below passes on without a check.
			global::Org.Webrtc.Apprtc.AppRTCAudioManager.AudioDevice? innerAdioDevice = global::Java.Lang.Object.GetObject<global::Org.Webrtc.Apprtc.AppRTCAudioManager.AudioDevice> (native_innerAdioDevice, JniHandleOwnership.DoNotTransfer);
			// JavaSet.FromJniHandle presents the Java set as an ICollection of devices, so the
			// managed method can work with it through the .NET collection interface.
			global::System.Collections.Generic.ICollection<global::Org.Webrtc.Apprtc.AppRTCAudioManager.AudioDevice>? innerSet = global::Android.Runtime.JavaSet<global::Org.Webrtc.Apprtc.AppRTCAudioManager.AudioDevice>.FromJniHandle (native_innerSet, JniHandleOwnership.DoNotTransfer);
			__this.OnAudioDeviceChanged (innerAdioDevice!, innerSet!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='onAudioDeviceChanged' and count(parameter)=2 and parameter[1][@type='org.webrtc.apprtc.AppRTCAudioManager.AudioDevice'] and parameter[2][@type='java.util.Set&lt;org.webrtc.apprtc.AppRTCAudioManager.AudioDevice&gt;']]"
		[global::Android.Runtime.Register ("onAudioDeviceChanged", "(Lorg/webrtc/apprtc/AppRTCAudioManager$AudioDevice;Ljava/util/Set;)V", "GetOnAudioDeviceChanged_Lorg_webrtc_apprtc_AppRTCAudioManager_AudioDevice_Ljava_util_Set_Handler")]
		public virtual unsafe void OnAudioDeviceChanged (global::Org.Webrtc.Apprtc.AppRTCAudioManager.AudioDevice innerAdioDevice, global::System.Collections.Generic.ICollection<global::Org.Webrtc.Apprtc.AppRTCAudioManager.AudioDevice> innerSet)
		{
			// ToLocalJniHandle produces a local Java reference for the collection, and the finally
			// block deletes it. It is created before the try, so if the conversion throws there is
			// nothing yet to free.
			IntPtr native_innerSet = global::Android.Runtime.JavaSet<global::Org.Webrtc.Apprtc.AppRTCAudioManager.AudioDevice>.ToLocalJniHandle (innerSet);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null device is sent as a zero handle, which Java sees as null. Otherwise the
				// peer's existing Handle is passed without creating a new reference, which is why
				// only the set reference is deleted later.
				__args [0] = new JniArgumentValue (innerAdioDevice == null ? IntPtr.Zero : ((global::Java.Lang.Object) innerAdioDevice).Handle);
				__args [1] = new JniArgumentValue (native_innerSet);
				// The signature names the nested device type with $
				// (AppRTCAudioManager$AudioDevice), the JVM form for nested classes. It ends in V,
				// so the void invoke is used.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onAudioDeviceChanged.(Lorg/webrtc/apprtc/AppRTCAudioManager$AudioDevice;Ljava/util/Set;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_innerSet);
				// GC.KeepAlive keeps both managed objects reachable until the call has returned.
				// Without it they could be collected mid-call and their handles invalidated while
				// Java still uses them.
				GC.KeepAlive (innerAdioDevice);
				GC.KeepAlive (innerSet);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for OnAudioFocusChange caches one delegate that takes a single int and
		/// returns nothing.
		/// </summary>
		static Delegate GetOnAudioFocusChange_IHandler ()
		{
			if (cb_onAudioFocusChange_I == null)
				cb_onAudioFocusChange_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnAudioFocusChange_I);
			return cb_onAudioFocusChange_I;
		}

		/// <summary>
		/// The int focusChange is forwarded from Java unchanged, so there is nothing to convert or
		/// free.
		/// </summary>
		static void n_OnAudioFocusChange_I (IntPtr jnienv, IntPtr native__this, int focusChange)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnAudioFocusChange (focusChange);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='onAudioFocusChange' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("onAudioFocusChange", "(I)V", "GetOnAudioFocusChange_IHandler")]
		public virtual unsafe void OnAudioFocusChange (int focusChange)
		{
			// A one-slot array holds the int. The (I)V signature means nothing comes back from
			// Java.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (focusChange);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onAudioFocusChange.(I)V", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for OutOfDialogRefer caches a delegate that takes a long and three object
		/// handles and returns an int.
		/// </summary>
		static Delegate GetOutOfDialogRefer_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_outOfDialogRefer_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_outOfDialogRefer_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJLLL_I) n_OutOfDialogRefer_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_outOfDialogRefer_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// The three Java strings are read in parameter order before the managed call. The long
		/// replaceSessionId passes through as is.
		/// </summary>
		static int n_OutOfDialogRefer_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, long replaceSessionId, IntPtr native_replaceMethod, IntPtr native_target, IntPtr native_referTo)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? replaceMethod = Android.Runtime.JNIEnv.GetString (native_replaceMethod, JniHandleOwnership.DoNotTransfer);
			string? target = Android.Runtime.JNIEnv.GetString (native_target, JniHandleOwnership.DoNotTransfer);
			string? referTo = Android.Runtime.JNIEnv.GetString (native_referTo, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.OutOfDialogRefer (replaceSessionId, replaceMethod!, target!, referTo!);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='outOfDialogRefer' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("outOfDialogRefer", "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)I", "GetOutOfDialogRefer_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe int OutOfDialogRefer (long replaceSessionId, string? replaceMethod, string? target, string? referTo)
		{
			// Each string argument gets its own local reference, and all three are released
			// together in the finally block.
			IntPtr native_replaceMethod = Android.Runtime.JNIEnv.NewString (replaceMethod);
			IntPtr native_target = Android.Runtime.JNIEnv.NewString (target);
			IntPtr native_referTo = Android.Runtime.JNIEnv.NewString (referTo);
			try {
				// Slot order follows (JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)I:
				// replaceSessionId, then replaceMethod, target and referTo.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (replaceSessionId);
				__args [1] = new JniArgumentValue (native_replaceMethod);
				__args [2] = new JniArgumentValue (native_target);
				__args [3] = new JniArgumentValue (native_referTo);
				// The signature ends in I, so the Int32 invoke is used and the value from Java is
				// returned untouched.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("outOfDialogRefer.(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)I", this, __args);
				return __rm;
			} finally {
				// Each reference must be deleted exactly once; the order of the deletes does not
				// matter to JNI.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_replaceMethod);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_target);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_referTo);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for PickupBLFCall caches a delegate that takes an object handle and a
		/// boolean and returns a long.
		/// </summary>
		static Delegate GetPickupBLFCall_Ljava_lang_String_ZHandler ()
		{
			if (cb_pickupBLFCall_Ljava_lang_String_Z == null)
				cb_pickupBLFCall_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_J) n_PickupBLFCall_Ljava_lang_String_Z);
			return cb_pickupBLFCall_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Unlike the id-first methods around it, this one receives a string handle first and a
		/// boolean second.
		/// </summary>
		static long n_PickupBLFCall_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_replaceDialogId, bool videoCall)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? replaceDialogId = Android.Runtime.JNIEnv.GetString (native_replaceDialogId, JniHandleOwnership.DoNotTransfer);
			long __ret = __this.PickupBLFCall (replaceDialogId!, videoCall);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='pickupBLFCall' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("pickupBLFCall", "(Ljava/lang/String;Z)J", "GetPickupBLFCall_Ljava_lang_String_ZHandler")]
		public virtual unsafe long PickupBLFCall (string? replaceDialogId, bool videoCall)
		{
			// Only replaceDialogId needs a local reference. videoCall is a primitive and goes
			// straight into the array.
			IntPtr native_replaceDialogId = Android.Runtime.JNIEnv.NewString (replaceDialogId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_replaceDialogId);
				__args [1] = new JniArgumentValue (videoCall);
				// The signature (Ljava/lang/String;Z)J returns a long, so the Int64 invoke is used
				// and its value returned.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("pickupBLFCall.(Ljava/lang/String;Z)J", this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_replaceDialogId);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for PresenceAcceptSubscribe uses the same delegate type as the other
		/// single-long, int-returning methods but keeps its own cache field.
		/// </summary>
		static Delegate GetPresenceAcceptSubscribe_JHandler ()
		{
			if (cb_presenceAcceptSubscribe_J == null)
				cb_presenceAcceptSubscribe_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_I) n_PresenceAcceptSubscribe_J);
			return cb_presenceAcceptSubscribe_J;
		}

		/// <summary>
		/// It takes only the long subscribeId, so looking up the instance is the only conversion.
		/// </summary>
		static int n_PresenceAcceptSubscribe_J (IntPtr jnienv, IntPtr native__this, long subscribeId)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.PresenceAcceptSubscribe (subscribeId);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='presenceAcceptSubscribe' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("presenceAcceptSubscribe", "(J)I", "GetPresenceAcceptSubscribe_JHandler")]
		public virtual unsafe int PresenceAcceptSubscribe (long subscribeId)
		{
			// With a single primitive argument there is nothing to release. For example,
			// subscribeId 42 becomes the one slot of the array.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (subscribeId);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("presenceAcceptSubscribe.(J)I", this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for PresenceRejectSubscribe builds its delegate on first use and reuses
		/// it afterwards.
		/// </summary>
		static Delegate GetPresenceRejectSubscribe_JHandler ()
		{
			if (cb_presenceRejectSubscribe_J == null)
				cb_presenceRejectSubscribe_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_I) n_PresenceRejectSubscribe_J);
			return cb_presenceRejectSubscribe_J;
		}

		/// <summary>
		/// It mirrors the accept path: same parameters and return type, with a different managed
		/// target.
		/// </summary>
		static int n_PresenceRejectSubscribe_J (IntPtr jnienv, IntPtr native__this, long subscribeId)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.PresenceRejectSubscribe (subscribeId);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='presenceRejectSubscribe' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("presenceRejectSubscribe", "(J)I", "GetPresenceRejectSubscribe_JHandler")]
		public virtual unsafe int PresenceRejectSubscribe (long subscribeId)
		{
			// This calls presenceRejectSubscribe with signature (J)I, and the int from Java is
			// returned as is.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (subscribeId);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("presenceRejectSubscribe.(J)I", this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for PresenceSubscribe caches a delegate that takes two object handles and
		/// returns a long.
		/// </summary>
		static Delegate GetPresenceSubscribe_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_presenceSubscribe_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_presenceSubscribe_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_J) n_PresenceSubscribe_Ljava_lang_String_Ljava_lang_String_);
			return cb_presenceSubscribe_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Both contact and subject arrive as borrowed string handles and are read into .NET
		/// strings before the managed call.
		/// </summary>
		static long n_PresenceSubscribe_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_contact, IntPtr native_subject)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? contact = Android.Runtime.JNIEnv.GetString (native_contact, JniHandleOwnership.DoNotTransfer);
			string? subject = Android.Runtime.JNIEnv.GetString (native_subject, JniHandleOwnership.DoNotTransfer);
			long __ret = __this.PresenceSubscribe (contact!, subject!);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='presenceSubscribe' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("presenceSubscribe", "(Ljava/lang/String;Ljava/lang/String;)J", "GetPresenceSubscribe_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe long PresenceSubscribe (string? contact, string? subject)
		{
			// Each NewString call produces its own local reference. Both are freed in the finally
			// block whether or not presenceSubscribe throws.
			IntPtr native_contact = Android.Runtime.JNIEnv.NewString (contact);
			IntPtr native_subject = Android.Runtime.JNIEnv.NewString (subject);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_contact);
				__args [1] = new JniArgumentValue (native_subject);
				// The signature (Ljava/lang/String;Ljava/lang/String;)J fixes the argument order
				// as contact then subject, and the long Java returns is handed back.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("presenceSubscribe.(Ljava/lang/String;Ljava/lang/String;)J", this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_contact);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_subject);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for PresenceTerminateSubscribe caches its delegate lazily, like the rest.
		/// </summary>
		static Delegate GetPresenceTerminateSubscribe_JHandler ()
		{
			if (cb_presenceTerminateSubscribe_J == null)
				cb_presenceTerminateSubscribe_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_I) n_PresenceTerminateSubscribe_J);
			return cb_presenceTerminateSubscribe_J;
		}

		/// <summary>
		/// It forwards subscribeId to the virtual method, so a managed override also sees calls
		/// started in Java.
		/// </summary>
		static int n_PresenceTerminateSubscribe_J (IntPtr jnienv, IntPtr native__this, long subscribeId)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.PresenceTerminateSubscribe (subscribeId);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='presenceTerminateSubscribe' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("presenceTerminateSubscribe", "(J)I", "GetPresenceTerminateSubscribe_JHandler")]
		public virtual unsafe int PresenceTerminateSubscribe (long subscribeId)
		{
			// This follows the same single-long pattern as the accept and reject calls, invoking
			// presenceTerminateSubscribe with (J)I.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (subscribeId);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("presenceTerminateSubscribe.(J)I", this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for ReceiveSIPEvent caches a delegate that takes a long and returns
		/// nothing.
		/// </summary>
		static Delegate GetReceiveSIPEvent_JHandler ()
		{
			if (cb_receiveSIPEvent_J == null)
				cb_receiveSIPEvent_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_ReceiveSIPEvent_J);
			return cb_receiveSIPEvent_J;
		}

		/// <summary>
		/// This is a void callback: the long sipCommand is passed through and nothing is returned
		/// to Java.
		/// </summary>
		static void n_ReceiveSIPEvent_J (IntPtr jnienv, IntPtr native__this, long sipCommand)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ReceiveSIPEvent (sipCommand);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='receiveSIPEvent' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("receiveSIPEvent", "(J)V", "GetReceiveSIPEvent_JHandler")]
		public virtual unsafe void ReceiveSIPEvent (long sipCommand)
		{
			// The signature (J)V takes one long in and gives nothing back, hence the void invoke
			// variant.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (sipCommand);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("receiveSIPEvent.(J)V", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for Refer caches a delegate that pairs a long with one string handle.
		/// </summary>
		static Delegate GetRefer_JLjava_lang_String_Handler ()
		{
			if (cb_refer_JLjava_lang_String_ == null)
				cb_refer_JLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJL_I) n_Refer_JLjava_lang_String_);
			return cb_refer_JLjava_lang_String_;
		}

		/// <summary>
		/// The session id stays a primitive, while referTo is read into a .NET string first.
		/// </summary>
		static int n_Refer_JLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, long sessionId, IntPtr native_referTo)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? referTo = Android.Runtime.JNIEnv.GetString (native_referTo, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.Refer (sessionId, referTo!);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='refer' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("refer", "(JLjava/lang/String;)I", "GetRefer_JLjava_lang_String_Handler")]
		public virtual unsafe int Refer (long sessionId, string? referTo)
		{
			// Only referTo needs a local reference, and it is freed in the finally block after the
			// call.
			IntPtr native_referTo = Android.Runtime.JNIEnv.NewString (referTo);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (sessionId);
				__args [1] = new JniArgumentValue (native_referTo);
				// Slots follow (JLjava/lang/String;)I: sessionId first, then the referTo handle.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("refer.(JLjava/lang/String;)I", this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_referTo);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for RefreshRegistration caches a delegate that takes an int and returns
		/// an int.
		/// </summary>
		static Delegate GetRefreshRegistration_IHandler ()
		{
			if (cb_refreshRegistration_I == null)
				cb_refreshRegistration_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_RefreshRegistration_I);
			return cb_refreshRegistration_I;
		}

		/// <summary>
		/// No range check is made here, so whatever int Java sends for expires reaches the managed
		/// method.
		/// </summary>
		static int n_RefreshRegistration_I (IntPtr jnienv, IntPtr native__this, int expires)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.RefreshRegistration (expires);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='refreshRegistration' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("refreshRegistration", "(I)I", "GetRefreshRegistration_IHandler")]
		public virtual unsafe int RefreshRegistration (int expires)
		{
			// Both the argument and the result are plain ints, so the call needs no cleanup.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (expires);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("refreshRegistration.(I)I", this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for RegisterServer caches a delegate that takes two ints and returns one.
		/// </summary>
		static Delegate GetRegisterServer_IIHandler ()
		{
			if (cb_registerServer_II == null)
				cb_registerServer_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n_RegisterServer_II);
			return cb_registerServer_II;
		}

		/// <summary>
		/// It passes expires and retryTimes on in the same order Java supplied them.
		/// </summary>
		static int n_RegisterServer_II (IntPtr jnienv, IntPtr native__this, int expires, int retryTimes)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.RegisterServer (expires, retryTimes);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='registerServer' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("registerServer", "(II)I", "GetRegisterServer_IIHandler")]
		public virtual unsafe int RegisterServer (int expires, int retryTimes)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (expires);
			__args [1] = new JniArgumentValue (retryTimes);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("registerServer.(II)I", this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for RejectCall caches a delegate that takes a long and an int and returns
		/// an int.
		/// </summary>
		static Delegate GetRejectCall_JIHandler ()
		{
			if (cb_rejectCall_JI == null)
				cb_rejectCall_JI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJI_I) n_RejectCall_JI);
			return cb_rejectCall_JI;
		}

		/// <summary>
		/// It forwards sessionId and code without conversion, since both are JNI primitives.
		/// </summary>
		static int n_RejectCall_JI (IntPtr jnienv, IntPtr native__this, long sessionId, int code)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.RejectCall (sessionId, code);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='rejectCall' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("rejectCall", "(JI)I", "GetRejectCall_JIHandler")]
		public virtual unsafe int RejectCall (long sessionId, int code)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (sessionId);
			__args [1] = new JniArgumentValue (code);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("rejectCall.(JI)I", this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for RejectRefer caches its delegate after the first request.
		/// </summary>
		static Delegate GetRejectRefer_JHandler ()
		{
			if (cb_rejectRefer_J == null)
				cb_rejectRefer_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_I) n_RejectRefer_J);
			return cb_rejectRefer_J;
		}

		/// <summary>
		/// It takes the long referId from Java, and the instance lookup is the only handle work.
		/// </summary>
		static int n_RejectRefer_J (IntPtr jnienv, IntPtr native__this, long referId)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.RejectRefer (referId);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='rejectRefer' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("rejectRefer", "(J)I", "GetRejectRefer_JHandler")]
		public virtual unsafe int RejectRefer (long referId)
		{
			// One long argument and an int result via rejectRefer.(J)I, so there are no references
			// to clean up.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (referId);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("rejectRefer.(J)I", this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for RemoveAddedSipMessageHeader follows the same cache-on-first-use
		/// pattern.
		/// </summary>
		static Delegate GetRemoveAddedSipMessageHeader_JHandler ()
		{
			if (cb_removeAddedSipMessageHeader_J == null)
				cb_removeAddedSipMessageHeader_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_I) n_RemoveAddedSipMessageHeader_J);
			return cb_removeAddedSipMessageHeader_J;
		}

		/// <summary>
		/// It forwards the long addedSipMessageId unchanged and returns the managed method's int.
		/// </summary>
		static int n_RemoveAddedSipMessageHeader_J (IntPtr jnienv, IntPtr native__this, long addedSipMessageId)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.RemoveAddedSipMessageHeader (addedSipMessageId);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='removeAddedSipMessageHeader' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("removeAddedSipMessageHeader", "(J)I", "GetRemoveAddedSipMessageHeader_JHandler")]
		public virtual unsafe int RemoveAddedSipMessageHeader (long addedSipMessageId)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (addedSipMessageId);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("removeAddedSipMessageHeader.(J)I", this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for RemoveFromConference caches a delegate for a long-in, int-out call.
		/// </summary>
		static Delegate GetRemoveFromConference_JHandler ()
		{
			if (cb_removeFromConference_J == null)
				cb_removeFromConference_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_I) n_RemoveFromConference_J);
			return cb_removeFromConference_J;
		}

		/// <summary>
		/// It takes a long sessionId, so there are no strings or objects to convert.
		/// </summary>
		static int n_RemoveFromConference_J (IntPtr jnienv, IntPtr native__this, long sessionId)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.RemoveFromConference (sessionId);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='com.valterel']/class[@name='ValteRelSdk']/method[@name='removeFromConference' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("removeFromConference", "(J)I", "GetRemoveFromConference_JHandler")]
		public virtual unsafe int RemoveFromConference (long sessionId)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (sessionId);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("removeFromConference.(J)I", this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// This connector for RemoveModifiedSipMessageHeader builds the delegate to
		/// n_RemoveModifiedSipMessageHeader_J once and caches it.
		/// </summary>
		static Delegate GetRemoveModifiedSipMessageHeader_JHandler ()
		{
			if (cb_removeModifiedSipMessageHeader_J == null)
				cb_removeModifiedSipMessageHeader_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_I) n_RemoveModifiedSipMessageHeader_J);
			return cb_removeModifiedSipMessageHeader_J;
		}

		/// <summary>
		/// This Java entry point hands the long modifiedSipMessageId to the virtual
		/// RemoveModifiedSipMessageHeader and returns its int to Java.
		/// </summary>
		static int n_RemoveModifiedSipMessageHeader_J (IntPtr jnienv, IntPtr native__this, long modifiedSipMessageId)
		{
			global::Com.Valterel.ValteRelSdk __this = global::Java.Lang.Object.GetObject<global::Com.Valterel.ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.RemoveModifiedSipMessageHeader (modifiedSipMessageId);
			return __ret;
		}
#pragma warning restore 0169

	}
}
#pragma warning restore 1591
