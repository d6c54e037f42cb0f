// Stand-in for the ValteRel.Droid VoIP SDK (not served here): only the members this project calls.
using ValteRel;

namespace ValteRel.Droid;

/// <summary>
/// The SIP endpoint. The host has no SIP server or far end: registration of a user that has been
/// set succeeds at once (reported through the events), a call gets a new session ID and stays
/// unanswered until it is hung up. A licence check always refuses: every key is answered as a wrong licence.
/// </summary>
public class ValteRelLib
{
    public const int ECoreNotInitialized = -60001;
    public const int ECoreUserNotSet = -60002;
    public const int ECoreSessionNotFound = -60003;
    public const int ECoreWrongLicenseKey = -60086;

    private readonly IValteRelEvents events;
    private readonly List<AUDIOCODEC_TYPE> audioCodecs = new();
    private readonly Dictionary<long, int> sessionVolumes = new();
    private bool initialized;
    private string user;
    private long lastSessionId;

    public ValteRelLib(Android.Content.Context context, IValteRelEvents events)
    {
        this.events = events;
    }

    public string getVersion() => typeof(ValteRelLib).Assembly.GetName().Version?.ToString() ?? "";

    public int initialize(TRANSPORT_TYPE transport, string localIp, int localSipPort, VALTEREL_LOG_LEVEL logLevel, string logFilePath,
                          int maxCallLines, string sipAgent, int audioDeviceLayer, int videoDeviceLayer,
                          string tlsCertificatesRootPath, string tlsCipherList, bool verifyTLSCertificate, string dnsServers)
    {
        initialized = true;
        return 0;
    }

    public void unInitialize()
    {
        initialized = false;
        user = null;
        lock (sessionVolumes)
        {
            sessionVolumes.Clear();
        }
    }

    public int setLicenseKey(string key) => ECoreWrongLicenseKey;

    public int setSrtpPolicy(SRTP_POLICY srtpPolicy) => initialized ? 0 : ECoreNotInitialized;

    public int enableRport(bool enable) => initialized ? 0 : ECoreNotInitialized;

    public int enablePriorityIPv6Domain(bool enable) => initialized ? 0 : ECoreNotInitialized;

    public int enableAEC(bool enable) => initialized ? 0 : ECoreNotInitialized;

    public int enable3GppTags(bool enable) => initialized ? 0 : ECoreNotInitialized;

    public int setLoudspeakerStatus(bool enable) => initialized ? 0 : ECoreNotInitialized;

    public int displayLocalVideo(bool state, bool mirror, Java.Lang.Object renderer) => initialized ? 0 : ECoreNotInitialized;

    public void clearAudioCodec() => audioCodecs.Clear();

    public int addAudioCodec(AUDIOCODEC_TYPE codecType)
    {
        if (!initialized)
        {
            return ECoreNotInitialized;
        }
        audioCodecs.Add(codecType);
        return 0;
    }

    public void clearVideoCodec()
    {
    }

    public int setUser(string userName, string displayName, string authName, string password, string userDomain,
                       string sipServer, int sipServerPort, string stunServer, int stunServerPort,
                       string outboundServer, int outboundServerPort)
    {
        if (!initialized)
        {
            return ECoreNotInitialized;
        }
        user = userName;
        return 0;
    }

    public int setInstanceId(string instanceId) => initialized ? 0 : ECoreNotInitialized;

    public int registerServer(int regExpires, int retryTimes)
    {
        if (!initialized)
        {
            return ECoreNotInitialized;
        }
        if (string.IsNullOrEmpty(user))
        {
            return ECoreUserNotSet;
        }
        Task.Run(() => events.onRegisterSuccess("OK", 200, ""));
        return 0;
    }

    public int unRegisterServer(int waitMs) => initialized ? 0 : ECoreNotInitialized;

    public long call(string callee, bool sendSdp, bool videoCall)
    {
        if (!initialized)
        {
            return ECoreNotInitialized;
        }
        lock (sessionVolumes)
        {
            sessionVolumes[++lastSessionId] = 100;
            return lastSessionId;
        }
    }

    public int hangUp(long sessionId)
    {
        lock (sessionVolumes)
        {
            return sessionVolumes.Remove(sessionId) ? 0 : ECoreSessionNotFound;
        }
    }

    public int setChannelOutputVolumeScaling(long sessionId, int scaling)
    {
        lock (sessionVolumes)
        {
            if (!sessionVolumes.ContainsKey(sessionId))
            {
                return ECoreSessionNotFound;
            }
            sessionVolumes[sessionId] = scaling;
            return 0;
        }
    }

    /// <summary>Statistics of a session: nothing has been sent or received; the codec is the first one added.</summary>
    public int getAudioStatistics(long sessionId, out int sendBytes, out int sendPackets, out int sendPacketsLost, out int sendFractionLost,
                                  out int sendRttMS, out int sendCodecType, out int sendJitterMS, out int sendAudioLevel,
                                  out int recvBytes, out int recvPackets, out int recvPacketsLost, out int recvFractionLost,
                                  out int recvCodecType, out int recvJitterMS, out int recvAudioLevel)
    {
        sendBytes = sendPackets = sendPacketsLost = sendFractionLost = sendRttMS = sendJitterMS = sendAudioLevel = 0;
        recvBytes = recvPackets = recvPacketsLost = recvFractionLost = recvJitterMS = recvAudioLevel = 0;
        sendCodecType = recvCodecType = audioCodecs.Count > 0 ? (int)audioCodecs[0] : -1;
        lock (sessionVolumes)
        {
            return sessionVolumes.ContainsKey(sessionId) ? 0 : ECoreSessionNotFound;
        }
    }
}
