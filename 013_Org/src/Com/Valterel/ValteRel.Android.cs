/*
 * Exposes a Java SIP/VoIP SDK class to .NET over JNI, in both directions. Calls from .NET go
 * through the public members: each one turns its arguments into JNI values, calls the Java method
 * with the same name and signature through the shared _members table, converts the result back,
 * and frees any Java strings it created. Calls from Java go the other way: each static
 * Get...Handler builds and caches, in its cb_ field, a delegate around a static n_ method. That n_
 * method finds the managed peer for the Java object, converts the arguments, and calls the virtual
 * member, so an override in a managed subclass runs. The Context constructor must create the Java
 * object before any member is used, since every call runs against this object's Handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using System.Runtime.CompilerServices;
using Java.Interop;

namespace Com.Valterel {
	[Register ("com/valterel/ValteRelSdk", DoNotGenerateAcw=true)]
	public partial class ValteRelSdk : global::Java.Lang.Object, global::Org.Webrtc.Apprtc.AppRTCAudioManager.IAudioManagerEvents {

#pragma warning disable 0649
		static Delegate? cb_getAudioDevices;
		static Delegate? cb_isAudioCodecEmpty;
		static Delegate? cb_isVideoCodecEmpty;
		static Delegate? cb_getVersion;
		static Delegate? cb_acceptRefer_JLjava_lang_String_;
		static Delegate? cb_addAudioCodec_I;
		static Delegate? cb_addSipMessageHeader_JLjava_lang_String_ILjava_lang_String_Ljava_lang_String_;
		static Delegate? cb_addSupportedMimeType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static Delegate? cb_addVideoCodec_I;
		static Delegate? cb_answerCall_JZ;
		static Delegate? cb_attendedRefer_JJLjava_lang_String_;
		static Delegate? cb_attendedRefer2_JJLjava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static Delegate? cb_audioPlayLoopbackTest_Z;
		static Delegate? cb_audioRawCallback_JIarrayBII;
		static Delegate? cb_call_Ljava_lang_String_ZZ;
		static Delegate? cb_clearAddedSipMessageHeaders;
		static Delegate? cb_clearAudioCodec;
		static Delegate? cb_clearModifiedSipMessageHeaders;
		static Delegate? cb_clearVideoCodec;
		static Delegate? cb_createAudioConference;
		static Delegate? cb_createVideoConference_Lcom_valterel_ValteRelVideoRenderer_III;
		static Delegate? cb_destroyConference;
		static Delegate? cb_disableCallForward;
		static Delegate? cb_disableSessionTimer;
		static Delegate? cb_displayLocalVideo_ZZLcom_valterel_ValteRelVideoRenderer_;
		static Delegate? cb_enable3GppTags_Z;
		static Delegate? cb_enableAEC_Z;
		static Delegate? cb_enableAGC_Z;
		static Delegate? cb_enableANS_Z;
		static Delegate? cb_enableAudioManager_Z;
		static Delegate? cb_enableAudioQos_Z;
		static Delegate? cb_enableAudioStreamCallback_JZI;
		static Delegate? cb_enableAutoCheckMwi_Z;
		static Delegate? cb_enableCNG_Z;
		static Delegate? cb_enableCallForward_ZLjava_lang_String_;
		static Delegate? cb_enableCallbackSignaling_ZZ;
		static Delegate? cb_enableEarlyMedia_Z;
		static Delegate? cb_enablePriorityIPv6Domain_Z;
		static Delegate? cb_enableRport_Z;
		static Delegate? cb_enableRtpCallback_JII;
		static Delegate? cb_enableSendPcmStreamToRemote_JZI;
		static Delegate? cb_enableSendVideoStreamToRemote_JZ;
		static Delegate? cb_enableSessionTimer_II;
		static Delegate? cb_enableVAD_Z;
		static Delegate? cb_enableVideoHardwareCodec_ZZ;
		static Delegate? cb_enableVideoQos_Z;
		static Delegate? cb_enableVideoStreamCallback_JI;
		static Delegate? cb_forwardCall_JLjava_lang_String_;
		static Delegate? cb_getSipMessageHeaderValue_Ljava_lang_String_Ljava_lang_String_;
		static Delegate? cb_getStatistics_J;
		static Delegate? cb_getVideoDeviceNames;
		static Delegate? cb_hangUp_J;
		static Delegate? cb_hold_J;
		static Delegate? cb_initialize_ILjava_lang_String_IILjava_lang_String_ILjava_lang_String_IILjava_lang_String_Ljava_lang_String_ZLjava_lang_String_;
		static Delegate? cb_joinToConference_J;
		static Delegate? cb_modifySipMessageHeader_JLjava_lang_String_ILjava_lang_String_Ljava_lang_String_;
		static Delegate? cb_muteSession_JZZZZ;
		static Delegate? cb_onAudioDeviceChanged_Lorg_webrtc_apprtc_AppRTCAudioManager_AudioDevice_Ljava_util_Set_;
		static Delegate? cb_onAudioFocusChange_I;
		static Delegate? cb_outOfDialogRefer_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static Delegate? cb_pickupBLFCall_Ljava_lang_String_Z;
		static Delegate? cb_presenceAcceptSubscribe_J;
		static Delegate? cb_presenceRejectSubscribe_J;
		static Delegate? cb_presenceSubscribe_Ljava_lang_String_Ljava_lang_String_;
		static Delegate? cb_presenceTerminateSubscribe_J;
		static Delegate? cb_receiveSIPEvent_J;
		static Delegate? cb_refer_JLjava_lang_String_;
		static Delegate? cb_refreshRegistration_I;
		static Delegate? cb_registerServer_II;
		static Delegate? cb_rejectCall_JI;
		static Delegate? cb_rejectRefer_J;
		static Delegate? cb_removeAddedSipMessageHeader_J;
		static Delegate? cb_removeFromConference_J;
		static Delegate? cb_removeModifiedSipMessageHeader_J;
		static Delegate? cb_removeUser;
		static Delegate? cb_rtpPacketCallback_JIIarrayBI;
		static Delegate? cb_sendDtmf_JIIIZ;
		static Delegate? cb_sendInfo_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static Delegate? cb_sendMessage_JLjava_lang_String_Ljava_lang_String_arrayBI;
		static Delegate? cb_sendOptions_Ljava_lang_String_Ljava_lang_String_;
		static Delegate? cb_sendOutOfDialogMessage_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZarrayBI;
		static Delegate? cb_sendPcmStreamToRemote_JarrayBI;
		static Delegate? cb_sendSubscription_Ljava_lang_String_Ljava_lang_String_;
		static Delegate? cb_sendVideo_JZ;
		static Delegate? cb_sendVideoStreamToRemote_JarrayBIII;
		static Delegate? cb_setAudioBitrate_JII;
		static Delegate? cb_setAudioCodecParameter_ILjava_lang_String_;
		static Delegate? cb_setAudioCodecPayloadType_II;
		static Delegate? cb_setAudioDevice_Lcom_valterel_ValteRelEnumDefine_AudioDevice_;
		static Delegate? cb_setAudioRtcpBandwidth_JIII;
		static Delegate? cb_setAudioSamples_II;
		static Delegate? cb_setChannelInputVolumeScaling_JI;
		static Delegate? cb_setChannelOutputVolumeScaling_JI;
		static Delegate? cb_setConferenceVideoWindow_Lcom_valterel_ValteRelVideoRenderer_;
		static Delegate? cb_setDefaultPublicationTime_I;
		static Delegate? cb_setDefaultSubscriptionTime_I;
		static Delegate? cb_setDisplayName_Ljava_lang_String_;
		static Delegate? cb_setDoNotDisturb_Z;
		static Delegate? cb_setInstanceId_Ljava_lang_String_;
		static Delegate? cb_setKeepAliveTime_I;
		static Delegate? cb_setLicenseKey_Ljava_lang_String_;
		static Delegate? cb_setOnValteRelEvent_Lcom_valterel_OnValteRelEvent_;
		static Delegate? cb_setPresenceMode_I;
		static Delegate? cb_setPresenceStatus_JLjava_lang_String_;
		static Delegate? cb_setReliableProvisional_I;
		static Delegate? cb_setRemoteScreenWindow_JLcom_valterel_ValteRelVideoRenderer_;
		static Delegate? cb_setRemoteVideoWindow_JLcom_valterel_ValteRelVideoRenderer_;
		static Delegate? cb_setRtpKeepAlive_ZII;
		static Delegate? cb_setRtpPortRange_II;
		static Delegate? cb_setSrtpPolicy_I;
		static Delegate? cb_setUriUserEncoding_Ljava_lang_String_Z;
		static Delegate? cb_setUser_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_ILjava_lang_String_I;
		static Delegate? cb_setVideoBitrate_JI;
		static Delegate? cb_setVideoCodecParameter_ILjava_lang_String_;
		static Delegate? cb_setVideoCodecPayloadType_II;
		static Delegate? cb_setVideoDeviceId_I;
		static Delegate? cb_setVideoFrameRate_JI;
		static Delegate? cb_setVideoMTU_I;
		static Delegate? cb_setVideoNackStatus_Z;
		static Delegate? cb_setVideoOrientation_I;
		static Delegate? cb_setVideoResolution_II;
		static Delegate? cb_setVideoRtcpBandwidth_JIII;
		static Delegate? cb_startPlayingFileLocally_Ljava_lang_String_ZLcom_valterel_ValteRelVideoRenderer_;
		static Delegate? cb_startPlayingFileToRemote_JLjava_lang_String_ZI;
		static Delegate? cb_startRecord_JLjava_lang_String_Ljava_lang_String_ZIIII;
		static Delegate? cb_stopPlayingFileLocally;
		static Delegate? cb_stopPlayingFileToRemote_J;
		static Delegate? cb_stopRecord_J;
		static Delegate? cb_terminateSubscription_J;
		static Delegate? cb_unHold_J;
		static Delegate? cb_unInitialize;
		static Delegate? cb_unRegisterServer_I;
		static Delegate? cb_updateCall_JZZ;
		static Delegate? cb_videoRawCallback_JIIIarrayBI;
#pragma warning restore 0649

		/// <summary>
		/// This is the handle of the Java class com/valterel/ValteRelSdk, not of any one instance.
		/// </summary>
		internal static new IntPtr class_ref {
			// Reads the JNI class reference that the shared _members table keeps for its peer
			// type. The property is static, so every instance gets the same value.
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object the member table bound to com/valterel/ValteRelSdk,
		/// which is where every InvokeVirtual* call in this class looks up its Java method IDs. The
		/// attributes hide the property from the debugger and from code completion.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base machinery the Java class and the managed
		/// type this binding declares. The base classes use them to tell a plain ValteRelSdk apart
		/// from a managed subclass when a call is dispatched.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, for example one the runtime brings into .NET on
		/// a callback. The transfer argument says whether this wrapper takes ownership of the given
		/// reference or leaves it with the caller.
		/// </summary>
		protected ValteRelSdk (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Creates a new Java ValteRelSdk through its (Context) constructor. The base call starts
		/// the wrapper with IntPtr.Zero and DoNotTransfer, so no Java object exists until the body
		/// below runs.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe ValteRelSdk (global::Android.Content.Context? context)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle at this point means a Java object was already attached to this
			// peer, so creating another one would leave two Java objects for one wrapper. The
			// method returns early in that case.
			if (Handle != IntPtr.Zero)
				return;

			// A null context goes to Java as IntPtr.Zero, which is a Java null. Otherwise the raw
			// handle of the wrapped Context is passed.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Creation has two steps with SetHandle between them. The managed peer is bound to
				// the new Java object's local reference before FinishCreateInstance completes, so
				// the peer can be found if Java calls back into it during construction. GetType()
				// is passed so that a managed subclass is created as its own type.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Only the raw handle of context went into the JNI arguments. KeepAlive keeps the
				// managed wrapper reachable until the Java constructor has returned, so the GC
				// can't collect it and release that handle mid-call.
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// The Register attribute on AudioDevices names this method as its connector. The delegate
		/// is built on first use and reused after that. The null check and the assignment are not
		/// locked, so two threads calling for the first time at once may each build a delegate, and
		/// the last assignment is the one kept.
		/// </summary>
		static Delegate GetGetAudioDevicesHandler ()
		{
			if (cb_getAudioDevices == null)
				cb_getAudioDevices = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAudioDevices);
			return cb_getAudioDevices;
		}

		/// <summary>
		/// Runs when Java calls getAudioDevices on an object bound to a managed peer. DoNotTransfer
		/// looks up the peer without taking ownership of the this reference, which belongs to the
		/// JNI caller. The managed collection is then turned into a new Java Set local reference,
		/// which becomes the Java return value.
		/// </summary>
		static IntPtr n_GetAudioDevices (IntPtr jnienv, IntPtr native__this)
		{
			return JavaSet<ValteRelEnumDefine.AudioDevice>.ToLocalJniHandle (GetObject<ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.AudioDevices);
		}

		/// <summary>
		/// Calls Java getAudioDevices with no arguments (hence null for the argument block) and
		/// wraps the returned Set as an ICollection. TransferLocalRef hands the local reference to
		/// that wrapper, so it is not left behind in the JNI local reference table.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::Com.Valterel.ValteRelEnumDefine.AudioDevice> AudioDevices {
			[Register ("getAudioDevices", "()Ljava/util/Set;", "GetGetAudioDevicesHandler")]
			get {
				const string __id = "getAudioDevices.()Ljava/util/Set;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JavaSet<ValteRelEnumDefine.AudioDevice>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// This handler follows the AudioDevices pattern. The cast picks the delegate shape that
		/// matches n_IsAudioCodecEmpty: two pointers in and a boolean out.
		/// </summary>
		static Delegate GetIsAudioCodecEmptyHandler ()
		{
			if (cb_isAudioCodecEmpty == null)
				cb_isAudioCodecEmpty = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAudioCodecEmpty);
			return cb_isAudioCodecEmpty;
		}

		/// <summary>
		/// The JNI boolean coming from the managed getter goes back to Java as the method's return
		/// value. No object references are created, so nothing needs freeing.
		/// </summary>
		static bool n_IsAudioCodecEmpty (IntPtr jnienv, IntPtr native__this)
		{
			return GetObject<ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.IsAudioCodecEmpty;
		}

		/// <summary>
		/// Returns whatever Java isAudioCodecEmpty reports. The call takes no arguments and needs
		/// no conversion, because a JNI boolean maps directly to bool.
		/// </summary>
		public virtual unsafe bool IsAudioCodecEmpty {
			[Register ("isAudioCodecEmpty", "()Z", "GetIsAudioCodecEmptyHandler")]
			get {
				const string __id = "isAudioCodecEmpty.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// This handler mirrors the audio one, for isVideoCodecEmpty.
		/// </summary>
		static Delegate GetIsVideoCodecEmptyHandler ()
		{
			if (cb_isVideoCodecEmpty == null)
				cb_isVideoCodecEmpty = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsVideoCodecEmpty);
			return cb_isVideoCodecEmpty;
		}

		static bool n_IsVideoCodecEmpty (IntPtr jnienv, IntPtr native__this)
		{
			return GetObject<ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.IsVideoCodecEmpty;
		}

		/// <summary>
		/// Forwards to Java isVideoCodecEmpty and returns its boolean unchanged.
		/// </summary>
		public virtual unsafe bool IsVideoCodecEmpty {
			[Register ("isVideoCodecEmpty", "()Z", "GetIsVideoCodecEmptyHandler")]
			get {
				const string __id = "isVideoCodecEmpty.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate GetGetVersionHandler ()
		{
			if (cb_getVersion == null)
				cb_getVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetVersion);
			return cb_getVersion;
		}

		/// <summary>
		/// JNIEnv.NewString copies the managed Version text into a new Java string local reference.
		/// A null Version goes back to Java as a null reference.
		/// </summary>
		static IntPtr n_GetVersion (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewString (GetObject<ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.Version);
		}

		/// <summary>
		/// Calls Java getVersion. GetString copies the Java text into a .NET string, and
		/// TransferLocalRef then releases the local reference. A null Java string comes back as
		/// null.
		/// </summary>
		public virtual unsafe string? Version {
			[Register ("getVersion", "()Ljava/lang/String;", "GetGetVersionHandler")]
			get {
				const string __id = "getVersion.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetAcceptRefer_JLjava_lang_String_Handler ()
		{
			if (cb_acceptRefer_JLjava_lang_String_ == null)
				cb_acceptRefer_JLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJL_J) n_AcceptRefer_JLjava_lang_String_);
			return cb_acceptRefer_JLjava_lang_String_;
		}

		/// <summary>
		/// The Java caller owns the incoming string reference, so it is read with DoNotTransfer and
		/// not deleted here. Only the copied .NET string goes on to the virtual AcceptRefer.
		/// </summary>
		static long n_AcceptRefer_JLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, long referId, IntPtr native_referSignaling)
		{
			var __this = GetObject<ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !;
			var referSignaling = JNIEnv.GetString (native_referSignaling, JniHandleOwnership.DoNotTransfer);
			return __this.AcceptRefer (referId, referSignaling);
		}

		[Register ("acceptRefer", "(JLjava/lang/String;)J", "GetAcceptRefer_JLjava_lang_String_Handler")]
		public virtual unsafe long AcceptRefer (long referId, string? referSignaling)
		{
			// The __id key, "method name.JNI descriptor", is what _members uses to find the Java
			// method ID. It must match the Register attribute exactly.
			const string __id = "acceptRefer.(JLjava/lang/String;)J";
			// The Java string is created before the try because it is the one resource the finally
			// block must release. For example, AcceptRefer(7, "abc") creates one local reference,
			// passes [7, reference], returns Java's long, and then deletes the reference.
			var native_referSignaling = JNIEnv.NewString (referSignaling);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (referId);
				__args [1] = new JniArgumentValue (native_referSignaling);
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, __args);
				return __rm;
			} finally {
				// This runs even if the Java call throws, so repeated calls don't fill the JNI
				// local reference table. It runs after the result has been read.
				JNIEnv.DeleteLocalRef (native_referSignaling);
			}
		}

		static Delegate GetAddAudioCodec_IHandler ()
		{
			if (cb_addAudioCodec_I == null)
				cb_addAudioCodec_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_AddAudioCodec_I);
			return cb_addAudioCodec_I;
		}

		/// <summary>
		/// The int goes through unchanged in both directions, so nothing is converted and there is
		/// nothing to release.
		/// </summary>
		static int n_AddAudioCodec_I (IntPtr jnienv, IntPtr native__this, int enum_audiocodec)
		{
			return GetObject<ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.AddAudioCodec (enum_audiocodec);
		}

		[Register ("addAudioCodec", "(I)I", "GetAddAudioCodec_IHandler")]
		public virtual unsafe int AddAudioCodec (int enum_audiocodec)
		{
			// A plain int call needs no try/finally because it creates no JNI references. The
			// argument block is stackalloc'd and disappears when the method returns.
			const string __id = "addAudioCodec.(I)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (enum_audiocodec);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

		static Delegate GetAddSipMessageHeader_JLjava_lang_String_ILjava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_addSipMessageHeader_JLjava_lang_String_ILjava_lang_String_Ljava_lang_String_ == null)
				cb_addSipMessageHeader_JLjava_lang_String_ILjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJLILL_J) n_AddSipMessageHeader_JLjava_lang_String_ILjava_lang_String_Ljava_lang_String_);
			return cb_addSipMessageHeader_JLjava_lang_String_ILjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// The three strings are read with DoNotTransfer because the Java caller owns them. They
		/// are copied in the order the descriptor lists them, so sessionId, methodName, msgType,
		/// headerName and headerValue keep their positions.
		/// </summary>
		static long n_AddSipMessageHeader_JLjava_lang_String_ILjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, long sessionId, IntPtr native_methodName, int msgType, IntPtr native_headerName, IntPtr native_headerValue)
		{
			var __this = GetObject<ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !;
			var methodName = JNIEnv.GetString (native_methodName, JniHandleOwnership.DoNotTransfer);
			var headerName = JNIEnv.GetString (native_headerName, JniHandleOwnership.DoNotTransfer);
			var headerValue = JNIEnv.GetString (native_headerValue, JniHandleOwnership.DoNotTransfer);
			return __this.AddSipMessageHeader (sessionId, methodName, msgType, headerName, headerValue);
		}

		[Register ("addSipMessageHeader", "(JLjava/lang/String;ILjava/lang/String;Ljava/lang/String;)J", "GetAddSipMessageHeader_JLjava_lang_String_ILjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe long AddSipMessageHeader (long sessionId, string? methodName, int msgType, string? headerName, string? headerValue)
		{
			// Each of the three strings becomes a Java local reference, and the finally below
			// deletes each one. The long result comes straight from Java.
			const string __id = "addSipMessageHeader.(JLjava/lang/String;ILjava/lang/String;Ljava/lang/String;)J";
			var native_methodName = JNIEnv.NewString (methodName);
			var native_headerName = JNIEnv.NewString (headerName);
			var native_headerValue = JNIEnv.NewString (headerValue);
			try {
				// The index order must follow the descriptor
				// "(JLjava/lang/String;ILjava/lang/String;Ljava/lang/String;)J": a long at 0, a
				// string at 1, an int at 2, and strings at 3 and 4. Swapping two entries would
				// hand Java values of the wrong JNI type.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (sessionId);
				__args [1] = new JniArgumentValue (native_methodName);
				__args [2] = new JniArgumentValue (msgType);
				__args [3] = new JniArgumentValue (native_headerName);
				__args [4] = new JniArgumentValue (native_headerValue);
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, __args);
				return __rm;
			} finally {
				// All three references are freed whether the call returns or throws. A null
				// argument was passed as a null reference.
				JNIEnv.DeleteLocalRef (native_methodName);
				JNIEnv.DeleteLocalRef (native_headerName);
				JNIEnv.DeleteLocalRef (native_headerValue);
			}
		}

		static Delegate GetAddSupportedMimeType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_addSupportedMimeType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_addSupportedMimeType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_I) n_AddSupportedMimeType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_addSupportedMimeType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Like the header path, but with no long or int: three strings are copied into .NET and
		/// the Java int result is returned unchanged.
		/// </summary>
		static int n_AddSupportedMimeType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_methodName, IntPtr native_mimeType, IntPtr native_subMimeType)
		{
			var __this = GetObject<ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !;
			var methodName = JNIEnv.GetString (native_methodName, JniHandleOwnership.DoNotTransfer);
			var mimeType = JNIEnv.GetString (native_mimeType, JniHandleOwnership.DoNotTransfer);
			var subMimeType = JNIEnv.GetString (native_subMimeType, JniHandleOwnership.DoNotTransfer);
			return __this.AddSupportedMimeType (methodName, mimeType, subMimeType);
		}

		[Register ("addSupportedMimeType", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)I", "GetAddSupportedMimeType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe int AddSupportedMimeType (string? methodName, string? mimeType, string? subMimeType)
		{
			// The three strings go to Java in the order methodName, mimeType, subMimeType, which
			// is the order the descriptor gives.
			const string __id = "addSupportedMimeType.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)I";
			var native_methodName = JNIEnv.NewString (methodName);
			var native_mimeType = JNIEnv.NewString (mimeType);
			var native_subMimeType = JNIEnv.NewString (subMimeType);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_methodName);
				__args [1] = new JniArgumentValue (native_mimeType);
				__args [2] = new JniArgumentValue (native_subMimeType);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_methodName);
				JNIEnv.DeleteLocalRef (native_mimeType);
				JNIEnv.DeleteLocalRef (native_subMimeType);
			}
		}

		static Delegate GetAddVideoCodec_IHandler ()
		{
			if (cb_addVideoCodec_I == null)
				cb_addVideoCodec_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_AddVideoCodec_I);
			return cb_addVideoCodec_I;
		}

		/// <summary>
		/// Forwards the int codec value to the managed AddVideoCodec without changing it, and
		/// returns its int.
		/// </summary>
		static int n_AddVideoCodec_I (IntPtr jnienv, IntPtr native__this, int enum_videocodec)
		{
			return GetObject<ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.AddVideoCodec (enum_videocodec);
		}

		[Register ("addVideoCodec", "(I)I", "GetAddVideoCodec_IHandler")]
		public virtual unsafe int AddVideoCodec (int enum_videocodec)
		{
			// Mirrors AddAudioCodec, against the Java addVideoCodec method.
			const string __id = "addVideoCodec.(I)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (enum_videocodec);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

		static Delegate GetAnswerCall_JZHandler ()
		{
			if (cb_answerCall_JZ == null)
				cb_answerCall_JZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJZ_I) n_AnswerCall_JZ);
			return cb_answerCall_JZ;
		}

		/// <summary>
		/// Both sessionId and the videoCall flag are primitive JNI values, so they go straight to
		/// the managed method without conversion.
		/// </summary>
		static int n_AnswerCall_JZ (IntPtr jnienv, IntPtr native__this, long sessionId, bool videoCall)
		{
			return GetObject<ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !.AnswerCall (sessionId, videoCall);
		}

		[Register ("answerCall", "(JZ)I", "GetAnswerCall_JZHandler")]
		public virtual unsafe int AnswerCall (long sessionId, bool videoCall)
		{
			// The arguments sit in descriptor order "(JZ)I", with the long session ID first and
			// the boolean second. The Java int is returned as is.
			const string __id = "answerCall.(JZ)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (sessionId);
			__args [1] = new JniArgumentValue (videoCall);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

		static Delegate GetAttendedRefer_JJLjava_lang_String_Handler ()
		{
			if (cb_attendedRefer_JJLjava_lang_String_ == null)
				cb_attendedRefer_JJLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJJL_I) n_AttendedRefer_JJLjava_lang_String_);
			return cb_attendedRefer_JJLjava_lang_String_;
		}

		/// <summary>
		/// Reads the referTo string without taking ownership, then passes both session IDs and the
		/// string on in the same order they arrived.
		/// </summary>
		static int n_AttendedRefer_JJLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, long sessionId, long replaceSessionId, IntPtr native_referTo)
		{
			var __this = GetObject<ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !;
			var referTo = JNIEnv.GetString (native_referTo, JniHandleOwnership.DoNotTransfer);
			return __this.AttendedRefer (sessionId, replaceSessionId, referTo);
		}

		[Register ("attendedRefer", "(JJLjava/lang/String;)I", "GetAttendedRefer_JJLjava_lang_String_Handler")]
		public virtual unsafe int AttendedRefer (long sessionId, long replaceSessionId, string? referTo)
		{
			// The descriptor "(JJLjava/lang/String;)I" fixes the argument order as session ID,
			// replaced session ID, then the string. Only the string needs the finally cleanup.
			const string __id = "attendedRefer.(JJLjava/lang/String;)I";
			var native_referTo = JNIEnv.NewString (referTo);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (sessionId);
				__args [1] = new JniArgumentValue (replaceSessionId);
				__args [2] = new JniArgumentValue (native_referTo);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_referTo);
			}
		}

		static Delegate GetAttendedRefer2_JJLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_attendedRefer2_JJLjava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_attendedRefer2_JJLjava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJJLLL_I) n_AttendedRefer2_JJLjava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_attendedRefer2_JJLjava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// This is the five-argument form that the Java attendedRefer2 method sends. Three strings
		/// are copied with DoNotTransfer in the order replaceMethod, target, referTo, following the
		/// descriptor after the two longs. The managed int result goes back to Java.
		/// </summary>
		static int n_AttendedRefer2_JJLjava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, long sessionId, long replaceSessionId, IntPtr native_replaceMethod, IntPtr native_target, IntPtr native_referTo)
		{
			var __this = GetObject<ValteRelSdk> (jnienv, native__this, JniHandleOwnership.DoNotTransfer) !;
			var replaceMethod = JNIEnv.GetString (native_replaceMethod, JniHandleOwnership.DoNotTransfer);
			var target = JNIEnv.GetString (native_target, JniHandleOwnership.DoNotTransfer);
			var referTo = JNIEnv.GetString (native_referTo, JniHandleOwnership.DoNotTransfer);
			return __this.AttendedRefer2 (sessionId, replaceSessionId, replaceMethod, target, referTo);
		}
	}
}
