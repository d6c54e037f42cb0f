/*
 * Runs a single SIP voice engine inside an Android service and turns its event callbacks into
 * app-wide broadcast intents. OnCreate builds the engine and the CallManager, then publishes
 * itself in the static instance. Clients bind, receive a MyBinder and call InitializeEngine before
 * registerSipServer. The engine reports results back through the IValteRelEvents methods, which
 * update Session objects in the CallManager and broadcast REGISTER_CHANGE_ACTION or
 * CALL_CHANGE_ACTION. A successful registration takes a partial wake lock; a failed registration
 * or unregisterToServer releases it.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Gms.Tasks;
using String = System.String;
using Object = System.Object;
using Boolean = System.Boolean;
using Task = System.Threading.Tasks.Task;
using Android.Database;
using Android.Provider;
using ValteRel;
using TaxiTabletUniversal.Shared;
using System.Collections.Generic;
using Android.Net;
using ValteRel.Android.voip;

namespace TaxiTabletUniversal.Plugins.Droid.ValteRel.Voip
{
    /**
     * voip service
     */
    [Service(Exported = true)]
    [IntentFilter(new[] { VALTEREL_SERVICE })]
    [IntentFilter(new[] { ACTION_PUSH_MESSAGE })]
    [IntentFilter(new[] { ACTION_PUSH_TOKEN })]
    [IntentFilter(new[] { ACTION_SIP_REGIEST })]
    [IntentFilter(new[] { ACTION_SIP_UNREGIEST })]
    public class ValteRelService : Service, IValteRelEvents, IOnCompleteListener
    {
        /*
        * member variable
        */
        const string EventName = "ValteRelSdk";

        const string NAMESPACE = "ValteRel.Lorriria";
        // Each action string is NAMESPACE joined directly to a suffix. The same constants serve
        // both the IntentFilter attributes on the class and the broadcasts this service sends, so
        // a change here changes both sides together.
        public const String VALTEREL_SERVICE = NAMESPACE + "ValteRelService";
        public const String ACTION_SIP_REGIEST = NAMESPACE + "REGIEST";
        public const String ACTION_SIP_UNREGIEST = NAMESPACE + "UNREGIEST";
        public const String ACTION_PUSH_MESSAGE = NAMESPACE + "PushMessageIncoming";
        public const String ACTION_PUSH_TOKEN = NAMESPACE + "PushToken";
        public const int PENDINGCALL_NOTIFICATION = 2199;
        // Shared-preferences key under which getInstanceID stores the generated instance
        // identifier in the "setting" file.
        public const String INSTANCE_ID = "instanceid";
        public const String USER_NAME = "user name";
        public const String USER_PWD = "user pwd";
        public const String SVR_HOST = "svr host";
        public const String SVR_PORT = "svr port";
        public const String USER_DOMAIN = "user domain";
        public const String USER_DISPALYNAME = "user dispalay";
        public const String USER_AUTHNAME = "user authname";

        public const String STUN_HOST = "stun host";
        public const String STUN_PORT = "stun port";
        public const String TRANS = "trans type";
        public const String SRTP = "srtp type";
        // Broadcast sent on every registration change. It carries EXTRA_REGISTER_STATE as a bool
        // taken from mCallManager.regist.
        public const String REGISTER_CHANGE_ACTION = NAMESPACE + "RegisterStatusChange";
        // Broadcast sent on call-state changes. It carries EXTRA_CALL_SEESIONID as a long;
        // onInviteClosed also adds EXTRA_CALL_DESCRIPTION.
        public const String CALL_CHANGE_ACTION = NAMESPACE + "CallStatusChange";
        public const String PRESENCE_CHANGE_ACTION = NAMESPACE + "PRESENCEStatusChange";
        public const String AUDIODEVICE_CHANGE_ACTION = NAMESPACE + "PRESENCEStatusChange";

        public const String EXTRA_REGISTER_STATE = "RegisterStatus";
        public const String EXTRA_CALL_SEESIONID = "SessionID";
        public const String EXTRA_CALL_DESCRIPTION = "Description";

        // Created in OnCreate and set to null in OnDestroy. Methods reach it through a null check
        // or the ?. operator, because a binder can outlive the service.
        protected global::ValteRel.Droid.ValteRelLib mEngine;
        // Created lazily by keepCpuRun and made non-reference-counted, so one Release undoes any
        // number of Acquire calls.
        protected Android.OS.PowerManager.WakeLock mCpuLock;
        // Holds the session slots and the regist flag that every registration broadcast reports.
        // onRegisterFailure resets it.
        protected CallManager mCallManager;
        // Timeout argument passed to unRegisterServer by both unregister paths.
        const int UNREGISTER_TIMEOUT = 5000;
        // Static handle through which MyBinder and the registration methods reach the live
        // service. It is set at the end of OnCreate and cleared in OnDestroy, so it is null only
        // between a destroy and the next create.
        static ValteRelService instance = null;

        public override void OnCreate()
        {
            base.OnCreate();

            // Passing this as the second argument makes the engine deliver its callbacks to the
            // IValteRelEvents methods of this class.
            mEngine = new global::ValteRel.Droid.ValteRelLib(this.ApplicationContext, this);
            mCallManager = new CallManager();
            // Assigned after mEngine and mCallManager exist, so anything reaching the service
            // through instance finds both fields already set.
            instance = this;

            PluginLogger.LogInformation(EventName, $"ValteRelService created with SDK: {mEngine?.getVersion()}");
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            PluginLogger.LogInformation(EventName, $"ValteRelService started");

            // Sticky tells Android to recreate the service after the process is killed. The
            // incoming intent is ignored, so a null intent on restart does no harm.
            return StartCommandResult.Sticky;
        }

        public override void OnDestroy()
        {
            // The engine is shut down before its reference is dropped; once the field is null it
            // could no longer be reached.
            mEngine?.unInitialize();
            mEngine = null;
            mCallManager = null;

            base.OnDestroy();

            // The wake lock exists only if keepCpuRun(true) ever ran, so it is released only when
            // it was created.
            if (mCpuLock != null)
            {
                mCpuLock.Release();
            }

            // Once this is cleared, binder and registration calls that use ?. on instance do
            // nothing.
            instance = null;

            PluginLogger.LogInformation(EventName, $"ValteRelService destroyed");
        }

        public override IBinder OnBind(Intent intent)
        {
            // A fresh binder is returned for every bind. It keeps no state and forwards each call
            // to the static instance.
            return new MyBinder();
        }

        public int InitializeEngine(VoipLogLevel logLevel, VoipTransport transport)
        {
            // Random.Next treats its upper bound as exclusive, so the local SIP port falls in
            // 5060..65534. A value of 7000, for example, is passed unchanged to initialize and
            // logged as Port.
            var localPort = new Random().Next(5060, 65535);
            // The wildcard address, so the engine is not tied to one local interface.
            var localIpAddress = "0.0.0.0";
            var transType = global::ValteRel.TRANSPORT_TYPE.UDP;

            TRANSPORT_TYPE localTransport;

            // Maps the app's transport enum to the SDK enum. Any value that is not Udp, Tls or Tcp
            // falls back to UDP.
            switch (transport)
            {
                case VoipTransport.Udp:
                    localTransport = TRANSPORT_TYPE.UDP;
                    break;
                case VoipTransport.Tls:
                    localTransport = TRANSPORT_TYPE.TLS;
                    break;
                case VoipTransport.Tcp:
                    localTransport = TRANSPORT_TYPE.TCP;
                    break;
                default:
                    localTransport = TRANSPORT_TYPE.UDP;
                    break;
            }

            transType = localTransport;

            // Starts at VALTEREL_LOG_NONE, so a VoipLogLevel without a matching case leaves it at
            // NONE.
            VALTEREL_LOG_LEVEL logLevelToUse = VALTEREL_LOG_LEVEL.VALTEREL_LOG_NONE;
            switch(logLevel)
            {
                case VoipLogLevel.Local:
                    logLevelToUse = VALTEREL_LOG_LEVEL.VALTEREL_LOG_LOCAL;
                    break;
                case VoipLogLevel.Warning:
                    logLevelToUse = VALTEREL_LOG_LEVEL.VALTEREL_LOG_WARNING;
                    break;
                case VoipLogLevel.Debug:
                    logLevelToUse = VALTEREL_LOG_LEVEL.VALTEREL_LOG_DEBUG;
                    break;
                case VoipLogLevel.Network:
                    logLevelToUse = VALTEREL_LOG_LEVEL.VALTEREL_LOG_NETWORK;
                    break;
            }
            logLevelToUse = VALTEREL_LOG_LEVEL.VALTEREL_LOG_NETWORK;

            string dns = "";
            // The external files directory may be null when external storage is unavailable, and
            // then null is passed as the path. If mEngine is null the call is skipped and the
            // result becomes -1.
            int noMedia = mEngine?.initialize(transType, localIpAddress, localPort, logLevelToUse,
                               this.GetExternalFilesDir(null)?.AbsolutePath,
                               1,
                               "Lorriria Voip Android", //Android Product name
                               0,
                               0,
                               "",
                               "",
                               true,
                               dns) ?? -1;

            // Records the exact values handed to initialize, so a log line is enough to reproduce
            // the engine setup.
            PluginLogger.LogInformation(EventName, $"InitializeEngine", new Dictionary<string, object>
            {
                ["Data"] = new Dictionary<string, object>
                {
                    ["TransportType"] = transType,
                    ["IpAddress"] = localIpAddress,
                    ["Port"] = localPort,
                    ["LogLevel"] = logLevelToUse,
                    ["MaxCallLine"] = 1,
                    ["SipAgent"] = "Lorriria Voip Android",
                    ["DnsServers"] = dns,
                    ["VerifyTlsCert"] = true,
                    ["SdkVersion"] = mEngine?.getVersion() ?? ""
                }
            });

            // The result goes straight back through MyBinder.InitializeEngine, so callers see the
            // SDK return code, or -1 when no engine exists.
            return noMedia;
        }

        public void UnInitializeEngine()
        {
            // Only the engine's native state is torn down. mEngine keeps its object, so
            // InitializeEngine can run again on the same instance.
            mEngine?.unInitialize();

            PluginLogger.LogInformation(EventName, $"UnInitializeEngine");
        }

        public void registerToServer(String host, string username, string pwd, int port, bool enableRport,
                                     string VoipStunServer, int VoipStunServerPort,
                                     string VoipOutboundServer, int VoipOutboundServerPort,
                                     VoipTransport transport, string authName, string codecs, 
                                     bool useRegistration, int registrationExpiryTimeSecs, int registrationRetryTimes,
                                     bool useIpV6)
        {
            // Locking on the service object makes registration and the two unregister methods run
            // one at a time when called on the same service.
            lock (this)
            {
                // Every engine call below goes through instance rather than this, so the method
                // exits early while no live service or engine exists.
                if (instance == null || instance.mEngine == null)
                {
                    PluginLogger.LogWarning(EventName, "ValteRelService or ValteRelLib null reference object instance");
                    return;
                }

                // Same transport mapping as in InitializeEngine, with UDP as the fallback.
                TRANSPORT_TYPE localTransport;
                switch (transport)
                {
                    case VoipTransport.Udp:
                        localTransport = TRANSPORT_TYPE.UDP;
                        break;
                    case VoipTransport.Tls:
                        localTransport = TRANSPORT_TYPE.TLS;
                        break;
                    case VoipTransport.Tcp:
                        localTransport = TRANSPORT_TYPE.TCP;
                        break;
                    default:
                        localTransport = TRANSPORT_TYPE.UDP;
                        break;
                }

                // Only TLS changes the SRTP policy. UDP and TCP leave whatever policy the engine
                // already had.
                if (localTransport == TRANSPORT_TYPE.TLS)
                {
                    instance.mEngine.setSrtpPolicy(SRTP_POLICY.SRTP_POLICY_FORCE);
                }

                // enable rport features
                instance.mEngine.enableRport(enableRport);

                // license
                var licErr = instance.mEngine.setLicenseKey("YOUR_VALTEREL_LICENSE_KEY");
                // A non-zero license result is only logged: trial, wrong and any other error each
                // get their own message, and registration carries on either way.
                if (licErr != 0)
                {
                    if (licErr == -60087)
                    {
                        PluginLogger.Log(LogType.VOIP, "Using Trial VOIP License");
                    }
                    else if (licErr == -60086)
                    {
                        PluginLogger.Log(LogType.VOIP, "Using Wrong VOIP License");
                    }
                    else
                    {
                        PluginLogger.Log(LogType.VOIP, "Using VOIP License Error");
                    }
                }

                // Passes the caller's IPv6 preference to the engine before the user is set.
                instance.mEngine.enablePriorityIPv6Domain(useIpV6);

                // enable AEC
                instance.mEngine.enableAEC(true);

                // add codec to the endpoint
                instance.mEngine.clearAudioCodec();
                // The codec string is comma-separated, and its order sets the order of
                // addAudioCodec calls. For example " pcma, g729 ,foo" adds PCMA and then G729, and
                // logs FOO as unsupported.
                string[] specifiedCodecs = codecs.Split(',');
                // Becomes true once at least one entry matches a case. It decides whether the
                // defaults below are added.
                Boolean codecRead = false;

                foreach (string codec in specifiedCodecs)
                {
                    // Entries are upper-cased and trimmed, so matching ignores case and spaces.
                    // Empty entries, such as the one between ",,", are skipped.
                    string codec2 = codec.ToUpper().Trim();
                    if (codec2.Length > 0)
                    {
                        switch (codec2)
                        {
                            case "G729":
                                codecRead = true;
                                instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_G729);
                                break;
                            case "PCMA":
                                codecRead = true;
                                instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_PCMA);
                                break;
                            case "PCMU":
                                codecRead = true;
                                instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_PCMU);
                                break;
                            case "GSM":
                                codecRead = true;
                                instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_GSM);
                                break;
                            case "G722":
                                codecRead = true;
                                instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_G722);
                                break;
                            case "ILBC":
                                codecRead = true;
                                instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_ILBC);
                                break;
                            case "AMR":
                                codecRead = true;
                                instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_AMR);
                                break;
                            case "AMRWB":
                                codecRead = true;
                                instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_AMRWB);
                                break;
                            case "SPEEX":
                                codecRead = true;
                                instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_SPEEX);
                                break;
                            case "SPEEXWB":
                                codecRead = true;
                                instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_SPEEXWB);
                                break;
                            case "ISACWB":
                                codecRead = true;
                                instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_ISACWB);
                                break;
                            case "ISACSWB":
                                codecRead = true;
                                instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_ISACSWB);
                                break;
                            case "G7221":
                                codecRead = true;
                                instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_G7221);
                                break;
                            case "OPUS":
                                codecRead = true;
                                instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_OPUS);
                                break;
                            case "DTMF":
                                codecRead = true;
                                instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_DTMF);
                                break;
                            default:
                                PluginLogger.Log(LogType.VOIP, "Codec  '" + codec2 + "' is not a supported codec, please check the Voip cit_x.settings file");
                                break;
                        }
                    }
                }

                // if none have been specified (or they are incorrect)
                // then use the following defaults
                if (codecRead == false)
                {
                    // Used when no entry matched, including an empty string or a list made only of
                    // unknown names such as "opus2". The defaults go in the order PCMA, PCMU,
                    // G729.
                    instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_PCMA);
                    instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_PCMU);
                    instance.mEngine.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_G729);
                }

                // video codec
                instance.mEngine.clearVideoCodec();

                // The video codec list was just cleared and local video is turned off, so the
                // engine is set up for audio calls on the loudspeaker.
                instance.mEngine.setLoudspeakerStatus(true);

                instance.mEngine.displayLocalVideo(false, false, null);

                // enable AEC
                instance.mEngine.enableAEC(true);

                // 3GPP tags are switched off in every configuration.
                instance.mEngine.enable3GppTags(false);

                //get sharedpreferences
                Android.Content.ISharedPreferences settings = instance.GetSharedPreferences("setting", 0);

                // This check runs only after all media settings are applied. When the username,
                // password or host is missing, the method returns with codecs configured but no
                // user set, no registration and no broadcast.
                if (String.IsNullOrEmpty(username) || String.IsNullOrEmpty(pwd) || String.IsNullOrEmpty(host))
                {
                    return;
                }

                // The username fills both the user-name and display-name arguments, and the domain
                // is empty.
                instance.mEngine.setUser(username, username, authName, pwd, "", host, port, 
                                         VoipStunServer, VoipStunServerPort,
                                         VoipOutboundServer, VoipOutboundServerPort);

                // The identifier comes from getInstanceID, so it stays the same across runs once
                // stored. The integer result of setInstanceId is what gets logged under
                // "InstanceId".
                int iRet = instance.mEngine.setInstanceId(getInstanceID());

                // The password is written as a fixed mask rather than its value.
                PluginLogger.LogInformation(EventName, $"SetUser", new Dictionary<string, object>
                {
                    ["Data"] = new Dictionary<string, object>
                    {
                        ["InstanceId"] = iRet,
                        ["UserName"] = username,
                        ["DsplayName"] = username,
                        ["AuthName"] = authName,
                        ["Password"] = "***",
                        ["UserDomain"] = "",
                        ["SipServer"] = host,
                        ["SipServerPort"] = port,
                        ["StunServer"] = VoipStunServer,
                        ["StunServerPort"] = VoipStunServerPort,
                        ["OutboundServer"] = VoipOutboundServer,
                        ["OutboundServerPort"] = VoipOutboundServerPort
                    }
                });

                // SIT-1361 - Dropping voips
                if (useRegistration)
                {
                    // The return value only shows whether the request was accepted. The outcome
                    // arrives later through onRegisterSuccess or onRegisterFailure.
                    int ret = instance.mEngine.registerServer(registrationExpiryTimeSecs, registrationRetryTimes);
                    PluginLogger.LogInformation(EventName, $"RegisterServer with expiry:{registrationExpiryTimeSecs} sec, retry:{registrationRetryTimes} as result:{ret}", new Dictionary<string, object>
                    {
                        ["Data"] = new Dictionary<string, object>
                        {
                            [nameof(registrationExpiryTimeSecs)] = registrationExpiryTimeSecs,
                            [nameof(registrationRetryTimes)] = registrationRetryTimes,
                        }
                    });
                }
                else
                {
                    // Without registration, success is faked after 500 ms on a thread-pool task.
                    // Listeners still receive REGISTER_CHANGE_ACTION with true, and the wake lock
                    // is still taken. The task runs after the lock has been released.
                    Task.Run(async () =>
                    {
                        await Task.Delay(500);
                        this.onRegisterSuccess("Registration is not required", 0, "");
                    });
                }
            }
        }


        // Reads the identifier from the "setting" preferences. On first use it creates a GUID and
        // commits it synchronously, so later calls return the same value. When instance is null a
        // new, unstored GUID is returned each time.
        String getInstanceID()
        {
            Android.Content.ISharedPreferences settings = instance?.GetSharedPreferences("setting", 0);
            var id = settings?.GetString(INSTANCE_ID, "");
            if(String.IsNullOrEmpty(id))
            {
                id = Guid.NewGuid().ToString();
                settings?.Edit()?.PutString(INSTANCE_ID, id)?.Commit();
            }
            return id;
        }
        ////////////////////////////////////////////////
        //Voip service interface
        public void unregisterToServerNoPush()
        {
            // Unregisters through the engine and clears regist. Unlike unregisterToServer, it
            // neither releases the wake lock nor broadcasts anything itself.
            lock (this)
            {
                instance?.mEngine?.unRegisterServer(UNREGISTER_TIMEOUT);

                // SIT-1361 - Dropping voips
                if (instance?.mCallManager != null)
                {
                    instance.mCallManager.regist = false;
                }
            }
        }

        // Waits 500 ms, then broadcasts REGISTER_CHANGE_ACTION carrying the current regist flag,
        // in the same way as the no-registration branch of unregisterToServer.
        async Task bs()
        {
            await Task.Delay(500);
            Intent broadcastIntent = new Intent(REGISTER_CHANGE_ACTION);
            broadcastIntent.PutExtra(EXTRA_REGISTER_STATE,
                mCallManager?.regist ?? false);
            sendValteRelMessage("onUnRegisterSuccess", broadcastIntent);
        }

        // The wake lock is released and regist cleared before either path runs, so a broadcast
        // sent afterwards reports false.
        public void unregisterToServer(bool useRegistration)
        {
            lock (this)
            {
                keepCpuRun(false);

                // SIT-1361 - Dropping voips
                if (instance?.mCallManager != null)
                {
                    instance.mCallManager.regist = false;
                }

                if (useRegistration)
                {
                    // With registration enabled, no broadcast is sent here; any follow-up depends
                    // on what the engine reports.
                    instance?.mEngine?.unRegisterServer(UNREGISTER_TIMEOUT);

                }
                else
                {
                    // Without registration, the engine is not contacted, and listeners receive the
                    // unregistered state after a 500 ms delay.
                    Task.Run(async () => {
                        await Task.Delay(500);
                        Android.Content.Intent broadcastIntent = new Android.Content.Intent(REGISTER_CHANGE_ACTION);
                        broadcastIntent.PutExtra(EXTRA_REGISTER_STATE,
                        mCallManager?.regist ?? false);
                        sendValteRelMessage("onUnRegisterSuccess", broadcastIntent);
                    });
                }
            }
        }



        ////////////////////////////////////////////////
        //ValteRelSDK Event
        public void onRegisterSuccess(string statusText, int statusCode, string sipMessage)
        {
            // The flag is set before the intent is built, so the broadcast extra is true. The wake
            // lock is taken only after the broadcast.
            mCallManager.regist = true;

            Intent broadcastIntent = new Intent(REGISTER_CHANGE_ACTION);
            broadcastIntent.PutExtra(EXTRA_REGISTER_STATE, mCallManager.regist);
            sendValteRelMessage("onRegisterSuccess", broadcastIntent);
            keepCpuRun(true);

            PluginLogger.LogInformation(EventName, "OnRegisterSuccess - " + sipMessage, new Dictionary<string, object>
            {
                ["Data"] = new Dictionary<string, object>
                {
                    ["StatusCode"] = statusCode,
                    ["StatusText"] = statusText,
                    ["SipMessage"] = sipMessage
                }
            });
        }

        public void onRegisterFailure(string statusText, int statusCode, string sipMessage)
        {
            // The extra holds regist as it was before Reset runs below. A failure after an earlier
            // success therefore broadcasts true.
            Intent broadcastIntent = new Intent(REGISTER_CHANGE_ACTION);
            broadcastIntent.PutExtra(EXTRA_REGISTER_STATE, mCallManager.regist);
            // The status code is appended to the message name, so code 403 gives
            // "onRegisterFailure403".
            sendValteRelMessage("onRegisterFailure" + statusCode.ToString(), broadcastIntent);
            mCallManager.Reset();
            // Releases the wake lock taken on success, so the CPU can sleep while unregistered.
            keepCpuRun(false);

            PluginLogger.LogWarning(EventName, "OnRegisterFailure - " + sipMessage, new Dictionary<string, object>
            {
                ["Data"] = new Dictionary<string, object>
                {
                    ["StatusCode"] = statusCode,
                    ["StatusText"] = statusText,
                    ["SipMessage"] = sipMessage
                }
            });
        }

        public void onInviteIncoming(long sessionId,
                                     string callerDisplayName,
                                     string caller,
                                     string calleeDisplayName,
                                     string callee,
                                     string audioCodecNames,
                                     string videoCodecNames,
                                     bool existsAudio,
                                     bool existsVideo,
                                     string sipMessage)
        {
            // An incoming call claims an idle slot from the CallManager. If none is free, nothing
            // is stored or broadcast, but the invite is still logged below.
            Session session = mCallManager?.findIdleSession();
            if (session != null)
            {
                session.state = CALL_STATE_FLAG.INCOMING;
                session.hasVideo = existsVideo;
                session.sessionID = sessionId;
                session.caller = caller;
                session.displayName = callerDisplayName;

                Intent broadcastIntent = new Intent(CALL_CHANGE_ACTION);
                broadcastIntent.PutExtra(EXTRA_CALL_SEESIONID, sessionId);
                // Only the session id travels in the intent. Receivers read caller and state from
                // the CallManager they obtain through MyBinder.
                sendValteRelMessage("onInviteIncoming", broadcastIntent);
            }
            PluginLogger.LogInformation(EventName, "OnInviteIncoming - from " + caller + ", " + sipMessage, new Dictionary<string, object>
            {
                ["Data"] = new Dictionary<string, object>
                {
                    ["SessionId"] = sessionId,
                    ["sipMessage"] = sipMessage,
                    ["Caller"] = caller,
                    ["CallerDisplayName"] = callerDisplayName,
                    ["Callee"] = callee,
                    ["CalleeDisplayName"] = calleeDisplayName,
                    ["AudioCodecNames"] = audioCodecNames,
                    ["VideoCodecNames"] = videoCodecNames,
                    ["ExistsAudio"] = existsAudio,
                    ["ExistsVideo"] = existsVideo
                }
            });
        }

        // Required by IValteRelEvents; this event has no effect in the service.
        public void onInviteTrying(long sessionId)
        {

        }

        public void onInviteSessionProgress(long sessionId,
                                            string audioCodecNames,
                                            string videoCodecNames,
                                            bool existsEarlyMedia,
                                            bool existsAudio,
                                            bool existsVideo,
                                            string sipMessage)
        {

        }

        public void onInviteRinging(long sessionId, string statusText, int statusCode, string sipMessage)
        {

        }

        public void onInviteAnswered(long sessionId,
                                     string callerDisplayName,
                                     string caller,
                                     string calleeDisplayName,
                                     string callee,
                                     string audioCodecNames,
                                     string videoCodecNames,
                                     bool existsAudio,
                                     bool existsVideo,
                                     string sipMessage)
        {
            // Only sessions already tracked by the CallManager are updated and broadcast. Unknown
            // ids are just logged.
            Session session = mCallManager?.findSessionBySessionId(sessionId);
            if (session != null)
            {
                session.state = CALL_STATE_FLAG.ANSWERED;
                session.hasVideo = existsVideo;

                Intent broadcastIntent = new Intent(CALL_CHANGE_ACTION);
                broadcastIntent.PutExtra(EXTRA_CALL_SEESIONID, sessionId);
                sendValteRelMessage("onInviteAnswered", broadcastIntent);
            }

            // The ringback tone stops whether or not the session was found.
            Ring.getInstance(this).stopRingBackTone();

            PluginLogger.LogInformation(EventName, "onInviteAnswered - from " + caller + ", " + sipMessage, new Dictionary<string, object>
            {
                ["Data"] = new Dictionary<string, object>
                {
                    ["SessionId"] = sessionId,
                    ["sipMessage"] = sipMessage,
                    ["Caller"] = caller,
                    ["CallerDisplayName"] = callerDisplayName,
                    ["Callee"] = callee,
                    ["CalleeDisplayName"] = calleeDisplayName,
                    ["AudioCodecNames"] = audioCodecNames,
                    ["VideoCodecNames"] = videoCodecNames,
                    ["ExistsAudio"] = existsAudio,
                    ["ExistsVideo"] = existsVideo
                }
            });
        }

        public void onInviteFailure(long sessionId,
                                    string callerDisplayName,
                                    string caller,
                                    string calleeDisplayName,
                                    string callee,
                                    string reason,
                                    int code,
                                    string sipMessage)
        {
            // Marks a tracked session FAILED and broadcasts it. The ringback tone below stops in
            // every case.
            Session session = mCallManager?.findSessionBySessionId(sessionId);
            if (session != null)
            {
                session.state = CALL_STATE_FLAG.FAILED;
                session.sessionID = sessionId;
                Intent broadcastIntent = new Intent(CALL_CHANGE_ACTION);
                broadcastIntent.PutExtra(EXTRA_CALL_SEESIONID, sessionId);
                sendValteRelMessage("onInviteFailure", broadcastIntent);
            }

            Ring.getInstance(this).stopRingBackTone();

            PluginLogger.LogInformation(EventName, "OnInviteFailure - " + sipMessage, new Dictionary<string, object>
            {
                ["Data"] = new Dictionary<string, object>
                {
                    ["SessionId"] = sessionId,
                    ["CallerDisplayName"] = callerDisplayName,
                    ["Caller"] = caller,
                    ["CalleeDisplayName"] = calleeDisplayName,
                    ["Callee"] = callee,
                    ["sipMessage"] = sipMessage,
                    ["Code"] = code,
                    ["Reason"] = reason,
                }
            });
        }

        public void onInviteUpdated(long sessionId,
                                    string audioCodecNames,
                                    string videoCodecNames,
                                    string screenCodecNames,
                                    bool existsAudio,
                                    bool existsVideo,
                                    bool existsScreen,
                                    string sipMessage)
        {

        }

        public void onInviteConnected(long sessionId)
        {
            // CONNECTED is broadcast only for a tracked session. The ring tone below is stopped
            // either way.
            Session session = mCallManager.findSessionBySessionId(sessionId);
            if (session != null)
            {
                session.state = CALL_STATE_FLAG.CONNECTED;
                session.sessionID = sessionId;
                Intent broadcastIntent = new Intent(CALL_CHANGE_ACTION);
                broadcastIntent.PutExtra(EXTRA_CALL_SEESIONID, sessionId);
                sendValteRelMessage("onInviteConnected", broadcastIntent);
            }

            Ring.getInstance(this).stopRingTone();

            PluginLogger.LogInformation(EventName, "OnInviteConnected", new Dictionary<string, object>
            {
                ["Data"] = new Dictionary<string, object>
                {
                    ["SessionId"] = sessionId
                }
            });
        }

        public void onInviteBeginingForward(string forwardTo)
        {
            // Logged at low priority and has no other effect.
            PluginLogger.LogInformation(EventName, "OnInviteBeginingForward - " + forwardTo, LogPriority.Low, new Dictionary<string, object>
            {
                ["Data"] = new Dictionary<string, object>
                {
                    ["ForwardTo"] = forwardTo
                }
            });
        }

        public void onInviteClosed(long sessionId, string sipMessage)
        {
            // On close the session is marked CLOSED. Besides the session id, the intent carries
            // EXTRA_CALL_DESCRIPTION with the value "OnInviteClosed".
            Session session = mCallManager?.findSessionBySessionId(sessionId);
            if (session != null)
            {
                session.state = CALL_STATE_FLAG.CLOSED;
                session.sessionID = sessionId;

                Intent broadcastIntent = new Intent(CALL_CHANGE_ACTION);
                broadcastIntent.PutExtra(EXTRA_CALL_SEESIONID, sessionId);
                string description = "OnInviteClosed";
                broadcastIntent.PutExtra(EXTRA_CALL_DESCRIPTION, description);
                sendValteRelMessage(description, broadcastIntent);
            }

            // Stops the incoming ring tone, so a call closed before it was answered stops ringing.
            Ring.getInstance(this).stopRingTone();

            PluginLogger.LogInformation(EventName, "OnInviteClosed - " + sipMessage, new Dictionary<string, object>
            {
                ["Data"] = new Dictionary<string, object>
                {
                    ["SessionId"] = sessionId,
                    ["SipMessage"] = sipMessage,
                }
            });
        }

        // Builds a readable summary of the dialog state and writes it only to the console; nothing
        // is broadcast.
        public void onDialogStateUpdated(String BLFMonitoredUri,
                                         String BLFDialogState,
                                         String BLFDialogId,
                                         String BLFDialogDirection)
        {
            String text = "The user ";
            text += BLFMonitoredUri;
            text += " dialog state is updated: ";
            text += BLFDialogState;
            text += ", dialog id: ";
            text += BLFDialogId;
            text += ", direction: ";
            text += BLFDialogDirection;
            System.Console.WriteLine("{0} onDialogStateUpdated", text);
        }

        // Hold and unhold events are only logged and do not change any Session state.
        public void onRemoteUnHold(long sessionId,
                                   string audioCodecNames,
                                   string videoCodecNames,
                                   bool existsAudio,
                                   bool existsVideo)
        {
            PluginLogger.LogInformation(EventName, "OnRemoteUnHold", new Dictionary<string, object>
            {
                ["Data"] = new Dictionary<string, object>
                {
                    ["SessionId"] = sessionId,
                    ["AudioCodecNames"] = audioCodecNames,
                    ["VideoCodecNames"] = videoCodecNames,
                    ["ExistsAudio"] = existsAudio,
                    ["ExistsVideo"] = existsVideo,
                }
            });
        }

        public void onRemoteHold(long sessionId)
        {
            PluginLogger.LogInformation(EventName, "OnRemoteHold", new Dictionary<string, object>
            {
                ["Data"] = new Dictionary<string, object>
                {
                    ["SessionId"] = sessionId,
                }
            });
        }

        // A received REFER is only logged, and no transfer is started.
        public void onReceivedRefer(long sessionId,
                                    int referId,
                                    string to,
                                    string referFrom,
                                    string referSipMessage)
        {
            PluginLogger.LogInformation(EventName, "OnReceivedRefer - " + referSipMessage, new Dictionary<string, object>
            {
                ["Data"] = new Dictionary<string, object>
                {
                    ["SessionId"] = sessionId,
                    ["ReferId"] = referId,
                    ["ReferFrom"] = referFrom,
                    ["ReferSipMessage"] = referSipMessage,
                    ["To"] = to,
                }
            });
        }

        // These remaining handlers exist to satisfy IValteRelEvents and have no effect.
        public void onReferAccepted(long sessionId)
        {

        }

        public void onReferRejected(long sessionId, string reason, int code)
        {

        }

        public void onTransferTrying(long sessionId)
        {

        }

        public void onTransferRinging(long sessionId)
        {

        }

        public void onACTVTransferSuccess(long sessionId)
        {

        }

        public void onACTVTransferFailure(long sessionId, string reason, int code)
        {

        }

        public void onReceivedSignaling(long sessionId, string signaling)
        {

        }

        public void onSendingSignaling(long sessionId, string signaling)
        {

        }

        public void onWaitingVoiceMessage(string messageAccount,
                                          int urgentNewMessageCount,
                                          int urgentOldMessageCount,
                                          int newMessageCount,
                                          int oldMessageCount)
        {

        }

        public void onWaitingFaxMessage(string messageAccount,
                                        int urgentNewMessageCount,
                                        int urgentOldMessageCount,
                                        int newMessageCount,
                                        int oldMessageCount)
        {

        }

        public void onRecvDtmfTone(long sessionId, int tone)
        {

        }

        public void onRecvOptions(string optionsMessage)
        {

        }

        public void onRecvInfo(string infoMessage)
        {

        }

        public void onRecvNotifyOfSubscription(long sessionId,
                                               string notifyMessage,
                                               byte[] messageData,
                                               int messageDataLength)
        {

        }

        public void onPresenceRecvSubscribe(long subscribeId,
                                            string fromDisplayName,
                                            string from,
                                            string subject)
        {

        }

        public void onPresenceOnline(string fromDisplayName,
                                     string from,
                                     string stateText)
        {

        }

        public void onPresenceOffline(string fromDisplayName,
                                      string from)
        {

        }

        public void onRecvMessage(long sessionId,
                                  string mimeType,
                                  string subMimeType,
                                  byte[] messageData,
                                  int messageDataLength)
        {

        }

        public void onRecvOutOfDialogMessage(string fromDisplayName,
                                             string from,
                                             string toDisplayName,
                                             string to,
                                             string mimeType,
                                             string subMimeType,
                                             byte[] messageData,
                                             int messageDataLengthsipMessage,
                                             string sipMessage)
        {

        }

        public void onSendMessageSuccess(long sessionId,
                                         long messageId,
                                         string sipMessage)
        {

        }

        public void onSendMessageFailure(long sessionId,
                                         long messageId,
                                         string reason,
                                         int code,
                                         string sipMessage)
        {

        }

        public void onSendOutOfDialogMessageSuccess(long messageId,
                                                    string fromDisplayName,
                                                    string from,
                                                    string toDisplayName,
                                                    string to,
                                                    string sipMessage)
        {

        }

        public void onSendOutOfDialogMessageFailure(long messageId,
                                                    string fromDisplayName,
                                                    string from,
                                                    string toDisplayName,
                                                    string to,
                                                    string reason,
                                                    int code,
                                                    string sipMessage)
        {

        }

        public void onRTPPacketCallback(long sessionId,
                                        int mediaType,
                                        DIRECTION_MODE direction,
                                        byte[] RTPPacket,
                                        int packetSize)
        {

        }

        public void onSubscriptionFailure(long subscribeId, int statusCode)
        {

        }

        public void onSubscriptionTerminated(long subscribeId)
        {

        }

        public void onPlayFileFinished(long sessionId, string fileName)
        {

        }

        public void onReceivedRTPPacket(long sessionId,
                                        bool isAudio,
                                        byte[] RTPPacket,
                                        int packetSize)
        {

        }

        public void onSendingRtpPacket(long sessionId,
                                       bool isAudio,
                                       byte[] RTPPacket,
                                       int packetSize)
        {

        }

        public void onAudioRawCallback(long sessionId,
                                       int callbackType,
                                       byte[] data,
                                       int dataLength,
                                       int samplingFreqHz)
        {

        }

        // Returns 0 and leaves the frame data untouched.
        public int onVideoRawCallback(long sessionId,
                                      int callbackType,
                                      int width,
                                      int height,
                                      byte[] data,
                                      int dataLength)
        {
            return 0;
        }

        public void onStatistics(long sessionId, string stat)
        {

        }

        public void onAudioDeviceChanged(AUDIO_DEVICE currentAudioDevice, System.Collections.ICollection availableAudioDevices)
        {

        }

        public void onAudioFocusChange(int focusChange)
        {

        }

        public void onVideoDecoderCallback(long sessionId, int width, int height, int framerate, int bitrate)
        {

        }

        // Has no fields of its own. Each method looks up the static instance at call time, so a
        // binder handed out earlier reaches whichever service currently exists.
        public class MyBinder : Binder
        {
            public global::ValteRel.Droid.ValteRelLib GetEngine()
            {
                return instance.mEngine;
            }

            public CallManager GetCallManager()
            {
                return instance.mCallManager;
            }

            public int InitializeEngine(VoipLogLevel logLevel, VoipTransport transport)
            {
                // Forwards to the service and passes back the SDK initialize result, or -1 when
                // the service has no engine.
                return instance.InitializeEngine(logLevel, transport);
            }

            public void UnInitializeEngine()
            {
                instance?.UnInitializeEngine();
            }
            public void registerSipServer(String host, string username, string pwd, int port, bool enableRport,
                                         string VoipStunServer, int VoipStunServerPort,
                                         string VoipOutboundServer, int VoipOutboundServerPort,
                                         VoipTransport transport, string authName, string codecs, 
                                         bool useRegistration, int registrationExpiryTimeSecs, int registrationRetryTimes,bool useIpV6)
            {
                // The ?. makes the call a silent no-op while no service instance exists.
                instance?.registerToServer(host, username, pwd, port, enableRport,
                                           VoipStunServer, VoipStunServerPort,
                                           VoipOutboundServer, VoipOutboundServerPort,
                                           transport, authName, codecs, useRegistration, registrationExpiryTimeSecs, registrationRetryTimes, useIpV6);
            }

            public void unregisterSipServer(bool useRegistration)
            {
                // Forwards the useRegistration flag, which decides between an engine unregister
                // and the delayed local broadcast.
                instance?.unregisterToServer(useRegistration);
            }

            public void unregisterSipServerNoPush()
            {
                instance?.unregisterToServerNoPush();
            }
        }

        // Sends the intent to every receiver registered for its action. Receivers see only the
        // intent's action and extras.
        public void sendValteRelMessage(String message, Intent broadIntent)
        {
            NotificationManager notificationManager = NotificationManager.FromContext(this);

            this.SendBroadcast(broadIntent);
        }

        // Returns 0 without contacting the engine.
        public int outOfDialogRefer(int replaceSessionId,
                                    string replaceMethod,
                                    string target,
                                    string referTo)
        {
            return 0;
        }

        public void keepCpuRun(bool keepRun)
        {
            // A partial wake lock keeps the CPU running with the screen off, so SIP traffic can
            // still be handled.
            if (keepRun)
            {
                if (mCpuLock == null)
                {
                    Android.OS.PowerManager powerMgr = (Android.OS.PowerManager)(this.GetSystemService(Android.Content.Context.PowerService));
                    if (powerMgr != null)
                    {
                        // The tag string only identifies this lock in system wake-lock reports.
                        mCpuLock = powerMgr.NewWakeLock(Android.OS.WakeLockFlags.Partial, "SipSampleCpuLock");
                    }
                    // If the PowerManager is unavailable, no lock is created and the method
                    // returns without keeping the CPU awake.
                    if (mCpuLock == null)
                    {
                        return;
                    }

                    // With reference counting off, repeated successful registrations need only one
                    // release.
                    mCpuLock.SetReferenceCounted(false);
                }
                lock (mCpuLock)
                {
                    // Checking IsHeld under the monitor keeps concurrent callers from acquiring
                    // twice.
                    if (!mCpuLock.IsHeld)
                    {
                        mCpuLock.Acquire();
                    }
                }
            }
            else
            {
                if (mCpuLock != null)
                {
                    lock (mCpuLock)
                    {
                        // Releasing only when held keeps an unheld lock from being released, so
                        // repeated unregister or failure calls do no harm.
                        if (mCpuLock.IsHeld)
                        {
                            mCpuLock.Release();
                        }
                    }
                }
            }
        }


        // Overload taking a long referId; it has no effect, while the int overload above logs the
        // refer.
        public void onReceivedRefer(long sessionId,
                                    long referId,
                                    string to,
                                    string referFrom,
                                    string referSipMessage)
        {

        }

        // Completion callback for a Google Play services task. The success flag is read into a
        // local and nothing else happens.
        public void OnComplete(Android.Gms.Tasks.Task task)
        {
            if (task.IsComplete)
            {
                var succ = task.IsSuccessful;
            }
        }
    }
}
