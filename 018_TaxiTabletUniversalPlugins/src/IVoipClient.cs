/*
 * Contract for a VoIP calling client: initialize it with an activity and a call-state callback,
 * apply settings, place and hang up calls, and control volume, microphone and the call dialog. The
 * current number, the current state and the VoipUpdate event expose call progress.
 */
namespace TaxiTabletUniversal.Plugins;

public interface IVoipClient
{
    string? CurrentNumber { get; }

    CurrentCallState CurrentState { get; }

    /// <summary>
    /// The callback receives the call state, a time span and optional job details.
    /// </summary>
    bool Initialize(object? activity, Action<CallState, TimeSpan, CallJobDetails?> directCallAction);

    bool SetVoipSettings(VoipLogLevel voipLogLevel, int voipPortNumber, bool voipEnableRport, string voipStunServer, int voipStunServerPort,
                         string voipOutboundServerUri, int voipOutboundServerPort, VoipTransport voipTransport, string voipCodecs,
                         bool voipUseRegistration, int voipRegistrationExpiryTimeSecs, int voipRegistrationRetryTimes, int voipRegisteringTimeoutSecs,
                         int voipCallingTimeoutSecs, int voipFindProcessCallSessionTimeoutSecs, bool voipUseIpV6, int voipInputVolumeScaling, int voipOutputVolumeScaling);

    bool Call(string domain, string user, string password, string destinationPhoneNumber, bool isAlarm, bool isSilent, bool isQuery, string authName, bool isCustomerCall, string displayName = "", int maximumCustomerCallDuration = 0, CallJobDetails? jobdetails = null);

    bool Hangup(string reason = "");

    bool SetSpeakerVolume(byte percentage);

    /// <summary>
    /// All four flags are optional, so a call with none of them passes hide as true.
    /// </summary>
    void HideVoipDialog(bool hide = true, bool IsOutstandingQuery = false, bool setToIdle = false, CallJobDetails? jobdetails = null);

    void ToggleMicrophoneMute();

    void ConvertAlarmCallToQueryCall();

    bool IsFree { get; }

    event EventHandler<CurrentCallState> VoipUpdate;
}
