/*
 * Runs the vehicle's plot-confirmation and automatic-deplot timers, along with a few small state
 * helpers. Ticks of the ask-to-replot timer prompt the driver to confirm a plot or on-duty status.
 * When that timer runs out, the driver is deplotted or taken off duty and work availability is
 * reset. The auto-deplot expiry timer steps through Plotted, Leaving, Blocked and Disabled, taking
 * each period from the area settings and saving the state to storage after each expiry.
 * IsPlotProhibitedForArea reads the same state to refuse plotting. The file also keeps per-fleet
 * prospect intervals, a pending PIN job request with an optional timeout, and a record that
 * compares fleet and car identity.
 */
using System;
using System.Collections.Concurrent;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.EventNotification;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.State;

public sealed partial class VehicleState
{
    /// <summary>
    /// One shared instance, created when the type is first initialised.
    /// </summary>
    public static VehicleState Instance { get; } = new();

    /// <summary>
    /// Called on each tick with the minutes left, and does nothing unless GPS work is available.
    /// Each prompt times out after (remainingMinutes + 1) * 60 seconds; for example, 4 minutes left
    /// gives a 300-second prompt.
    /// </summary>
    private void AskDriverToReplotTimer_Tick(int remainingMinutes)
    {
        if (IsGpsWorkAvailable)
        {
            if (IsStandardPlotted || IsPriorityPlotted)
            {
                // Confirming stops both timers and plots the current area again. If
                // TryGetCurrentPlot finds no plot, nothing is re-plotted and both timers stay
                // stopped.
                var confirmPlotResponses = new[]
                {
                    new MessageResponse(AppState.Language.Confirm_Plot, BaseViewModel.Color_Confirm,
                        () =>
                        {
                            // Cancel the replot timer, and immediately do it again to "Confirm" it
                            _AskDriverToReplotTimer.Stop();
                            _DriverConfirmPlotTimer.Stop();
                            if (TryGetCurrentPlot(out var currentPlot))
                            {
                                TryPlot(currentPlot.AreaRankNumber, false);
                            }
                        }),
                    new MessageResponse(AppState.Language.Cancel, BaseViewModel.Color_DefaultButton, () => { })
                };

                // Only one Confirm Plot prompt is shown at a time; later ticks while it is still
                // showing just replay the message sound.
                if (!AppState.Messages.HasActiveMessageTitle(AppState.Language.Confirm_Plot))
                {
                    AppState.Messages.DisplayImmediateNotification(AppState.Language.Confirm_Plot,
                        AppState.Language.Please_confirm_your_plot_n_Time_before_deplot, confirmPlotResponses,
                        (remainingMinutes + 1) * 60, null);
                }
                else
                {
                    // Ensure user is aware of confirmation again
                    AppState.Devices.PlayMessageSound();
                }
            }
            else if (CitySettings.Instance.ApplyPlotConfirmationTimerToGPSAvailableVehicles)
            {
                // This branch covers a vehicle that is not plotted, and only runs when the city
                // setting applies the confirmation timer to GPS-available vehicles. Confirming
                // stops the ask timer and restarts the confirm timer instead of plotting.
                var confirmOnDutyResponses = new[]
                {
                    new MessageResponse(AppState.Language.Confirm_On_Duty, BaseViewModel.Color_Confirm, 
                        () =>
                        {
                            // Cancel the replot timer, and immediately do it again to "Confirm" it
                            _AskDriverToReplotTimer.Stop();
                            _DriverConfirmPlotTimer.Start(false, false);
                        }),
                    new MessageResponse(AppState.Language.Cancel, BaseViewModel.Color_DefaultButton, () => { })
                };

                if (!AppState.Messages.HasActiveMessageTitle(AppState.Language.Confirm_On_Duty))
                {
                    AppState.Messages.DisplayImmediateNotification(AppState.Language.Confirm_On_Duty,
                        AppState.Language.Please_confirm_you_are_On_Duty_n_Time_before_going_Off_Duty, confirmOnDutyResponses,
                        (remainingMinutes + 1) * 60, null);
                    // Returning here stops the message sound from playing straight after a new
                    // prompt has been shown.
                    return;
                }

                // Ensure user is aware of confirmation again
                AppState.Devices.PlayMessageSound();
            }
        }
    }

    /// <summary>
    /// On expiry, a plotted vehicle gets a notice and a deplot request carrying the
    /// PlotConfirmationTimerExpired reason. ResetWorkAvailability with ClearPlotAndGps runs
    /// whenever GPS work is available, even if neither branch above matched.
    /// </summary>
    private void AskDriverToReplotTimer_TimeUp()
    {
        if (IsGpsWorkAvailable)
        {
            if (IsStandardPlotted || IsPriorityPlotted)
            {
                AppState.Messages.DisplayImmediateNotification(AppState.Language.Plot_Confirmation_Timer_Expired,
                    AppState.Language.You_have_been_deplotted, -1);
                AppState.CommsUdp.SendDeplotRequest(DeplotType.PlotConfirmationTimerExpired);
            }
            else if (CitySettings.Instance.ApplyPlotConfirmationTimerToGPSAvailableVehicles)
            {
                AppState.Messages.DisplayImmediateNotification(AppState.Language.On_Duty_Confirmation_Timer_Expired,
                    AppState.Language.You_are_now_Off_Duty, -1);
            }

            ResetWorkAvailability(WorkResetType.ClearPlotAndGps, "Plot Confirmation Timer Expired");
        }
    }

    /// <summary>
    /// Disabled zeroes the period and stops the timer without restarting it. Any other state makes
    /// the period the timer's MaxTicks and restarts it. This method does not persist anything, so
    /// callers must call AutoDeplot_PersistState afterwards.
    /// </summary>
    private void AutoDeplot_SetState(AutoDeplotTimerState timerState, int timerPeriodSecs = 0)
    {
        if (timerState == AutoDeplotTimerState.Disabled)
        {
            AutoDeplotState.TimerState = AutoDeplotTimerState.Disabled;
            AutoDeplotState.TimerPeriodSecs = 0;
            _AutoDeplotExpiryTimer.Stop();
            return;
        }

        AutoDeplotState.TimerState = timerState;
        AutoDeplotState.TimerPeriodSecs = timerPeriodSecs;
        _AutoDeplotExpiryTimer.MaxTicks = timerPeriodSecs;
        _AutoDeplotExpiryTimer.Restart(true);
    }

    // NOTE: This function lives with the other automatic plot state/timer code
    private void AutoDeplot_TryGoToLeavingState()
    {
        // Moves to Leaving only when the area's setting is found and its leave-alert value is
        // positive; otherwise the cycle ends in Disabled.
        if (AppState.ConfigModules.AreaSettings.TryGetAreaSetting(AutoDeplotState.AreaRankNumber, out var areaSetting) &&
            areaSetting.LeaveAreaAlertAfterAutoDeplotTime15Seconds > 0)
        {
            AutoDeplot_SetState(AutoDeplotTimerState.Leaving, areaSetting.LeaveAreaAlertAfterAutoDeplotTime15Seconds);
            return;
        }

        AutoDeplot_SetState(AutoDeplotTimerState.Disabled);
    }

    // NOTE: This function lives with the other automatic plot state/timer code
    private void AutoDeplot_TryGoToBlockedState()
    {
        // Moves to Blocked only when the area's setting is found and its block value is positive;
        // otherwise the cycle ends in Disabled.
        if (AppState.ConfigModules.AreaSettings.TryGetAreaSetting(AutoDeplotState.AreaRankNumber, out var areaSetting) &&
            areaSetting.BlockPlotAfterLeaveTime15Seconds > 0)
        {
            AutoDeplot_SetState(AutoDeplotTimerState.Blocked, areaSetting.BlockPlotAfterLeaveTime15Seconds);
            return;
        }

        AutoDeplot_SetState(AutoDeplotTimerState.Disabled);
    }

    // NOTE: This function lives with the other automatic plot state/timer code
    private void AutoDeplot_PersistState()
    {
        // Stores the current state. The expiry handler calls this after every transition so that
        // the stored copy matches the running timer.
        AppState.Storage.AutoDeplotState = AutoDeplotState;
    }

    // NOTE: This function lives with the other automatic plot state/timer code
    private void AutoDeplotExpiryTimer_Tick(int remainingSeconds)
    {
        // IsPlotProhibitedForArea reads this cached value to show the seconds left on a block.
        AutoDeplotTimerRemainingSeconds = remainingSeconds;
    }

    // NOTE: This function lives with the other automatic plot state/timer code
    private void AutoDeplotExpiryTimer_TimeUp()
    {
        // Each expiry moves the state machine forward. States not listed, such as Disabled, do
        // nothing.
        switch (AutoDeplotState.TimerState)
        {
            case AutoDeplotTimerState.Plotted:
                // We had an automatic plot and the plot timer has expired, send a deplot and play the audio indicator
                if (TryGetCurrentPlot(out var plotData) && plotData.AreaRankNumber == AutoDeplotState.AreaRankNumber)
                {
                    // The deplot is sent only if the vehicle is still plotted in the auto-plot
                    // area. Either way, the code below still moves the state on.
                    AppState.CommsUdp.SendDeplotRequest(DeplotType.AutoDeplotTimerExpired);

                    ResetWorkAvailability(WorkResetType.ClearPlotOnly, "Auto Deplot Timer expired");
                    if (AppState.ConfigModules.TryGetAreaVector(AutoDeplotState.AreaRankNumber, out var areaVector))
                    {
                        AppState.Messages.EnqueueGenericMessage(string.Format(AppState.Language.x_plot_time_expired_nYou_have_been_deplotted, areaVector.NameAndNumber));
                        AppState.Devices.SpeakText(AppState.Language.You_have_been_deplotted);
                    }
                }

                // Now check if we're already out of the area...or will be soon
                if (AppState.Location.Current.AreaRankNumber == AutoDeplotState.AreaRankNumber)
                {
                    // Still inside the area, so start the Leaving period, which nags the driver to
                    // leave.
                    AutoDeplot_TryGoToLeavingState();
                }
                else
                {
                    // Already outside the area, so go straight to Blocked.
                    AutoDeplot_TryGoToBlockedState();
                }

                AutoDeplot_PersistState();
                break;

            case AutoDeplotTimerState.Leaving:
                // While the driver stays in the area, each Leaving expiry alerts again and
                // restarts Leaving. The alert therefore repeats every period until the driver
                // leaves, and then Blocked begins.
                if (AppState.Location.Current.AreaRankNumber == AutoDeplotState.AreaRankNumber)
                {
                    // Still in area, alert driver
                    if (AppState.ConfigModules.TryGetAreaVector(AutoDeplotState.AreaRankNumber, out var areaVector))
                    {
                        var msg = string.Format(AppState.Language.Please_leave_x, areaVector.NameAndNumber);
                        // Skips adding a duplicate when the same text is already on screen. The
                        // spoken alert uses the area's Name rather than NameAndNumber.
                        if (AppState.Messages.VisibleMessage?.MessageText != msg)
                        {
                            AppState.Messages.EnqueueGenericMessage(msg);
                        }

                        AppState.Devices.SpeakText(string.Format(AppState.Language.Please_leave_x, areaVector.Name));
                    }

                    AutoDeplot_TryGoToLeavingState();
                }
                else
                {
                    AutoDeplot_TryGoToBlockedState();
                }

                AutoDeplot_PersistState();
                break;

            case AutoDeplotTimerState.Blocked:
                // When the block expires, the cycle ends and plotting in the area is allowed
                // again.
                AutoDeplot_SetState(AutoDeplotTimerState.Disabled);
                AutoDeplot_PersistState();
                break;
        }
    }

    // NOTE: This function lives with the other automatic plot state/timer code
    public bool IsPlotProhibitedForArea(short areaNumber, out string plotProhibitionReason)
    {
        // Check if we are still prohibited from plotting in this area
        var isSuppressed = false;
        plotProhibitionReason = string.Empty;

        // Plotting is refused only if the timer is running, the area matches the auto-deplot area
        // and its area vector is found. Only Leaving and Blocked refuse; Plotted does not. When
        // the method returns false, the reason is an empty string.
        if (_AutoDeplotExpiryTimer.IsRunning
            && areaNumber == AutoDeplotState.AreaRankNumber
            && AppState.ConfigModules.TryGetAreaVector(areaNumber, out var areaVector))
        {
            switch (AutoDeplotState.TimerState)
            {
                case AutoDeplotTimerState.Leaving:
                    plotProhibitionReason = string.Format(AppState.Language.Cannot_plot_x_currently_n_Please_leave_x, areaVector.NameAndNumber, areaVector.Name);
                    isSuppressed = true;
                    break;
                case AutoDeplotTimerState.Blocked:
                    plotProhibitionReason = string.Format(AppState.Language.Cannot_plot_x_for_another_n_seconds, areaVector.NameAndNumber, AutoDeplotTimerRemainingSeconds);
                    isSuppressed = true;
                    break;
            }
        }

        return isSuppressed;
    }

    public int GetProspectInterval(int fleetSequenceNumber)
    {
        // An index outside the array returns 0 instead of throwing.
        return fleetSequenceNumber < 0 || fleetSequenceNumber >= _ProspectIntervals.Length ? 0 : _ProspectIntervals[fleetSequenceNumber];
    }

    public void SetProspectInterval(int fleetSequenceNumber, int prospectInterval)
    {
        // An index outside the array is ignored, but ProspectIntervalsChanged is still raised with
        // the whole array.
        if (fleetSequenceNumber >= 0 && fleetSequenceNumber < _ProspectIntervals.Length)
        {
            _ProspectIntervals[fleetSequenceNumber] = prospectInterval;
        }
		ProspectIntervalsChanged?.Invoke(this, _ProspectIntervals);
	}

	//
	// PlotConfirmation methods
	//
	public void CancelPlotConfirmation()
    {
        // Stops both confirmation timers. If a Confirm Plot or Confirm On Duty prompt is active,
        // it calls AcknowledgeMessage to dismiss it.
        _DriverConfirmPlotTimer.Stop();
        _AskDriverToReplotTimer.Stop();
        if (AppState.Messages.HasActiveMessageTitle(AppState.Language.Confirm_Plot) ||
            AppState.Messages.HasActiveMessageTitle(AppState.Language.Confirm_On_Duty))
        {
            AppState.Messages.AcknowledgeMessage();
        }
    }

    public void CheckPlotConfirmation()
    {
        // Acts only when the vehicle's plot settings require the driver to confirm plots.
        if (AppState.ConfigModules.VehicleSettings.PlotSettings.DriverMustConfirmPlot)
        {
            // Applies to a vehicle that is plotted, or that has GPS work available when the city
            // setting covers such vehicles. In either case the ask timer is stopped and the
            // confirm timer is started again.
            if (IsStandardPlotted || IsPriorityPlotted
                || (IsGpsWorkAvailable && CitySettings.Instance.ApplyPlotConfirmationTimerToGPSAvailableVehicles))
            {
                // Driver has created an available work status or is plotted, check if confirm timer has expired
                _AskDriverToReplotTimer.Stop();
                _DriverConfirmPlotTimer.Start(false, false);
            }
        }
    }

    private void ResetWideOfPlottedAreaTimer()
    {
        // The stored remaining time is cleared as well, so the wide-area countdown does not come
        // back from storage.
        _WideOfPlottedAreaTimer.Stop();
        IsWideOfStandardPlot = false;
        AppState.Storage.WideAreaDeplotRemainingTimeSeconds = 0;
    }

    public void SetPendingRequestPinJob(string requestJobPin, int timeoutInSeconds, string waitingPinJobMessage, string timeoutTitle, string timeoutMessage)
    {
        // The timer is stopped first, so a new request replaces any earlier countdown. With a
        // timeout of zero or less no timer runs, the timeout texts are not stored, and the waiting
        // flag stays set until ClearPendingRequestPinJob is called.
        RequestedJobPin = requestJobPin;
        IsWaitingPinRequestedJob = true;
        _RequestPinJobTimer.Stop();
        if (timeoutInSeconds > 0)
        {
            _TimeoutInSeconds = timeoutInSeconds;
            _TimeoutTitle = timeoutTitle;
            _TimeoutMessage = timeoutMessage;
            _WaitingPinJobMessage = waitingPinJobMessage;
            _RequestPinJobTimer.MaxTicks = timeoutInSeconds;
            _RequestPinJobTimer.Start(false, false);
        }
    }

    public void ClearPendingRequestPinJob()
    {
        // Resets every pending-request field and raises RequestedPinJobChanged;
        // SetPendingRequestPinJob does not raise this event.
        RequestedJobPin = string.Empty;
        IsWaitingPinRequestedJob = false;
        _TimeoutInSeconds = 0;
        _RequestPinJobTimer.Stop();
        RequestedPinJobChanged?.Invoke(this, EventArgs.Empty);
    }

    internal static void InstallDownloadedAppVersion()
    {
        // Sends a SoftwareUpdate Started notification with the stored downloaded version, then
        // asks the native system to install that same version.
        AppState.CommsUdp.SendEventNotificationWithMessage(EventType.SoftwareUpdate, ActionType.Started, AppState.Storage.DownloadedAppVersion);
        AppState.NativeSystem.TryExecuteApkInstall(AppState.Storage.DownloadedAppVersion);
    }

    /// <summary>
    /// Identifies the settings in use. IsValidFleet needs a non-blank URI and a positive city and
    /// fleet number, but does not check the car number. IsDifferentCar is also true whenever the
    /// fleet differs; for example, the same fleet with car "12" against car "13" gives
    /// IsDifferentCar true and IsDifferentFleet false.
    /// </summary>
    private record SettingsIdentifier(string DispatchServerUri, int CityId, int PrimaryFleetSequenceNumber, string CarNumber)
    {
        public bool IsValidFleet => !string.IsNullOrWhiteSpace(DispatchServerUri) && CityId > 0 && PrimaryFleetSequenceNumber > 0;

        public bool IsDifferentFleet(SettingsIdentifier other)
        {
            return DispatchServerUri != other.DispatchServerUri || CityId != other.CityId || PrimaryFleetSequenceNumber != other.PrimaryFleetSequenceNumber;
        }

        public bool IsDifferentCar(SettingsIdentifier other)
        {
            return IsDifferentFleet(other) || CarNumber != other.CarNumber;
        }
    }

	/// <summary>
	/// A mutable struct with public fields. The constructor takes name, number, jobIndex,
	/// jobNumber, jobLegIndex and address, which is not the field order, so callers must follow the
	/// constructor's order.
	/// </summary>
	public struct CustomerCallDetails
	{
		public string CustomerName;
		public string Address;
		public string NumberToCall;
		public byte JobLegIndex;  // 0 indexed (leg 0 = first leg)
		public ushort JobIndex;      // 0 indexed (job 0 = first job)
		public ulong JobNumber;

		public CustomerCallDetails(string name, string number, ushort jobIndex, ulong jobNumber, byte jobLegIndex, string address)
		{
			CustomerName = name;
			NumberToCall = number;
			JobIndex = jobIndex;
			JobLegIndex = jobLegIndex;
			JobNumber = jobNumber;
			Address = address;
		}
	}
}
