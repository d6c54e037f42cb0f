using System;

namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Describes the current call state of the program and plugin.
/// </summary>
public enum VoipState
{
    /// <summary>
    /// No Call
    /// </summary>
    Nothing,
    /// <summary>
    /// The caller is available to answer the phone.
    /// </summary>
    Availible,
    /// <summary>
    /// The phone is ringing.
    /// </summary>
    Ringing,
    /// <summary>
    /// The audio paths have connected and phone call is active.
    /// </summary>
    Connected,

    // The states the VoIP client steps through, by the names it uses.
    NotInitialized,
    LoggedIn,
    SetRegistration,
    RegistrationPending,
    Registratered,
    RegistrationPendingUnregister,
    CallDialing,
    CallDisconnected,
    CallIdle,

    // The names the app's screens use for the same states.
    InCall = Connected,
    OffHook = CallDialing,
    ci_Offline = NotInitialized,
    ci_Initialised = LoggedIn,
    ci_StartRegistering = SetRegistration,
    ci_Registering = RegistrationPending,
    ci_Registered = Registratered,
    ci_Deregistering = RegistrationPendingUnregister,
    ci_Call = CallDialing,
    ci_Connected = Connected,
    ci_Disconnected = CallDisconnected,
    ci_Idle = CallIdle
}

/// <summary>
/// Describes the current state of the phone line
/// </summary>
public record CurrentCallState
{
    /// <summary>
    /// Time in current call.
    /// </summary>
    public TimeSpan TimeInCall;

    /// <summary>
    /// Does the current call have a maximum length option
    /// </summary>
    public bool HasMaxCallDuration;

    /// <summary>
    /// Seconds left until the call is considered to long and needs to disconnect
    /// </summary>
    public int CallDurationLeftSeconds;

    /// <summary>
    /// State of the call. See VoipState for more information.
    /// </summary>
    public VoipState State;

    /// <summary>
    /// Is the IP desk phone set to play its ringer
    /// </summary>
    public bool InAlarm;

    /// <summary>
    /// Is the IP desk phone set to not ring.
    /// </summary>
    public bool IsSilent;

    /// <summary>
    /// Is the phone call a query.
    /// </summary>
    public bool IsQuery;

    /// <summary>
    /// Is the phone call from a customer
    /// </summary>
    public bool IsCustomerCall;

    /// <summary>
    /// Is the IP desk phone visible to the user in the UI.
    /// </summary>
    public bool IsVoipDialogVisible;

    /// <summary>
    /// Is the microphone muted.
    /// </summary>
    public bool IsMicrophoneMuted;

    /// <summary>
    /// Volume level of the incoming audio stream.
    /// </summary>
    public byte CurrentVolumePercentage;

    /// <summary>
    /// Caller's name (CallerID)
    /// </summary>
    public string DisplayName;

    /// <summary>
    /// Caller's phone number
    /// </summary>
    public string DisplayAddress;

    /// <summary>
    /// Constructor setting the initial state
    /// </summary>
    public CurrentCallState()
    {
        // As a record, two states are equal only when every field matches, including the caller
        // strings. Nothing is also the enum's default value.
        State = VoipState.Nothing;
        // A new state starts with the ringer silenced.
        IsSilent = true;
        // Volume starts full. The byte type allows up to 255, so nothing here caps it at 100.
        CurrentVolumePercentage = 100;
        // Caller details start empty rather than null, so readers can use them without a null
        // check.
        DisplayName = "";
        DisplayAddress = "";
    }
}
