namespace TaxiTabletUniversal.Core.ViewModels
{
    using System;
    using System.Windows.Input;
    using MvvmCross.Commands;
    using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
    using TaxiTabletUniversal.Plugins;
    using TaxiTabletUniversal.Shared;

    /// <summary>
    /// Defines the <see cref="CallViewModel" />
    /// </summary>
    public class CallViewModel : BaseDialogViewModel
    {
        /// <summary>
        /// Defines the VOLUME_OFF_LEVEL
        /// </summary>
        private const byte VOLUME_OFF_LEVEL = 0;

        /// <summary>
        /// Defines the VOLUME_MIN_LEVEL
        /// </summary>
        private const byte VOLUME_MIN_LEVEL = 10;

        /// <summary>
        /// Defines the VOLUME_MID_LEVEL
        /// </summary>
        private const byte VOLUME_MID_LEVEL = 40;

        /// <summary>
        /// Defines the VOLUME_MAX_LEVEL
        /// </summary>
        private const byte VOLUME_MAX_LEVEL = 100;

        /// <summary>
        /// Gets the CallTitleText
        /// </summary>
        public string CallTitleText
        {
            get
            {
                var r = "";
                // While a query is outstanding on a normal (non-silent, non-alarm) call, the title
                // shows a waiting message instead of the raw VoIP state.
                if (!_LastCallState.IsSilent && !_LastCallState.InAlarm && AppState.Vehicle.HasOutstandingQuery)
                {
                    // wait on /is waiting on operator, at this point we do not know if the outstanding query is for CAR or normal job
                    if (AppState.NativeSystem.TryGetVoipClient(out var voipClient) && voipClient.CurrentState.IsCustomerCall)
                    {
                        r = AppState.Language.Waiting_for_connection;
                    }
                    else
                    {
                        r = AppState.Language.Waiting_on_Operator;
                    }
                }
                else
                {
                    switch (_LastCallState.State)
                    {
                        case VoipState.ci_Call:
                            r = AppState.Language.Voip_Calling;
                            break;

                        case VoipState.ci_Connected:
                            // The trailing space is kept even when the duration is hidden, giving
                            // e.g. "Connected " or "Connected (1:05)".
                            r = AppState.Language.Voip_Connected + " " + (ShowCallDuration ? this.CallDuration : "");
                            break;

                        case VoipState.ci_Deregistering:
                            r = AppState.Language.Voip_Deregistering;
                            break;

                        case VoipState.ci_Disconnected:
                            r = AppState.Language.Voip_Disconnected;
                            break;
                        case VoipState.ci_Idle:
                        case VoipState.ci_Initialised:
                            // return an empty space so that the screen does not jump when the voip hub is connected and then connects,
                            // instead we can smoothly transition from empty space to waiting for connection 
                            r = " ";
                            break;

                        case VoipState.ci_Registering:
                            r = AppState.Language.Voip_Start_Registering;
                            break;

                        case VoipState.ci_Registered:
                            r = AppState.Language.Voip_Registered;
                            break;
                        case VoipState.ci_StartRegistering:
                            r = AppState.Language.Voip_Registering;
                            break;

                        case VoipState.ci_Offline:
                            r = _LastCallState.IsCustomerCall ? AppState.Language.Waiting_for_connection : AppState.Language.Waiting_on_Operator;
                            break;
                        default:
                            // Any state not listed shows its enum name, so new states appear on
                            // screen rather than as blank text.
                            r = _LastCallState.State.ToString();
                            break;
                    }
                }
                return r;
            }
        }

        /// <summary>
        /// Gets a value indicating whether ShowAddress
        /// </summary>
        public bool ShowAddress
        {
            get
            {
                return !String.IsNullOrEmpty(this.Address);
            }
        }

        /// <summary>
        /// Gets the Address
        /// </summary>
        public string Address
        {
            get
            {
                // The address is shown only for customer calls, so ShowAddress is false for every
                // other call.
                if (!_LastCallState.IsCustomerCall)
                    return "";

                return _LastCallState.DisplayAddress;
            }
        }

        /// <summary>
        /// Gets a value indicating whether ShowMicrophoneOn
        /// </summary>
        public bool ShowMicrophoneOn
        {
            get
            {
                return !_LastCallState.IsMicrophoneMuted;
            }
        }

        /// <summary>
        /// Gets a value indicating whether ShowMicrophoneMuted
        /// </summary>
        public bool ShowMicrophoneMuted
        {
            get
            {
                return _LastCallState.IsMicrophoneMuted;
            }
        }

        /// <summary>
        /// Gets the MicrophoneText
        /// </summary>
        public string MicrophoneText
        {
            get
            {
                return _LastCallState.IsMicrophoneMuted ? AppState.Language.Voip_Microphone_Muted : AppState.Language.Voip_Microphone_On;
            }
        }

        /// <summary>
        /// Gets the DisplayName
        /// </summary>
        public string DisplayName
        {
            get
            {
                return ShowDisplayName ? _LastCallState.DisplayName : "";
            }
        }

        /// <summary>
        /// Gets a value indicating whether ShowDisplayName
        /// </summary>
        public bool ShowDisplayName
        {
            get
            {
                // In alarm the caller's name is hidden, and whitespace-only names count as absent.
                return !_LastCallState.InAlarm && !string.IsNullOrWhiteSpace(_LastCallState.DisplayName);
            }
        }

        /// <summary>
        /// The MvxColToRGBString
        /// </summary>
        /// <param name="col">The col<see cref="System.Drawing.Color"/></param>
        /// <returns>The <see cref="string"/></returns>
        private string MvxColToRGBString(System.Drawing.Color col)
        {
            // Alpha is dropped. Example: a colour of R=0, G=128, B=255 gives "0080FF".
            return col.R.ToString("X2") + col.G.ToString("X2") + col.B.ToString("X2");
        }

        /// <summary>
        /// The GetColorMappingFromCurrentVolume
        /// </summary>
        /// <param name="volumePercentage">The volumePercentage<see cref="int"/></param>
        /// <returns>The <see cref="string"/></returns>
        public string GetColorMappingFromCurrentVolume(int volumePercentage)
        {
            var r = "";
            // Only an exact match lights a button, so a volume set elsewhere to e.g. 25 leaves all
            // four buttons grey.
            if (_LastCallState.CurrentVolumePercentage == volumePercentage)
            {
                r += MvxColToRGBString(BaseViewModel.Color_BrandBlue);
            }
            else
            {
                r += MvxColToRGBString(BaseViewModel.Color_LightGrey);
            }
            return r;
        }

        /// <summary>
        /// Gets the SpeakerOffColorMapping
        /// </summary>
        public string SpeakerOffColorMapping
        {
            get
            {
                return GetColorMappingFromCurrentVolume(VOLUME_OFF_LEVEL);
            }
        }

        /// <summary>
        /// Gets the SpeakerMinColorMapping
        /// </summary>
        public string SpeakerMinColorMapping
        {
            get
            {
                return GetColorMappingFromCurrentVolume(VOLUME_MIN_LEVEL);
            }
        }

        /// <summary>
        /// Gets the SpeakerMidColorMapping
        /// </summary>
        public string SpeakerMidColorMapping
        {
            get
            {
                return GetColorMappingFromCurrentVolume(VOLUME_MID_LEVEL);
            }
        }

        /// <summary>
        /// Gets the SpeakerMaxColorMapping
        /// </summary>
        public string SpeakerMaxColorMapping
        {
            get
            {
                return GetColorMappingFromCurrentVolume(VOLUME_MAX_LEVEL);
            }
        }

        /// <summary>
        /// Gets  the HangUp button label depening on the call state,
        /// The button changes form Hang Up to Cancel Query if the call is to be terminated
        /// as a mobile ordered job.
        /// </summary>
        public string HangupButtonText
        {
            get
            {
                // These labels are hard-coded English, unlike the other texts, which come from
                // AppState.Language. The condition mirrors the one in HangupButtonText's
                // counterpart, HangupCommand.
                return (_LastCallState.IsSilent || _LastCallState.InAlarm || !AppState.Vehicle.HasOutstandingQuery) ? "Hang Up" : "Cancel Query";
            }
        }

        /// <summary>
        /// Gets a value indicating whether EnableAudioControls
        /// </summary>
        public bool EnableAudioControls
        {
            get
            {
                return _LastCallState.State != VoipState.ci_Offline;
            }
        }

        /// <summary>
        /// Gets a value indicating whether ShowCallDuration
        /// </summary>
        public bool ShowCallDuration
        {
            get
            {
                // Needs a positive TimeInCall, so the first instant of a connected call shows no
                // duration.
                return !_LastCallState.IsSilent && _LastCallState.State == VoipState.ci_Connected && _LastCallState.TimeInCall.TotalSeconds > 0;
            }
        }

        /// <summary>
        /// Gets the CallDuration
        /// </summary>
        public string CallDuration
        {
            get
            {
                if (!ShowCallDuration)
                {
                    return "";
                }
                if (_LastCallState.HasMaxCallDuration)
                {
                    // With a maximum duration the countdown of remaining seconds is shown instead
                    // of the elapsed time.
                    return string.Format(FriendlyFormatter.SharedInstance, "({0:minutes_seconds_duration_short})", (long)_LastCallState.CallDurationLeftSeconds);
                }
                return string.Format(FriendlyFormatter.SharedInstance, "({0:minutes_seconds_duration_short})", _LastCallState.TimeInCall);
            }
        }


        /// <summary>
        /// Defines the _VoipClient
        /// </summary>
        private IVoipClient _VoipClient;

        /// <summary>
        /// Gets the HangupCommand
        /// </summary>
        public ICommand HangupCommand
        {
            get
            {
                return new MvxCommand(() => {
                    // Must match the condition in HangupButtonText: when the button reads "Cancel
                    // Query", pressing it asks for confirmation instead of hanging up.
                    if (!_LastCallState.IsSilent && !_LastCallState.InAlarm && AppState.Vehicle.HasOutstandingQuery)
                    {
                        // "No" does nothing. "Yes" sends a cancel reason that depends on whether
                        // the call is a customer call; with no VoIP client present it falls back
                        // to DriverResponse.
                        var temp = new MessageResponse[] { new MessageResponse(AppState.Language.No, BaseViewModel.Color_DefaultButton, () => { }),
                            new MessageResponse(AppState.Language.Yes, BaseViewModel.Color_Confirm, () =>
                            {
                                Logger.LogInformation(LogType.Voip.ToString(), "Driver Cancelled Query", null);
                                if (AppState.NativeSystem.TryGetVoipClient(out var voipClient))
                                {
                                    if (voipClient.CurrentState.IsCustomerCall)
                                    {
                                        AppState.CommsUdp.SendCancelQuery((short)OperatorQueryDecisionEvent.MobileOrderNotHandled);
                                    }
                                    else
                                    {
                                        AppState.CommsUdp.SendCancelQuery((short)OperatorQueryDecisionEvent.DriverResponse);
                                    }

                                    // The dialog is hidden only when a client exists; without one,
                                    // only the cancel message is sent.
                                    voipClient.HideVoipDialog(true, false, true);
                                } else
                                {
                                    AppState.CommsUdp.SendCancelQuery((short)OperatorQueryDecisionEvent.DriverResponse);
                                }
                            })};
                        
                        if (AppState.Vehicle.HasOutstandingCustomerCall)
                        {
                            AppState.Messages.DisplayImmediateNotification(AppState.Language.Would_you_like_to_stop_waiting_for_a_connection, "", temp);
                        } else
                        {
                            AppState.Messages.DisplayImmediateNotification(AppState.Language.Would_you_like_to_stop_waiting_for_the_operator, "", temp);
                        }
                        
                    }
                    else
                    {
                        if (AppState.NativeSystem.TryGetVoipClient(out var voipClient))
                        {
                            voipClient.Hangup("Driver Manual Request");
                            //Since the call was hung up, then the plot confirmation may be waiting.
                            AppState.Vehicle.CheckPlotConfirmation();
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Gets the VolumeOffCommand
        /// </summary>
        public ICommand VolumeOffCommand
        {
            get
            {
                return new MvxCommand(() => {
                    // _VoipClient is null if no client was available at ViewCreated, and then
                    // these buttons do nothing.
                    _VoipClient?.SetSpeakerVolume(VOLUME_OFF_LEVEL);
                });
            }
        }

        /// <summary>
        /// Gets the VolumeMinCommand
        /// </summary>
        public ICommand VolumeMinCommand
        {
            get
            {
                return new MvxCommand(() => {
                    _VoipClient?.SetSpeakerVolume(VOLUME_MIN_LEVEL);
                });
            }
        }

        /// <summary>
        /// Gets the VolumeMidCommand
        /// </summary>
        public ICommand VolumeMidCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    _VoipClient?.SetSpeakerVolume(VOLUME_MID_LEVEL);
                });
            }
        }

        /// <summary>
        /// Gets the VolumeMaxCommand
        /// </summary>
        public ICommand VolumeMaxCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    _VoipClient?.SetSpeakerVolume(VOLUME_MAX_LEVEL);
                });
            }
        }

        /// <summary>
        /// Gets the HideDialogCommand
        /// </summary>
        public ICommand HideDialogCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    _VoipClient?.HideVoipDialog(true);
                });
            }
        }

        /// <summary>
        /// Gets the MuteMicrophoneCommand
        /// </summary>
        public ICommand MuteMicrophoneCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    _VoipClient?.ToggleMicrophoneMute();
                });
            }
        }

        /// <summary>
        /// Defines the _LastCallState
        /// </summary>
        private CurrentCallState _LastCallState = new CurrentCallState();

        /// <summary>
        /// Initializes a new instance of the <see cref="CallViewModel"/> class.
        /// </summary>
        public CallViewModel() : base()
        {
        }

        /// <summary>
        /// The Prepare
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();
        }

        /// <summary>
        /// The ViewCreated
        /// </summary>
        public override void ViewCreated()
        {
            base.ViewCreated();

            // The client is captured once per view creation. A client that becomes available later
            // is not picked up until the view is created again.
            if (AppState.NativeSystem.TryGetVoipClient(out _VoipClient))
            {
                _VoipClient.VoipUpdate += VoipClient_VoipUpdate;
            }

            // Clears any name left over from an earlier view so it is not shown before the first
            // update arrives.
            _LastCallState.DisplayName = "";
        }

        /// <summary>
        /// The ViewDestroy
        /// </summary>
        /// <param name="viewFinishing">The viewFinishing<see cref="bool"/></param>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            if (_VoipClient != null)
            {
                // Unsubscribing here keeps the client from holding on to this view model after the
                // view is gone.
                _VoipClient.VoipUpdate -= VoipClient_VoipUpdate;
            }

            base.ViewDestroy(viewFinishing);
        }

        /// <summary>
        /// The VoipClient_VoipUpdate
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="newCallState">The newCallState<see cref="CurrentCallState"/></param>
        private void VoipClient_VoipUpdate(object sender, CurrentCallState newCallState)
        {
            // A reference comparison unless CurrentCallState defines its own equality; on a change
            // every bound property is refreshed at once.
            if (_LastCallState != newCallState)
            {
                _LastCallState = newCallState;
                this.RaiseAllPropertiesChanged();
            }
        }
    }
}
