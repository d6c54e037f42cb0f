/*
 * Binds to ValteRelService, registers with a SIP server and places one outbound call at a time,
 * tracking progress in a VoipState machine. Initialize binds the service and registers
 * PortMessageReceiver for registration and call-change broadcasts. OnServiceConnected later
 * supplies the binder, engine and call manager. Call stores credentials and flags, then pushes
 * SetRegistration into ProcessStateChanged. From there, service broadcasts and the one-second
 * timer move the state: a successful registration triggers StartCall, a connect records the
 * established time, and a disconnect or timeout leads to Hangup or UnRegister, ending in LoggedIn,
 * which stops the timer. Every pass ends in RefreshVoipState, which rebuilds CurrentState, raises
 * VoipUpdate and hangs up customer calls whose time has run out; customer calls also report start,
 * progress and end to the job system.
 */
using System;
using Android.Content;
using TaxiTabletUniversal.Plugins;
using ValteRel.Android;
using ValteRel.Android.voip;
using ValteRel.Droid;
using TaxiTabletUniversal.Plugins.Droid.ValteRel.Voip;
using TaxiTabletUniversal.Shared;
using TaxiTabletUniversal.Core;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.EventNotification;

namespace TaxiTabletUniversal.Plugins.Droid
{
    /// <summary>
    /// Voip client driven by a state machine: the one-second timer calls ProcessStateChanged with
    /// no argument to re-check the engine, and broadcasts from the ValteRel service push explicit
    /// states into it.
    /// </summary>
    public class MvxDroidVoipClient : Java.Lang.Object, IVoipClient, Android.Content.IServiceConnection
    {
        #region Private Members

        //Voip Options
        public VoipLogLevel VoipLogLevel { get; private set; } = VoipLogLevel.Normal;
        /// <summary>
        /// These defaults hold until SetVoipSettings overwrites every option. 5060 and 3478 are the
        /// standard SIP and STUN ports.
        /// </summary>
        public int VoipPortNumber { get; private set; } = 5060;
        public bool VoipEnableRport { get; private set; } = true;
        /// <summary>
        /// An empty STUN server is passed to the engine as null when RegisterWithServer runs.
        /// </summary>
        public string VoipStunServer { get; private set; } = "";
        public int VoipStunServerPort { get; private set; } = 3478;
        public VoipTransport VoipTransport { get; private set; }
        public string VoipCodecs { get; private set; } = "";
        public bool VoipUseRegistration { get; private set; } = true;
        public int VoipRegistrationExpiryTimeSecs { get; private set; } = 3600;
        public int VoipRegistrationRetryTimes { get; private set; } = 5;
        public string VoipOutboundServerUri { get; private set; } = "";
        public int VoipOutboundServerPort { get; private set; }
        public int VoipRegisteringTimeoutSecs { get; private set; }
        public int VoipCallingTimeoutSecs { get; private set; }
        public int VoipFindProcessCallSessionTimeoutSecs { get; private set; }
        public bool VoipUseIpV6 { get; private set; }
        public int VoipInputVolumeScaling { get; private set; }
        public int VoipOutputVolumeScaling { get; private set; }

        /// <summary>
        /// Set by an alarm call. While set, Call refuses every new call, the call is forced silent
        /// with zero volume, and a disconnect unregisters instead of hanging up.
        /// </summary>
        private bool _InAlarm = false;
        private bool _IsSilent = false;
        private bool _IsQuery = false;
        /// <summary>
        /// Gates the maximum-duration countdown, the auto-hangup and the job notifications sent by
        /// SendDirectCustomerCallNotificationEvent.
        /// </summary>
        private bool _IsCustomerCall = false;
        /// <summary>
        /// Job data sent with the customer-call notifications and shown as the display name and
        /// address in CurrentState.
        /// </summary>
        private CallJobDetails? _JobDetails = null;
        /// <summary>
        /// Callback passed to Initialize. It is invoked with Started or Finished whenever a
        /// customer-call notification is actually sent.
        /// </summary>
        private Action<CallState, TimeSpan, CallJobDetails?> _DirectCallAction;
        /// <summary>
        /// The duration limit in seconds. It is zero for any call that is not a customer call.
        /// </summary>
        private int _MaxCallDurationSec = 0;
        /// <summary>
        /// Stays -1 until a customer call is established. After that, RefreshVoipState recomputes
        /// it on every pass.
        /// </summary>
        private int _CallDurationLeft = -1;
        /// <summary>
        /// The engine session id of the current call. getAudioStatistics reads it, and Hangup and
        /// Reset overwrite it with the id of the processing session.
        /// </summary>
        private long mSessionId = -1;
        /// <summary>
        /// Start of the latest registration attempt. RegistrationPending is cancelled once it is
        /// more than 30 seconds old.
        /// </summary>
        private DateTime _lastRegistrationTry = DateTime.MinValue;
        /// <summary>
        /// Last applied volume from 0 to 100. Call uses 100 instead when this is zero.
        /// </summary>
        private int _LastSetVolumePercent = 50;

        /// <summary>
        /// When the call first reached InCall. MinValue means not established, and any other
        /// explicitly pushed state resets it to MinValue.
        /// </summary>
        private DateTime CallEstablisshedTimeUTC = DateTime.MinValue;
        /// <summary>
        /// Countdown for codec logging. It drops by one on each InCall pass and logs when it
        /// reaches zero, so the codec is logged about every fifth timer tick.
        /// </summary>
        private int oneIn5 = 1;

        /// <summary>
        /// engine, callManager and binder come from OnServiceConnected. They stay null before the
        /// service connects and after it disconnects.
        /// </summary>
        protected ValteRelLib engine;
        public CallManager callManager;
        private ValteRelService.MyBinder binder;
        private PortMessageReceiver receiver;
        /// <summary>
        /// Used to marshal binder calls onto the UI thread and as the context for binding and
        /// receiver registration.
        /// </summary>
        private Android.App.Activity _StartingActivity = null;

        /// <summary>
        /// One-second timer that calls CheckCallStatus. Call and Hangup start it, and
        /// ProcessStateChanged stops it once the state is LoggedIn.
        /// </summary>
        private PCLTimer _VoipConnectionTimer = null;

        private VoipState currentState = VoipState.LoggedIn;

        /// <summary>
        /// Key of the last notification sent, used to drop an immediate repeat of the same action
        /// for the same job.
        /// </summary>
        private ActionType _lastSentActionType;
        private ushort _lastSentJobIndex = 0;
        private ulong _lastJobNumber = 0;
        private byte _lastJobLegIndex = 0;

        #endregion // Private Members

        #region IVoipClient

        /// <summary>
        /// Raised with a fresh CurrentState snapshot on every RefreshVoipState, and also when
        /// HideVoipDialog reopens a query.
        /// </summary>
        public event EventHandler<CurrentCallState> VoipUpdate;
        /// <summary>
        /// Set by UnRegister. RegistrationPendingUnregister lasts at most 2 seconds from this time.
        /// </summary>
        public DateTime DeregisterStartedUtc { get; private set; }
        /// <summary>
        /// A new dial is refused within 10 seconds of this time, and dialing is abandoned after 30.
        /// The default value lets the first call through.
        /// </summary>
        public DateTime CallStartedUtc { get; private set; }
        public CurrentCallState CurrentState { get; private set; } = new CurrentCallState();

        public string Domain { get; set; }
        public string User { get; set; }
        public string AuthName { get; set; }
        public string Password { get; set; }
        public string DestinationPhoneNumber { get; set; }
        public bool IsDialogVisible { get; set; } = false;

        public string CurrentNumber {
            // Returns the destination only while in a call, so callers see an empty number during
            // registration or dialing.
            get { return (currentState != VoipState.InCall) ? "" : DestinationPhoneNumber; }
        }

        public bool IsFree
        {
            // True only in LoggedIn, NotInitialized or CallIdle. Every call that is not an alarm
            // requires this.
            get { return ((currentState == VoipState.LoggedIn) || (currentState == VoipState.NotInitialized) || (currentState == VoipState.CallIdle)); }
        }

        /// <summary>
        /// Binding uses AutoCreate, but the binder arrives asynchronously in OnServiceConnected, so
        /// registration cannot succeed until then. Any exception, such as activity not being an
        /// Activity, returns false.
        /// </summary>
        public bool Initialize(object activity, Action<CallState, TimeSpan, CallJobDetails?> directCallAction)
        {
            try
            {
                _DirectCallAction = directCallAction;
                this._StartingActivity = (Android.App.Activity)activity;
                this._StartingActivity.ApplicationContext.BindService(new Intent(_StartingActivity.ApplicationContext, typeof(ValteRelService)), this, Bind.AutoCreate);
                receiver = new PortMessageReceiver(this);
                IntentFilter filter = new IntentFilter();
                filter.AddAction(ValteRelService.REGISTER_CHANGE_ACTION);
                filter.AddAction(ValteRelService.CALL_CHANGE_ACTION);
                _StartingActivity.ApplicationContext.RegisterReceiver(receiver, filter);
                // The timer is only created here. Call and Hangup start it.
                _VoipConnectionTimer = new PCLTimer(CheckCallStatus, 1000);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Only stores the options. They take effect at the next RegisterWithServer, and the method
        /// always returns true.
        /// </summary>
        public bool SetVoipSettings(VoipLogLevel voipLogLevel, int voipPortNumber, bool voipEnableRport, string voipStunServer, int voipStunServerPort,
                                    string voipOutboundServerUri, int voipOutboundServerPort, VoipTransport voipTransport, string voipCodecs,
                                    bool voipUseRegistration, int voipRegistrationExpiryTimeSecs, int voipRegistrationRetryTimes, int voipRegisteringTimeoutSecs,
                                    int voipCallingTimeoutSecs, int voipFindProcessCallSessionTimeoutSecs, bool voipUseIpV6, int voipInputVolumeScaling, int voipOutputVolumeScaling)
        {
            VoipOutboundServerUri = voipOutboundServerUri;
            VoipOutboundServerPort = voipOutboundServerPort;
            VoipRegisteringTimeoutSecs = voipRegisteringTimeoutSecs;
            VoipCallingTimeoutSecs = voipCallingTimeoutSecs;
            VoipFindProcessCallSessionTimeoutSecs = voipFindProcessCallSessionTimeoutSecs;
            VoipUseIpV6 = voipUseIpV6;
            VoipInputVolumeScaling = voipInputVolumeScaling;
            VoipOutputVolumeScaling = voipOutputVolumeScaling;
            VoipLogLevel = voipLogLevel;
            VoipPortNumber = voipPortNumber;
            VoipEnableRport = voipEnableRport;
            VoipStunServer = voipStunServer;
            VoipStunServerPort = voipStunServerPort;
            VoipTransport = voipTransport;
            VoipCodecs = voipCodecs;
            VoipUseRegistration = voipUseRegistration;
            VoipRegistrationExpiryTimeSecs = voipRegistrationExpiryTimeSecs;
            VoipRegistrationRetryTimes = voipRegistrationRetryTimes;
            return true;
        }

        private bool StartCall()
        {
            // Dials the stored destination. A blank number is not dialed.
            return (string.IsNullOrWhiteSpace(DestinationPhoneNumber)) ? false : Call(DestinationPhoneNumber);
        }

        private bool Call(string destinationPhoneNumber)
        {
            bool res = false;

            // Dials only from Registratered or CallDisconnected, and only if more than 10 seconds
            // have passed since the last dial. Otherwise it returns false and leaves the state
            // alone.
            if (currentState == VoipState.Registratered || currentState == VoipState.CallDisconnected)
            {
                if ((DateTime.UtcNow - CallStartedUtc).TotalSeconds > 10)
                {
                    currentState = VoipState.CallDialing;
                    CallStartedUtc = DateTime.UtcNow;

                    // add + to number
                    if (destinationPhoneNumber != null && destinationPhoneNumber.Length > 10 && (!destinationPhoneNumber.StartsWith("+")) && (!destinationPhoneNumber.StartsWith("00")))
                    {
                        // Numbers longer than 10 characters with no + or 00 prefix get a +. For
                        // example, 4420123456789 becomes +4420123456789, while a 10-digit number
                        // is left as is.
                        destinationPhoneNumber = "+" + destinationPhoneNumber;
                    }


                    AppState.Logger.Log("Voip", "engine.Call  -- real call setup to: " + destinationPhoneNumber + "\n");

                    //Send call notification if required
                    SendDirectCustomerCallNotificationEvent(ActionType.CallStarted, _MaxCallDurationSec);

                    // engine.call returns the session id. An idle session from the call manager is
                    // tagged with it so findProcessingCall and broadcasts looked up by id find
                    // this call.
                    mSessionId = engine.call(destinationPhoneNumber, true, false);
                    Session session = callManager.findIdleSession();

                    if (session == null)
                    {
                        AppState.Logger.Log("Voip", "NO IDLE SESSIONS LEFT - resetting call manager");
                        // When the call manager has no idle session, it is reset and searched once
                        // more. If that also fails, the call is reported as not started.
                        callManager.Reset();
                        session = callManager.findIdleSession();
                    }

                    if (session != null)
                    {
                        session.sessionID = mSessionId;
                        session.hasVideo = false;

                        // Reapplies the last volume to the new session. A stored zero becomes 100,
                        // although SetSpeakerVolume still forces 0 for alarm or silent calls.
                        if (_LastSetVolumePercent != 0)
                        {
                            SetSpeakerVolume((byte)_LastSetVolumePercent);
                        }
                        else
                        {
                            SetSpeakerVolume(100);
                        }
                        res = true;
                    }
                    else
                    {
                        AppState.Logger.Log("Voip", "NO IDLE SESSIONS LEFT!");
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Clears the processing session in the call manager without asking the engine to hang up.
        /// Returns false when no call is processing.
        /// </summary>
        public bool Reset()
        {
            var res = false;
            Session session = callManager.findProcessingCall();

            if (session != null)
            {
                mSessionId = session.sessionID;
                session.Reset();
                res = true;
            }

            return res;
        }

        public bool Call(string domain, string user, string password, string destinationPhoneNumber, bool isAlarm, bool isSilent, bool isQuery, string authName, bool isCustomerCall, string displayName = "",
                        int maximumCallDuration = 0, CallJobDetails? jobdetails = null)
        {
            // The timer starts before any checks, so state polling runs even when this call is
            // refused.
            _VoipConnectionTimer?.Start(startImmediately: true, runOnce: false);
            AppState.Logger.Log("Voip", "Call( domain:" + domain + " , user:" + user + " , authid: " + authName + " , pwd:***" + " , dest:" + destinationPhoneNumber + " , isalarm:" +
                                 isAlarm.ToString() + " , silent: " + isSilent.ToString() + "\n");

            // While an alarm is active, every call is refused, including another alarm.
            if (_InAlarm)
            {
                return false;
            }

            // An alarm pre-empts current activity: it unregisters when registered and hangs up
            // when dialing or in a call. Any other state is left for the new registration.
            if (isAlarm)
            {
                switch (currentState)
                {
                    case VoipState.Registratered: UnRegister(); break;
                    case VoipState.CallDialing:
                    case VoipState.InCall:
                        Hangup("Alarm"); break;
                }
            }
            else
            {
                if (!IsFree)
                {
                    return false;
                }
            }

            _InAlarm = isAlarm;

            // An alarm is always silent, whatever isSilent says.
            _IsSilent = (_InAlarm) ? true : isSilent;
            _IsQuery = isQuery;

            _IsCustomerCall = isCustomerCall;
            _JobDetails = jobdetails;

            // The dialog shows unless the call is silent. Customer calls always show it.
            IsDialogVisible = (!_IsSilent || _IsCustomerCall);

            //Credentials
            Domain = domain;
            User = user;
            AuthName = authName;
            Password = password;
            DestinationPhoneNumber = destinationPhoneNumber;

            var audioManager = (Android.Media.AudioManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.AudioService);
            // The microphone is unmuted at the start of every call so a mute from an earlier call
            // does not carry over.
            audioManager.MicrophoneMute = false;

            // Only customer calls get a duration limit. A limit of zero makes a customer call hang
            // up as soon as it connects.
            _MaxCallDurationSec = 0;
            if (_IsCustomerCall)
            {
                _MaxCallDurationSec = maximumCallDuration;
            }

            // Publishes the new flags before registration starts.
            RefreshVoipState();

            //Start
            ProcessStateChanged(VoipState.SetRegistration);
            // Returns true once registration is requested. The real outcome arrives later through
            // broadcasts and VoipUpdate.
            return true;
        }

        /// <summary>
        /// Hangs up the processing session if there is one, and always unregisters. It then sends
        /// CallEnded with the connected time, truncated: a call established 95.7 seconds ago
        /// reports 95.
        /// </summary>
        public bool Hangup(string reason = "")
        {
            bool res = false;
            // Restarts polling so the unregister that follows is tracked until the state is
            // LoggedIn.
            _VoipConnectionTimer?.Start(startImmediately: true, runOnce: false);
            AppState.Logger.Log("Voip", String.Format("Hangup() - {0}", reason));

            IsDialogVisible = false;

            _InAlarm = false;

            var duration = 0;

            Session session = callManager.findProcessingCall();
            if (session != null)
            {
                if (CallEstablisshedTimeUTC > DateTime.MinValue)
                {
                    duration = ((int)(DateTime.UtcNow - CallEstablisshedTimeUTC).TotalSeconds);
                }

                mSessionId = session.sessionID;
                engine.hangUp(mSessionId);
                res = true;
            }

            //Always unregister when call is hung up.
            UnRegister();

            SendDirectCustomerCallNotificationEvent(ActionType.CallEnded, duration);

            return res;
        }

        /// <summary>
        /// Acts only for customer calls with job details. It drops a call whose action, job index,
        /// job number and leg all match the previous send. For example, a second CallEnded for the
        /// same job is dropped, but CallInProgress would still be sent.
        /// </summary>
        private void SendDirectCustomerCallNotificationEvent(ActionType actionType, int duration)
        {
            if (_IsCustomerCall && _JobDetails != null)
            {
                if (_lastSentActionType == actionType &&
                    _lastSentJobIndex == _JobDetails.Value.JobIndex &&
                    _lastJobNumber == _JobDetails.Value.JobNumber &&
                    _lastJobLegIndex == _JobDetails.Value.JobLegIndex)
                {
                    //Just dont resend same stuff.
                    return;
                }

                _lastSentActionType = actionType;
                _lastSentJobIndex = _JobDetails.Value.JobIndex;
                _lastJobNumber = _JobDetails.Value.JobNumber;
                _lastJobLegIndex = _JobDetails.Value.JobLegIndex;

                // CallStarted and CallInProgress both reach the callback as Started. Only
                // CallEnded maps to Finished.
                _DirectCallAction?.Invoke(actionType == ActionType.CallEnded ? CallState.Finished : CallState.Started, TimeSpan.FromSeconds(duration), _JobDetails);
                AppState.CommsUdp.SendEventNotificationDirectCustomerCall(EventType.DirectCustomerCall, actionType, durationSeconds: duration,
                                                                        jobIndex: _JobDetails.Value.JobIndex, jobNumber: _JobDetails.Value.JobNumber, jobLeg: _JobDetails.Value.JobLegIndex);
            }
        }

        private void CheckCallStatus()
        {
            ProcessStateChanged(); // Just update
        }

        /// <summary>
        /// NotInitialized is the default and means no new state: the code polls the call manager
        /// instead. Any other value is stored as the current state. Either way, the switch then
        /// acts on the resulting state.
        /// </summary>
        protected void ProcessStateChanged(VoipState newState = VoipState.NotInitialized)
        {
            try
            {
                if (newState != VoipState.NotInitialized)
                {
                    currentState = newState;
                    // Only the first InCall sets the established time and sends CallInProgress.
                    // Later InCall pushes keep the original time.
                    if (newState == VoipState.InCall)
                    {
                        if (CallEstablisshedTimeUTC == DateTime.MinValue)
                        {
                            CallEstablisshedTimeUTC = DateTime.UtcNow;
                            oneIn5 = 1;

                            //Send call notification if required
                            SendDirectCustomerCallNotificationEvent(ActionType.CallInProgress, _MaxCallDurationSec);
                        }
                    }
                    else
                    {
                        // Any other pushed state clears the established time, which zeroes
                        // TimeInCall and the duration reported by Hangup.
                        CallEstablisshedTimeUTC = DateTime.MinValue;
                    }
                }
                else
                {
                    if (callManager != null)
                    {
                        // On a poll, a client that is neither registered nor registering drops
                        // back to LoggedIn.
                        if (!callManager.regist && (currentState != VoipState.RegistrationPending))
                        {
                            currentState = VoipState.LoggedIn;
                        }
                        else
                        {
                            // While registered, the call counts as disconnected if its session is
                            // gone during dialing or a call, or if the session is no longer
                            // CONNECTED while InCall.
                            Session session = callManager.findProcessingCall();
                            if (session == null && ((currentState == VoipState.CallDialing) || (currentState == VoipState.InCall)))
                            {
                                currentState = VoipState.CallDisconnected;
                            }
                            else if ((session != null) && (currentState == VoipState.InCall) && (session.state != CALL_STATE_FLAG.CONNECTED))
                            {
                                currentState = VoipState.CallDisconnected;
                            }
                        }
                    }
                }

                switch (currentState)
                {
                    case VoipState.SetRegistration:
                        // SetRegistration is only pushed by Call. RegisterWithServer then moves
                        // the state to RegistrationPending on the UI thread.
                        StartRegistration(); break;

                    case VoipState.RegistrationPending:
                        // A registration with no answer for more than 30 seconds is cancelled
                        // through UnRegister.
                        if ((DateTime.UtcNow - _lastRegistrationTry).TotalSeconds > 30)
                        {
                            UnRegister(); //Cancel
                        }
                        break;

                    case VoipState.Registratered:
                        // Each pass in Registratered tries to dial. The 10-second guard in Call
                        // stops repeated dials.
                        StartCall(); break;

                    case VoipState.CallDisconnected:
                        // An alarm disconnect only unregisters and keeps _InAlarm set. Any other
                        // disconnect goes through Hangup, which clears it and sends CallEnded.
                        if (_InAlarm)
                        {
                            UnRegister();
                        }
                        else
                        {
                            Hangup("Disconnected");
                        }
                        break;

                    case VoipState.InCall:
                        try
                        {
                            // Only the codec out of the audio statistics is used. A non-zero
                            // result or an exception skips logging without affecting the call.
                            if (engine != null && engine.getAudioStatistics(mSessionId, out _, out _, out _, out _, out _,
                                            out int nCodecType, out _, out _, out _,
                                            out _, out _, out _, out _, out _, out _) == 0)
                            {
                                global::ValteRel.AUDIOCODEC_TYPE currentReceivedCodec = (global::ValteRel.AUDIOCODEC_TYPE)nCodecType;global::ValteRel.AUDIOCODEC_TYPE currentSendingCodec = (global::ValteRel.AUDIOCODEC_TYPE)nCodecType;

                                oneIn5--;
                                if (oneIn5 <= 0)
                                {
                                    AppState.Logger.Log("Voip", String.Format("connected sending codec: {0} receiving codec {1}\n", currentSendingCodec.ToString(), currentReceivedCodec.ToString()));
                                    oneIn5 = 5;
                                }
                            }
                        }
                        catch
                        {
                        }
                        break;

                    case VoipState.CallDialing:
                        // if it's been a while reset and retry
                        if ((DateTime.UtcNow - CallStartedUtc).TotalSeconds > 30)
                        {
                            Reset();
                            currentState = VoipState.LoggedIn;
                        }
                        break;

                    case VoipState.RegistrationPendingUnregister:
                        // After 2 seconds of unregistering, the session is reset and the state
                        // becomes LoggedIn.
                        if ((DateTime.UtcNow - DeregisterStartedUtc).TotalSeconds > 2)
                        {
                            Reset();
                            currentState = VoipState.LoggedIn;
                        }
                        else
                        {
                            // During an alarm, a pending unregister starts a new registration, so
                            // the alarm call is redialed after a disconnect.
                            if (_InAlarm)
                            {
                                StartRegistration(); //Start registration process
                            }
                        }
                        break;
                }
                // Runs on every pass, polled or pushed, so listeners see each transition.
                RefreshVoipState();
            }
            catch (Exception ex)
            {
                AppState.Logger.Log("Voip", "exception1:" + ex.ToString() + "\n");
            }

            if (currentState == VoipState.LoggedIn)
            {
                // Polling stops once idle. The next Call or Hangup restarts it.
                _VoipConnectionTimer?.Stop();
            }
        }

        private void RefreshVoipState()
        {
            var audioManager = (Android.Media.AudioManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.AudioService);

            if (_IsCustomerCall && CallEstablisshedTimeUTC != DateTime.MinValue)
            {
                // Remaining seconds equal the limit minus the connected time. For example, a limit
                // of 120 with a call established 45 seconds ago leaves 75, and the value goes
                // negative once the limit is passed.
                _CallDurationLeft = _MaxCallDurationSec - (int)(DateTime.UtcNow - CallEstablisshedTimeUTC).TotalSeconds;
            }

            CurrentState = new CurrentCallState()
            {
                State = currentState,
                InAlarm = _InAlarm,
                IsSilent = _IsSilent,
                IsQuery = _IsQuery,
                IsCustomerCall = _IsCustomerCall,
                IsVoipDialogVisible = IsDialogVisible,
                IsMicrophoneMuted = audioManager.MicrophoneMute,
                CurrentVolumePercentage = (byte)_LastSetVolumePercent,
                TimeInCall = (CallEstablisshedTimeUTC != DateTime.MinValue) ? (DateTime.UtcNow - CallEstablisshedTimeUTC) : new TimeSpan(0,0,0,0),
                CallDurationLeftSeconds = (_IsCustomerCall) ? _CallDurationLeft : -1,
                DisplayName = (_JobDetails != null) ? _JobDetails.Value.Name : "",
                DisplayAddress = (_JobDetails != null) ? _JobDetails.Value.Address : "",
            };

            // Listeners get a new CurrentCallState object each time, not an updated shared one.
            VoipUpdate?.Invoke(this, CurrentState);

            // Auto-hangup fires once zero or fewer seconds are left, since timer drift can skip
            // the zero reading, and the state checks stop
            // Hangup from running again once the client is already unregistering or idle.
            if (CurrentState.IsCustomerCall && CallEstablisshedTimeUTC != DateTime.MinValue && CurrentState.State != VoipState.LoggedIn && CurrentState.State != VoipState.RegistrationPendingUnregister && CurrentState.State != VoipState.NotInitialized &&
                _CallDurationLeft <= 0)
            {
                //If a driver call, hang up the call automatically even if they havent hung up - as max call time has been reached.
                Hangup("DCC max call duration reached");
            }
        }

        private bool StartRegistration()
        {
            AppState.Logger.Log("Voip", "StartRegistration()\n");
            // Uses the credentials stored by the public Call.
            return RegisterWithServer(Domain, User, Password, AuthName);
        }

        private bool RegisterWithServer(string domain, string user, string password, string authName)
        {
            // The stored properties are checked, not the parameters. A missing domain, user or
            // password fails without changing the state.
            if (string.IsNullOrWhiteSpace(Domain) || string.IsNullOrWhiteSpace(User) || string.IsNullOrWhiteSpace(Password))
            {
                return false;
            }

            bool res = false;

            // Registration needs the receiver and activity from Initialize and the binder from
            // OnServiceConnected.
            if (receiver != null && _StartingActivity != null && binder != null)
            {
                try
                {
                    // Must register on UI thread
                    _StartingActivity.RunOnUiThread(() =>
                    {
                        // If the binder has died, nothing is registered and the state is left
                        // unchanged.
                        if (binder.IsBinderAlive)
                        {
                            // Set before the binder calls, so the 30-second timeout is measured
                            // from this attempt.
                            currentState = VoipState.RegistrationPending;

                            _lastRegistrationTry = DateTime.UtcNow;

                            AppState.Logger.Log("Voip",
                                $"binder.registerSipServer(domain: {domain}, user: {user}, password: *** , port: {VoipPortNumber.ToString()}, usingRport: {VoipEnableRport.ToString()}, stunserver: {VoipStunServer}, stunport: {VoipStunServerPort.ToString()}, transport: {VoipTransport.ToString()}, authid: {authName}, codeclist: {VoipCodecs}, useRegistration: {VoipUseRegistration}, registrationExpiryTime: {VoipRegistrationExpiryTimeSecs}, registrationRetryTimes: {VoipRegistrationRetryTimes})\n");

                            string usedVoipStunServer = VoipStunServer;
                            if (usedVoipStunServer.Length == 0)
                            {
                                usedVoipStunServer = null;
                            }

                            // The engine is initialised on every registration. A failure is only
                            // logged, and registration is still attempted.
                            int ret = binder.InitializeEngine(VoipLogLevel, VoipTransport);
                            if (ret != 0)
                            {
                                AppState.Logger.Log(LogType.Error, " Unable to init Voip Engine: " + ret.ToString());
                            }

                            binder.registerSipServer(
                                    domain,
                                    user,
                                    password,
                                    VoipPortNumber,
                                    VoipEnableRport,
                                    usedVoipStunServer,
                                    VoipStunServerPort,
                                    VoipOutboundServerUri,
                                    VoipOutboundServerPort,
                                    VoipTransport,
                                    authName,
                                    VoipCodecs,
                                    VoipUseRegistration,
                                    VoipRegistrationExpiryTimeSecs,
                                    VoipRegistrationRetryTimes,
                                    VoipUseIpV6);
                        }
                    });
                    // True means the work was posted to the UI thread, not that registration
                    // succeeded. The result arrives as REGISTER_CHANGE_ACTION.
                    res = true;
                }
                catch (Exception ex)
                {
                    AppState.Logger.Log("Voip", string.Format("Error registering voip client: " + ex.ToString() + "\n"));
                    res = false;
                }
            }
            else
            {
                return false;
            }

            return res;
        }

        private bool UnRegister()
        {
            bool res = false;
            if (binder != null)
            {
                // The unregister time is recorded before the UI-thread work runs, so the 2-second
                // window in ProcessStateChanged starts now.
                DeregisterStartedUtc = DateTime.UtcNow;
                _StartingActivity.RunOnUiThread(() =>
                {
                    // Unregisters and then shuts down the engine. The next RegisterWithServer
                    // initialises it again.
                    binder.unregisterSipServer(VoipUseRegistration);
                    binder.UnInitializeEngine();
                });
                res = true;
            }

            AppState.Logger.Log("Voip", string.Format("Trying to unregister \n"));

            // The state moves to RegistrationPendingUnregister straight away, even with no binder.
            // If an alarm is active, this call can start a new registration.
            ProcessStateChanged(VoipState.RegistrationPendingUnregister);

            var audioManager = (Android.Media.AudioManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.AudioService);
            // Returns audio to normal mode, undoing the InCall mode set by SetSpeakerVolume.
            audioManager.Mode = Android.Media.Mode.Normal;

            return res;
        }

        #endregion // IVoipClient

        #region IServiceConnection

        public void OnServiceConnected(Android.Content.ComponentName name, Android.OS.IBinder service)
        {
            // The service runs in the same process, so the IBinder is cast directly to the
            // service's binder to get the engine and call manager.
            binder = (ValteRelService.MyBinder)service;
            engine = binder.GetEngine();
            callManager = binder.GetCallManager();
        }

        public void OnServiceDisconnected(Android.Content.ComponentName name)
        {
            // Clearing these makes registration fail and volume and mute calls do nothing until
            // the service reconnects.
            binder = null;
            engine = null;
            callManager = null;
        }

        #endregion // IServiceConnection

        #region Receiver callbacks

        /// <summary>
        /// Turns ValteRel service broadcasts into client states. Call-state broadcasts are matched
        /// to a session by ID; unknown IDs are ignored.
        /// </summary>
        private class PortMessageReceiver : BroadcastReceiver
        {
            private MvxDroidVoipClient voipClient;
            /// <summary>
            /// Last session state seen in a call-change broadcast. It starts as CLOSED.
            /// </summary>
            public CALL_STATE_FLAG CurrentState = CALL_STATE_FLAG.CLOSED;

            public PortMessageReceiver(MvxDroidVoipClient voipClient)
            {
                this.voipClient = voipClient;
            }

            public override void OnReceive(Android.Content.Context context, Intent intent)
            {
                String action = intent.Action;
                AppState.Logger.Log("Voip", "Update State: " + action + "\n");

                if (ValteRelService.REGISTER_CHANGE_ACTION.Equals(action))
                {
                    // Registration state change
                    bool registerState = intent.GetBooleanExtra(ValteRelService.EXTRA_REGISTER_STATE, false);;
                    // A true registration state pushes Registratered, which makes the next pass
                    // dial.
                    if (registerState)
                    {
                        AppState.Logger.Log("Voip", "Registered\n");

                        voipClient.ProcessStateChanged(VoipState.Registratered);
                    }
                    else
                    {
                        // A lost or failed registration returns the client to LoggedIn, which
                        // stops the timer.
                        voipClient.ProcessStateChanged(VoipState.LoggedIn);
                    }
                }
                else if (ValteRelService.CALL_CHANGE_ACTION.Equals(action))
                {
                    // Call state change

                    long sessionId = intent.GetLongExtra(ValteRelService.EXTRA_CALL_SEESIONID, Session.INVALID_SESSION_ID);
                    // A missing session id extra falls back to INVALID_SESSION_ID, which finds no
                    // session, so the broadcast is ignored.
                    Session session = voipClient.callManager.findSessionBySessionId(sessionId);
                    if (session != null)
                    {
                        CurrentState = session.state;
                        AppState.Logger.Log("Voip", "Update CurrentState: " + CurrentState.ToString() + "\n");

                        switch (session.state)
                        {
                            case CALL_STATE_FLAG.INCOMING:
                                // Incoming calls are ignored. The client only places outbound
                                // calls.
                                break;

                            case CALL_STATE_FLAG.TRYING:
                                voipClient.ProcessStateChanged(VoipState.CallDialing);
                                break;

                            case CALL_STATE_FLAG.CONNECTED:
                                voipClient.ProcessStateChanged(VoipState.InCall);
                                break;

                            case CALL_STATE_FLAG.FAILED:
                                voipClient.ProcessStateChanged(VoipState.CallDisconnected);
                                // A failed call reports CallEnded with zero duration. If the
                                // disconnect handling already sent CallEnded for this job, the
                                // duplicate check drops this one.
                                voipClient.SendDirectCustomerCallNotificationEvent(ActionType.CallEnded, 0);
                                break;

                            case CALL_STATE_FLAG.CLOSED:
                                // The disconnect handling runs first and may hang up and report
                                // CallEnded itself. A second CallEnded for the same job is then
                                // dropped by the duplicate check.
                                voipClient.ProcessStateChanged(VoipState.CallDisconnected);
                                {
                                    var duration = 0;
                                    if (voipClient.CallEstablisshedTimeUTC > DateTime.MinValue)
                                    {
                                        duration = ((int)(DateTime.UtcNow - voipClient.CallEstablisshedTimeUTC).TotalSeconds);
                                    }
                                    voipClient.SendDirectCustomerCallNotificationEvent(ActionType.CallEnded, duration);

                                }
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
        }

        #endregion // Receiver callbacks

        #region Misc Methods

        /// <summary>
        /// Hiding only closes the dialog, and setToIdle additionally sets LoggedIn without
        /// unregistering. Reopening is allowed only for calls that are neither alarm nor silent.
        /// </summary>
        public void HideVoipDialog(bool hide = true, bool IsOutstandingQuery = false, bool setToIdle = false, CallJobDetails? jobdetails = null)
        {
            if (hide)
            {
                IsDialogVisible = false;

                if (setToIdle)
                {
                    currentState = VoipState.LoggedIn;
                }
            }
            else
            {
                //Only re-open the call/dialog if its not an alarm, or a silent background call - or if the gui request to re-open a no longer wanted call
                if (!_InAlarm && !_IsSilent)
                {
                    IsDialogVisible = true;
                    if (IsOutstandingQuery)
                    {
                        // A reopened outstanding query becomes CallIdle, which IsFree treats as
                        // free, so a new call can be placed from the dialog.
                        currentState = VoipState.CallIdle;
                        if (jobdetails != null)
                        {
                            _JobDetails = jobdetails;
                        }
                        VoipUpdate?.Invoke(this, CurrentState);
                    }
                }
            }

            RefreshVoipState();
        }

        /// <summary>
        /// Applies the percentage to the processing session and switches audio to in-call
        /// speakerphone mode. Returns false when there is no engine or no call, though the value is
        /// still stored.
        /// </summary>
        public bool SetSpeakerVolume(byte percentage)
        {
            string logstr;

            logstr = string.Format("SetSpeakerVolume() : percentage = {0}", percentage);
            AppState.Logger.Log("Voip", logstr);

            bool res = false;

            //If alarm/silent - volume must be 0
            if (_InAlarm || _IsSilent)
            {
                // Alarm and silent calls always play at zero volume, whatever percentage is
                // requested.
                percentage = 0;
            }

            if (percentage > 100)
            {
                // Values above 100 are clamped.
                percentage = 100;
            }

            // The engine scale runs from 0 to 800. For example, 50 percent gives 800 × 0.5 = 400.
            int scaling = 800; 	// 100 %
            scaling = (int)(scaling * (((double)percentage) / 100d));

            // Stored before the engine check, so the next Call reapplies it even if no call is
            // active now.
            _LastSetVolumePercent = percentage;

            if (engine != null)
            {
                Session session = callManager.findProcessingCall();
 
                if (session != null)
                {
                    engine.setChannelOutputVolumeScaling(session.sessionID, scaling);
                    logstr = string.Format("SetSpeakerVolume() : engine.SetChannelOutputVolumeScaling({0}, {1})", session.sessionID, scaling);
                    AppState.Logger.Log("Voip", logstr);

                    // Change talking thread mode to MODE_IN_CALL
                    var audioManager = (Android.Media.AudioManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.AudioService);
                    // The in-call mode and speakerphone are set only when a session exists.
                    // UnRegister later restores normal mode.
                    audioManager.Mode = Android.Media.Mode.InCall;
                    audioManager.SpeakerphoneOn = true;
 
                    res = true;

                    RefreshVoipState();
                }
            }

            return res;
        }

        void IVoipClient.ToggleMicrophoneMute()
        {
            if (engine != null)
            {
                // Mute toggles only during a processing call. It acts on the system microphone
                // mute, which Call resets to unmuted.
                if (callManager.findProcessingCall() != null)
                {
                    var audioManager = (Android.Media.AudioManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.AudioService);
                    audioManager.MicrophoneMute = !audioManager.MicrophoneMute;

                    RefreshVoipState();
                }
            }
        }

        public void ConvertAlarmCallToQueryCall()
        {
            //This can be called when phone is in alarm mode, then the dialog is opened. In this case we need to convert it to a query call.
            AppState.Logger.Log("Voip", String.Format("Converting Alarm call to Query"));

            // Clearing the alarm and silent flags lets SetSpeakerVolume apply full volume and lets
            // HideVoipDialog reopen the dialog.
            _InAlarm = false;
            _IsSilent = false;
            _IsQuery = true;
            IsDialogVisible = true;
            SetSpeakerVolume(100);

            RefreshVoipState();
        }

        #endregion // Misc Methods
    }
}
