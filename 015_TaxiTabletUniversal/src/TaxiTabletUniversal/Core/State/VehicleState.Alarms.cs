/*
 * Runs a driver's logon and logoff, closes shift records, decides whether logoff is allowed, and
 * handles alarm triggers and the alarm-test countdown. It also covers load-management flags, the
 * inhibit state and its timer, clearing device-registration data, and driver or local destination
 * requests. Logon and logoff both run through the same _LoginSemaphore.ExecuteAsync wrapper. Logon
 * sets IsLoggedOn, which makes a later logon skip the shift-opening block; logoff clears it. A
 * destination request stores a "Requested" value and sends it over UDP. A matching response moves
 * it to the confirmed value, and a delivery failure drops it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Core.Analytics.Extensions;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Brokers;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Providers;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Core.SettlementServices;
using TaxiTabletUniversal.Core.SettlementServices.Extensions;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Shared;

#nullable enable

namespace TaxiTabletUniversal.Core.State
{
    public sealed partial class VehicleState
    {
        #region Private Methods

        /// <summary>
        /// Runs inside the login semaphore. On a first completion it opens or resumes the shift
        /// record. It then restores per-driver settings, the auto-deplot timer, navigation, the
        /// roster and terminal details, and finally logs in to the card authorization service.
        /// Every exception in the body is caught and logged, so the returned task completes even
        /// when a step fails.
        /// </summary>
        private Task CompleteLogonAsync(bool isRecoveryLogon, DateTime logonResponseReceiveTime_UTC)
        {
            return _LoginSemaphore.ExecuteAsync(async () =>
            {
                try
                {
                    // Read from storage before the shift record below is built, because that
                    // record's Id is taken from DriverShiftId.
                    DriverShiftId = AppState.Storage.DriverShiftId;

                    // Volume, alarm-test flags and shift opening run only when not already logged
                    // on. A repeated completion while logged on goes straight to the settings
                    // restore.
                    if (!IsLoggedOn)
                    {
                        AppState.Devices.SetMinimumVolume(AppState.CityFleetSettings.MinimumInitialVolume_percentage);
                        // Clearing IsTested on every Flic2 alarm means each alarm button starts
                        // the new logon untested.
                        foreach (var alarm in AppState.Devices.IODevices.Values.OfType<Flic2Alarm>())
                        {
                            alarm.IsTested = false;
                        }

                        // A true value takes the else branch below, which keeps the existing shift
                        // record and only reopens devices. False creates a new shift record.
                        // Recovery logons always take the true path.
                        bool openNewShift = isRecoveryLogon;
                        if (!isRecoveryLogon)
                        {
                            // For IVT vehicles on a normal logon, the shift is resumed if any
                            // incomplete shift in the driver's history started less than 86,400
                            // seconds ago. For example, an open shift started 10 hours ago is
                            // resumed, while one started 30 hours ago leads to a new shift.
                            if (AppState.IsIvtVehicle )
                            {
                                //ensure IVT DoesN't Re-starts shifts, not the current shift.
                                openNewShift = AppState.Storage.RetrieveShiftHistory(DriverNumber)
                                    .Where(s => !s.IsComplete)
                                    .Where(s => DateTime.UtcNow.Subtract(s.ShiftStart).TotalSeconds < 1 * 24 * 60 * 60)
                                    .Any();
                            }
                        }
                        if (!openNewShift)
                        {
                            // Kept in local time here and converted to UTC for ShiftStart and for
                            // the close time of older shifts.
                            LoggedOnDateTime = DateTime.Now;

                            // Any open shifts are closed one second before the new start, so their
                            // end never equals the new shift's start. With the soft meter enabled,
                            // the && short-circuits: CloseAllOpenShifts is not called and
                            // previousShiftEnded is false. The result is passed to
                            // Devices.OpenShift.
                            var previousShiftEnded = !AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled && AppState.Storage.CloseAllOpenShifts(LoggedOnDateTime.ToUniversalTime().AddSeconds(-1)).Any();

                            // ShiftEndNumber stays null until a close path fills it with ??=.
                            // GpsOdometerStart_m pairs with GpsOdometerEnd_m, which is written
                            // when the shift is closed.
                            var shiftData = new ShiftDataExtended {
                                Id = DriverShiftId,
                                DriverNumber = DriverNumber,
                                VehicleID = VehicleID,
                                ShiftStart = LoggedOnDateTime.ToUniversalTime(),
                                ShiftStartNumber = PaymentCounterProvider.GetShiftStartNumber(),
                                ShiftEndNumber = null,
                                GpsOdometerStart_m = AppState.Location.OdometerMeters
                            };

                            // Both gantry crossing histories are emptied before the new shift is
                            // saved; logoff empties them again.
                            AppState.Storage.ClearEventGantryCrossingHistory();
                            AppState.Storage.ClearGeoFenceGantryCrossingHistory();
                            AppState.Storage.SaveShiftData(shiftData);
                            AppState.Devices.OpenShift(DriverNumber, previousShiftEnded);
                        }
                        else
                        {
                            // A resumed shift takes its logon time from when the logon response
                            // arrived, converted to local time. DateTime.MinValue marks "no time
                            // received" and falls back to now.
                            LoggedOnDateTime = logonResponseReceiveTime_UTC != DateTime.MinValue ? logonResponseReceiveTime_UTC.ToLocalTime() : DateTime.Now;
                            AppState.Devices.OpenShift(DriverNumber, false);
                        }
                    }

                    // Set after the shift branch so a later call skips it. The roster starts empty
                    // and may be replaced by ApplyRoster during an offline or recovery restore.
                    IsLoggedOn = true;
                    CurrentRoster = new Roster();

                    var driverSettings = AppState.Storage.GetDriverSettings(CityId, DriverNumber);

                    _SelectedUITheme = driverSettings.SelectedUITheme;
                    RaiseCurrentThemeChanged(_SelectedUITheme);

                    var availableAutoPlotTypes = AppState.ConfigModules.VehicleSettings.PlotSettings.GetAvailableAutoPlotTypes();
                    // The saved auto-plot type is kept only if it is still available. Otherwise
                    // the first available type is used, or the type's default value when the list
                    // is empty.
                    SelectedAutoPlotType = availableAutoPlotTypes.Contains(driverSettings.SelectedAutoPlotType) ? driverSettings.SelectedAutoPlotType : availableAutoPlotTypes.FirstOrDefault();

                    AutoDeplotState = AppState.Storage.AutoDeplotState;
                    // The deplot timer is only touched when it is not disabled and has a positive
                    // period.
                    if (AutoDeplotState.TimerState != AutoDeplotTimerState.Disabled && AutoDeplotState.TimerPeriodSecs > 0)
                    {
                        // Adjust leaving timer's position if the area has changed
                        if (AutoDeplotState.TimerState == AutoDeplotTimerState.Leaving && AppState.Location.Current.AreaRankNumber !=  AutoDeplotState.AreaRankNumber)
                        {
                            // A leaving timer whose stored area rank no longer matches the current
                            // location tries the blocked state instead of resuming.
                            AutoDeplot_TryGoToBlockedState();
                        }
                        else
                        {
                            // The period is in seconds, used as ticks. resumeElapsedTicks keeps
                            // the elapsed count, so the countdown continues from where it was
                            // instead of starting the full period again.
                            _AutoDeplotExpiryTimer.MaxTicks = AutoDeplotState.TimerPeriodSecs;
                            _AutoDeplotExpiryTimer.Restart(resumeElapsedTicks: true);
                        }
                    }

                    // The devices page is opened when serial devices are supported and a supported
                    // device is disconnected with a category missing, or when any Flic2 alarm is
                    // configured. Otherwise the home page opens. These navigation tasks are not
                    // awaited.
                    if (AppState.Devices.IsPlatformSerialDeviceCapable
                        && AppState.Devices.IsAnySupportedDeviceDisconnected
                        && AppState.Devices.IsAnyDeviceCategoryMissing)
                    {
                        AppState.PageNav.NavigateAsync<DevicesViewModel>();
                    }
                    else if (AppState.Devices.IODevices.Values.Any(x => x is Flic2Alarm))
                    {
                        AppState.PageNav.NavigateAsync<DevicesViewModel>();
                    }
                    else
                    {
                        AppState.PageNav.GoHomeAsync();
                    }

                    // Called after each logon-state change, and after load-management updates, in
                    // this class part.
                    AppState.CommsUdp.SetStatusTimerInterval();
                    AppState.Devices.SetMetersEnabled(true);

                    // Awaited, so the job state has the driver set before the stored job offer is
                    // acknowledged below.
                    await AppState.Jobs.SetDriverAsync(DriverNumber);

                    // The text-to-speech warning is skipped on recovery logons. The notification
                    // can also be suppressed by fleet settings; it is shown with a duration of -1.
                    if (!isRecoveryLogon && !AppState.Devices.IsLanguageSupported(AppState.CurrentCulture.Name))
                    {
                        Logger.LogWarning(EventName, $"Text-to-Speeach language {AppState.CurrentCulture.NativeName} is not supported");
                        if (!AppState.CityFleetSettings.DisableTextToSpeechAvailabilityWarning)
                        {
                            AppState.Messages.DisplayImmediateNotification(
                                AppState.Language.Warning,
                                string.Format(
                                    AppState.Language.Language_is_not_supported_Text_To_Speech_functionality_will_not_be_available,
                                    AppState.CurrentCulture.NativeName),
                                -1);
                        }
                    }

                    Logger.LogDataUsage();

                    // The last exit reason is logged at most once per instance. The flag stays
                    // false if TryLogLastExitReason returns false, so the next logon tries again.
                    if (!_IsLastApplicationExitReasonLogged)
                    {
                        _IsLastApplicationExitReasonLogged = Logger.TryLogLastExitReason(AppState.CityFleetSettings.LogAllApplicationExits);
                    }
                    
                    // A job offer still held in storage at logon is rejected with the app-shutdown
                    // acknowledge type.
                    var jobOffer = AppState.Storage.JobOffer;
                    if (jobOffer != null)
                    {
                        AppState.Jobs.AcknowledgeJobOffer(jobOffer.JobIndex, JobState.JobAcknowledgeType.Reject_ByAppShutdown);
                    }

                    // Started under the "Logon" key; logoff stops the same key.
                    _DriverAlertsManager.StartAlerts("Logon");
                    SetRoofLight();

                    // On offline or recovery logons, driver identity, vacant and plot times,
                    // roster and terminal details are restored from local storage.
                    if (IsOfflineLoggedOn || isRecoveryLogon)
                    {
                        var driverDetails = AppState.Storage.GetDriverDetails(CityId, DriverNumber);
                        DriverDisplayName = driverDetails.DriverDisplayName;
                        DriverFirstName = driverDetails.DriverFirstName;
                        DriverLastName = driverDetails.DriverLastName;
                        DriverTaxNumber = driverDetails.DriverTaxNumber;
                        DriverID = driverDetails.DriverID;

                        VacantTimeSet_Utc = AppState.Storage.DriverVacantTime;
                        PreviousVacantTimeSet_Utc = AppState.Storage.PreviousDriverVacantTime;
                        PlotTimeSet_Utc = AppState.Storage.DriverPlotTime;

                        Logger.LogInformation(EventName, $"Restored previous vacant time to {PreviousVacantTimeSet_Utc}, vacant time to {VacantTimeSet_Utc}, VacantTimeInMinutes: {VacantTimeMinutes}m");

                        var driverRosterBytes = AppState.Storage.DriverRoster;
                        // An empty roster byte array skips the apply step. The log reads
                        // _CurrentRoster after ApplyRoster, so it reports whatever that call left
                        // there. The payload is shown as hex with dashes replaced by spaces.
                        if (driverRosterBytes.Length > 0)
                        {
                            AppState.CommsUdp.ApplyRoster(driverRosterBytes);
                            
                            Logger.LogInformation(EventName, $"Restored roster {_CurrentRoster.RosterDistrictName}", new Dictionary<string, object>
                            {
                                { "Data", new Dictionary<string, object>
                                    {
                                        { "Roster", new Dictionary<string, object>
                                            {
                                                { "CityId", _CurrentRoster.CityId },
                                                { "IsValid", _CurrentRoster.IsValid },
                                                { "DistrictName", _CurrentRoster.RosterDistrictName },
                                                { "PrimaryAreas", _CurrentRoster.PrimaryAreas },
                                                { "SecondaryAreas", _CurrentRoster.SecondaryAreas },
                                                { "TertiaryAreas", _CurrentRoster.TertiaryAreas },
                                                { "AllAreas", _CurrentRoster.AllAreas }
                                            }
                                        },
                                        { "Payload", Logger.BytesToHex(driverRosterBytes).Replace("-"," ") }
                                    }
                                }
                            });
                        }

                        var terminalDetails = AppState.Storage.GetTerminalDetails(DriverNumber);
                        if (terminalDetails != null)
                        {
                            // SystemId, CityId and CarNumber are overwritten from storage only on
                            // an offline logon; the registration number is restored in both cases.
                            if (IsOfflineLoggedOn)
                            {
                                SystemId = terminalDetails.SystemId;
                                CityId = terminalDetails.CityId;
                                CarNumber = terminalDetails.CarNumber;
                            }
                            RegistrationNumber = terminalDetails.RegistrationNumber;
                        }
                    }

                    // Raised after the restore but before the payment login, so listeners see the
                    // logon before the payment result is known.
                    LogonStatusChanged?.Invoke(this, (this.IsLoggedOn, this.BaseLogonStatus, this.DriverNumber));

                    // errorText stays empty when authorised and is passed to SetPaymentErrorText
                    // in that form. Dispatch is notified only when the result is an error, not for
                    // a plain decline.
                    var authorizationResult = await AppState.CityFleetSettings.CardAuthorizationService.LoginAsync();
                    var errorText = "";
                    if (!authorizationResult.IsAuthorized)
                    {
                        errorText = "Payment Login Error: " + authorizationResult.DeclinedReason;
                        if (authorizationResult.IsError)
                        {
                            AppState.CommsUdp.SendPaymentTerminalErrorNotification(errorText);
                        }
                    }
                    AppState.Devices.SetPaymentErrorText(DeviceManager.PaymentServiceErrorMessageType.PaymentServiceLogonError, errorText);

                    var reportText = IsOfflineLoggedOn ? "Offline login and awaiting logon confirm from dispatch system" : "Complete";
                    AppState.AppAnalytics.ReportInfo(nameof(LogonHandling.LogOnConfirm), reportText);
                }
                catch (Exception ex)
                {
                    // Errors are swallowed after logging. If the failure comes after IsLoggedOn
                    // was set, the driver remains logged on.
                    Logger.LogException(EventName, "Error on complete logon", ex);
                }
            });
        }

        /// <summary>
        /// Runs inside the same login semaphore as logon. It resets shift state and tells dispatch
        /// when the logon had been approved. It then closes and reports the last shift record,
        /// clears driver data, returns to the initial page and offers post-shift forms on Android.
        /// </summary>
        private Task CompleteLogoffAsync(LogoffReason logoffReason)
        {
            return _LoginSemaphore.ExecuteAsync(async () =>
            {
                AppState.AppAnalytics.ReportInfo(nameof(LogonHandling.LogOff), logoffReason.ToString().ToTitleWords());

                // The shift id is emptied and the stored driver shift ended before any dispatch
                // messaging, so local state is reset even if that messaging fails.
                DriverShiftId = Guid.Empty;
                AppState.Storage.TryEndDriverShift();
                AppState.Storage.ClearEventGantryCrossingHistory();
                AppState.Storage.ClearGeoFenceGantryCrossingHistory();
                AppState.Storage.WideAreaDeplotRemainingTimeSeconds = 0;
                AppState.Storage.ClearJobBridgeAuthResponse();
                IsLoggedOn = false;
                IsAwaitingMeterShiftInfo = false;

                // Only an approved logon clears the stored logon response and notifies dispatch.
                // BaseLogonStatus is changed to LoggedOff only after this check.
                if (this.BaseLogonStatus == BaseLogonStatuses.LogonApproved)
                {
                    AppState.Storage.ClearActiveLogonResponse();

                    if (AppState.Jobs.IsOnJobOffer(out var jobOffer))
                    {
                        AppState.Jobs.AcknowledgeJobOffer(jobOffer.JobIndex, JobState.JobAcknowledgeType.Reject_ByAppShutdown);
                    }

                    if (UseWebAPILogin)
                    {
                        // Distances are converted from metres and truncated to whole kilometres,
                        // so 12,750 m is sent as 12.
                        LogoutRequestData logoutRequest = new LogoutRequestData()
                        {
                            DriverSettings = "",
                            ShiftData = new LogoutShiftData()
                            {
                                Jobs = AppState.Jobs.CurrentShiftCompletedJobs.Count,
                                KmsAvailablePlotted  = (int)(AppState.Location.ShiftAvailablePlottedMeters / 1000d),
                                KmsNotAvailable      = (int)(AppState.Location.ShiftNotAvailableMeters     / 1000d),
                                KmsOnWayToJob        = (int)(AppState.Location.ShiftOnWayToJobMeters       / 1000d),
                                KmsTravelEngaged     = (int)(AppState.Location.ShiftTravelEngagedMeters    / 1000d),
                                PenaltyTimeRemaining = this.PenaltyTimeRemaining_minutes,
                            },
                            LogoffReason = logoffReason.ToString(),
                        };

                        var logoutResult = await AppState.CommsWeb.LogoutAsync(logoutRequest);
                        // A failed web logout is only reported to analytics; the rest of the
                        // logoff still runs.
                        if (logoutResult != ErrorCode.Success)
                        {
                            AppState.AppAnalytics.ReportError(nameof(LogonHandling.LogOff), logoutResult.ToString().ToTitleWords());
                        }
                    }
                    else
                    {
                        //send logoff request w this reason
                        AppState.CommsUdp.SendLogoffRequest(logoffReason.ToString());
                    }
                }

                this.BaseLogonStatus = BaseLogonStatuses.LoggedOff;
                // Recorded before ClearDriverData below.
                _LastLoggedOffDriverNumber = DriverNumber;

                _DriverAlertsManager.StopAlerts("Logon");
                // The roof light override is turned off using the soft meter's current tariff
                // number.
                OverrideRoofLight(false, AppState.SoftMeter.TariffNumber);
                AppState.CommsUdp.SetStatusTimerInterval();
                LogonStatusChanged?.Invoke(this, (this.IsLoggedOn, this.BaseLogonStatus, this.DriverNumber));

                // The last history entry is closed only if it is incomplete. ShiftEndNumber is
                // filled only when still null, and the trip is pushed when shift data reporting is
                // enabled. This runs before ClearDriverData because it reads DriverNumber and
                // VehicleID.
                var lastShift = AppState.Storage.RetrieveShiftHistory(DriverNumber).LastOrDefault();
                if (lastShift != null && !lastShift.IsComplete)
                {
                    lastShift.DriverNumber = DriverNumber;
                    lastShift.VehicleID = VehicleID;
                    lastShift.ShiftEnd = DateTime.UtcNow;
                    lastShift.ShiftEndNumber ??= PaymentCounterProvider.GetShiftEndNumber();
                    lastShift.GpsOdometerEnd_m = AppState.Location.OdometerMeters;
                    AppState.Storage.SaveShiftData(lastShift);

                    if (AppState.SettlementWeb.IsDriverShiftDataReportingEnabled)
                    {
                        await AppState.SettlementWeb.PushTripDataAsync(lastShift.ToTrip());
                    }
                }

                ClearDriverData();

                // Both branches navigate to the initial view with the back stack cleared;
                // end-of-shift reconciliation is started first when the connected device supports
                // it.
                if (AppState.Devices.ConnectedDeviceSupportsEndOfShiftReconciliation)
                {
                    AppState.Devices.StartEndOfShiftReconciliation();
                    AppState.PageNav.NavigateAsync(InitialViewModelType, clearBackStack: true);
                }
                else
                {
                    AppState.PageNav.NavigateAsync(InitialViewModelType, clearBackStack: true);
                }

                // Post-shift forms are requested after the initial-page navigation, and only on
                // Android when any post-shift form exists.
                if (GlobalState.IsAndroid && FormsWizardViewModel.HasAnyFormsToShow(FormUsageType.PostShift))
                {
                    FormsWizardViewModel.FormUsage = FormUsageType.PostShift;
                    AppState.PageNav.NavigateAsync<FormsWizardViewModel, FormWizardParameter>(default);
                }
            });
        }

        /// <summary>
        /// Closes the given driver's last shift record if it is incomplete: it sets the end time,
        /// fills the end number only when null, and records the odometer. Unlike logoff, it leaves
        /// the driver and vehicle fields unchanged. It also relays a shift-end request to a
        /// DataMesh pinpad broker when one resolves from IoC. Errors are logged and swallowed.
        /// </summary>
        private async Task TryCloseCurrentShiftAsync(int driverNumber)
        {
            try
            {
                var lastShift = AppState.Storage.RetrieveShiftHistory(driverNumber).LastOrDefault();
                if (lastShift != null
                    && lastShift is {IsComplete: false})
                {
                    lastShift.ShiftEnd = DateTime.UtcNow;
                    lastShift.ShiftEndNumber ??= PaymentCounterProvider.GetShiftEndNumber();
                    lastShift.GpsOdometerEnd_m = AppState.Location.OdometerMeters;
                    AppState.Storage.SaveShiftData(lastShift);

                    if (AppState.TryResolveIoCProvider<DataMeshPinpadBroker>(out var dataMeshPinpadBroker))
                    {
                        dataMeshPinpadBroker.RelayShiftEndRequest();
                    }

                    if (AppState.SettlementWeb.IsDriverShiftDataReportingEnabled)
                    {
                        await AppState.SettlementWeb.PushTripDataAsync(lastShift.ToTrip());
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(EventName, "Error on close current shift", exception);
            }
        }

        /// <summary>
        /// Checks blockers in order: an onboard job, then offline jobs, then a real alarm. Live job
        /// state is used when logged on; otherwise the driver's stored jobs are read. The result is
        /// true only when reason is empty. For example, two offline jobs give "2 offline jobs
        /// awaiting base acknowledgement", and one gives "1 offline job …".
        /// </summary>
        private bool CheckIsLogOffPermitted(int driverNumber, out string reason)
        {
            var onBoardJob = IsLoggedOn ? AppState.Jobs.OnboardJobs.FirstOrDefault() : AppState.Storage.TryGetOnboardJobs(driverNumber).FirstOrDefault();
            if (onBoardJob != null)
            {
                reason = $"active job #{onBoardJob.JobNumber}";
                return false;
            }

            var offlineJobs = IsLoggedOn ? AppState.Jobs.OfflineJobs.Count() : AppState.Storage.TryGetOfflineJobs(driverNumber).Count();
            if (offlineJobs > 0)
            {
                var plural = offlineJobs > 1 ? "s" : string.Empty;
                reason = $"{offlineJobs} offline job{plural} awaiting base acknowledgement";
                return false;
            }
            reason = IsRealAlarmTriggered ? "alarm triggered" : string.Empty;
            return string.IsNullOrEmpty(reason);
        }
        #endregion

        #region Public  Methods
        public void ClearCustomerCallDetails()
        {
            // Resets to empty strings and zero values rather than null.
            _CustomerCallDetails = new CustomerCallDetails("", "", 0, 0uL, 0, "");
        }
        public bool TryGetCurrentPlot([NotNullWhen(true)] out PlotData plotData)
        {
            plotData = this.CurrentPlot;
            return plotData != null;
        }
        public bool TryGetForwardPlot([NotNullWhen(true)] out AreaData areaData)
        {
            areaData = _ForwardPlot;
            return areaData != null;
        }

        #region managing alarms

        /// <summary>
        /// In test-alarm mode a trigger only marks the test as triggered and sends nothing.
        /// Otherwise an alarm request goes to dispatch with the external-trigger flag.
        /// </summary>
        public void TriggerAlarm(bool isExternalTrigger)
        {
            if (this.IsInTestAlarmMode)
            {
                this.IsTestAlarmTriggered = true;
                return;
            }

            AppState.CommsUdp.SendAlarmRequest(false, isExternalTrigger);
        }

        public string AlarmTestSecondsRemainingText
        {
            // Text appears only while the count is above zero and below AlarmTestVisibleSeconds.
            // For example, with a threshold of 10, seven seconds left gives " (7)", while 0 or 10
            // gives an empty string.
            get => _AlarmTestSecondsLeft > 0 && _AlarmTestSecondsLeft < AlarmTestVisibleSeconds ? $" ({_AlarmTestSecondsLeft})" : "";
        }

        /// <summary>
        /// Interlocked.Exchange returns the previous count. A countdown task starts only when that
        /// count was zero or less. A call while a countdown runs just replaces the remaining
        /// seconds, which the running loop picks up on its next pass. Setting 5 when idle enters
        /// test mode and counts down over about five seconds.
        /// </summary>
        public void SetAlarmTestTimeRemaining(int seconds)
        {
            int oldValue = Interlocked.Exchange(ref _AlarmTestSecondsLeft, seconds);
            AlarmStatusChanged?.Invoke(this, AlarmStatus);

            if (oldValue <= 0)
            {
                Task.Run(
                    async () =>
                    {
                        try
                        {
                            // Test mode is derived from the count when the task starts, so
                            // starting with zero leaves test mode off and goes straight to the
                            // finally block.
                            this.IsInTestAlarmMode = _AlarmTestSecondsLeft > 0;

                            while (_AlarmTestSecondsLeft > 0)
                            {
                                _AlarmTestSecondsLeft--;
                                // Status events are raised only once the count falls below the
                                // visible threshold, matching when AlarmTestSecondsRemainingText
                                // shows a number.
                                if (_AlarmTestSecondsLeft < AlarmTestVisibleSeconds)
                                {
                                    AlarmStatusChanged?.Invoke(this, AlarmStatus);
                                }
                                await Task.Delay(1000);
                            }
                        }
                        finally
                        {
                            // Runs even if the loop throws, so the test flags are always cleared
                            // and a final status event is raised.
                            this.IsTestAlarmTriggered = false;
                            this.IsInTestAlarmMode = false;
                            AlarmStatusChanged?.Invoke(this, AlarmStatus);
                        }
                    }
                );
            }
        }
        #endregion

        #region handling load management rule updates
        //sent by dispatch 
        public void UpdateLoadManagementRules(LoadManagement loadManagement)
        {
            // The stored flags are replaced only when the message carries them. Otherwise the
            // previous flags stay and are applied again below.
            if (loadManagement.IncludeReportControlFlags)
            {
                LoadManagementControlFlags = new LoadManagement.LMVehicleReportFlags(loadManagement.VehicleReportFlags.ReportControlFlags);
            }

            // Deleting all persisted messages takes precedence; the non-job deletion runs only
            // when the delete-all flag is off.
            if (LoadManagementControlFlags.DeleteAllPersistedMessages)
            {
                AppState.CommsUdp.DeleteAllPersistedMessages();
            }
            else if (LoadManagementControlFlags.DeleteNonJobPersistedMessages)
            {
                AppState.CommsUdp.DeleteNonJobPersistedMessages();
            }

            AppState.CommsUdp.SetStatusTimerInterval();
        }
        #endregion

        #region managing inhibit

        /// <summary>
        /// A change of type is reported to analytics, with the time to the end time, or zero when
        /// none is given. The inhibit timer is always reset and the new type applied. Becoming
        /// inhibited clears plot and GPS work availability. VehicleStatusChanged is raised at the
        /// end in every case.
        /// </summary>
        public void SetInhibitState(InhibitTypes inhibitType, DateTime? inhibitEndTime_UTC = null)
        {
            if (InhibitState.InhibitType != inhibitType)
            {
                var remainingTime = TimeSpan.FromSeconds(inhibitEndTime_UTC.HasValue ? (inhibitEndTime_UTC.Value - DateTime.UtcNow).TotalSeconds : 0);
                AppState.AppAnalytics.ReportWarning(FlagName.Inhibit.ToString(), $"Changed of inhibit state from {InhibitState.InhibitType} to {inhibitType} with duration {remainingTime:hh\\:mm\\:ss}",
                                                    new Dictionary<string, object>
                                                    {
                                                        { "From", InhibitState.InhibitType },
                                                        { "To", inhibitType },
                                                        { "Duration", remainingTime }
                                                    });
            }

            _InhibitSeconds = 0d;
            _InhibitTimer.Stop();
            InhibitState.InhibitType = inhibitType;
            if (this.IsInhibited)
            {
                ResetWorkAvailability(WorkResetType.ClearPlotAndGps, "inhibit");
            }

            if (inhibitEndTime_UTC.HasValue)
            {
                _ExpectedInhibitEnd_UTC = inhibitEndTime_UTC.Value;

                // Seconds until the end, truncated and clamped to between 0 and int.MaxValue. An
                // end 90.6 s ahead gives 90 ticks; an end already past gives 0.
                int interval = (int)Math.Min(int.MaxValue, Math.Max(0, (_ExpectedInhibitEnd_UTC - DateTime.UtcNow).TotalSeconds));
                _InhibitTimer.MaxTicks = interval;
                _InhibitTimer.Start(false);
            }
            else
            {
                // DateTime.MinValue marks an inhibit with no expected end.
                _ExpectedInhibitEnd_UTC = DateTime.MinValue;
            }

            VehicleStatusChanged?.Invoke(this, this.VehicleStatus);
        }
        #endregion

        #region device registration

        public void ClearDeviceRegistrationData()
        {
            DeviceRegistrationDriverInfo = new LogonDriverData();
            DeviceRegistrationEmailSent = false;
            DeviceRegistrationSMSSent = false;
            DeviceRegistration_RegistrationNumber = "";
        }
        #endregion

        #region driver destination
        /// <summary>
        /// The record is kept as "requested" before sending. ProcessDriverDestinationResponse
        /// promotes it only if it is still set. Nothing is sent when no record is being edited.
        /// </summary>
        public void RequestDriverDestination()
        {
            if (DriverDestinationRecordEditing != null)
            {
                DriverDestinationRecordRequested = DriverDestinationRecordEditing;
                AppState.CommsUdp.SendDriverDestinationRequest(DriverDestinationRecordEditing);
            }
        }

        /// <summary>
        /// Only a positive distance is requested, since ProcessDriverDestinationResponse treats a
        /// requested distance of zero as no pending request.
        /// </summary>
        public void RequestLocalDestination()
        {
            if (LocalDestinationDistanceEditing_m > 0)
            {
                LocalDestinationDistanceRequested_m = LocalDestinationDistanceEditing_m;
                AppState.CommsUdp.SendLocalDestinationRequest(LocalDestinationDistanceEditing_m);
            }
        }

        public void RequestClearLocalOrDriverDestination()
        {
            AppState.CommsUdp.SendClearLocalOrDriverDestinationRequest();
        }

        public void ClearLocalAndDriverDestination()
        {
            DriverDestinationRecord = null;
            DriverDestinationRecordRequested = null;

            LocalDestinationDistanceConfirmed_m = 0;
            LocalDestinationDistanceRequested_m = 0;

            IsLocalOrDriverDestinationSet = false;
        }

        /// <summary>
        /// The branches are checked in order: driver destination set, local destination set,
        /// destination cleared, then text only. A "set" response is applied only when a matching
        /// request is pending; otherwise it changes nothing and its text is not shown.
        /// LocalOrDriverDestinationStateChanged is raised in every case.
        /// </summary>
        public void ProcessDriverDestinationResponse(SetDriverDestinationResponse setDriverDestinationResponse)
        {
            if (setDriverDestinationResponse.IsDestinationSet)
            {
                if (DriverDestinationRecordRequested != null)
                {
                    DriverDestinationRecord = DriverDestinationRecordRequested;
                    DriverDestinationRecordRequested = null;
                    IsLocalOrDriverDestinationSet = true;
                    if (!string.IsNullOrEmpty(setDriverDestinationResponse.Text))
                    {
                        AppState.Messages.DisplayImmediateNotification(AppState.Language.Driver_Destination, setDriverDestinationResponse.Text, -1);
                    }
                }
            }
            else if (setDriverDestinationResponse.IsLocalDestinationSet)
            {
                if (LocalDestinationDistanceRequested_m > 0)
                {
                    LocalDestinationDistanceConfirmed_m    = LocalDestinationDistanceRequested_m;
                    LocalDestinationDistanceRequested_m    = 0;
                    IsLocalOrDriverDestinationSet          = true;

                    if (!string.IsNullOrEmpty(setDriverDestinationResponse.Text))
                    {
                        AppState.Messages.DisplayImmediateNotification(AppState.Language.Local_Destination, setDriverDestinationResponse.Text, -1);
                    }
                }
            }
            else if (setDriverDestinationResponse.IsDestinationCleared)
            {
                // Dispatch text takes priority. Otherwise a default "cleared" message names the
                // local or driver destination, based on the state before
                // ClearLocalAndDriverDestination runs.
                if (!string.IsNullOrEmpty(setDriverDestinationResponse.Text))
                {
                    AppState.Messages.DisplayImmediateNotification(AppState.Language.Driver_Destination, setDriverDestinationResponse.Text, -1);
                }
                else if (IsLocalDestinationSet)
                {
                    AppState.Messages.DisplayImmediateNotification(AppState.Language.Local_Destination, string.Format(AppState.Language.Your_x_is_now_cleared, AppState.Language.Local_Destination), -1);
                }
                else if (IsDriverDestinationSet)
                {
                    AppState.Messages.DisplayImmediateNotification(AppState.Language.Driver_Destination, string.Format(AppState.Language.Your_x_is_now_cleared, AppState.Language.Driver_Destination), -1);
                }
                ClearLocalAndDriverDestination();
            }
            else if (!string.IsNullOrEmpty(setDriverDestinationResponse.Text))
            {
                AppState.Messages.DisplayImmediateNotification(AppState.Language.Driver_Destination, setDriverDestinationResponse.Text, -1);
            }
            LocalOrDriverDestinationStateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only pending requests are dropped; a destination already confirmed stays in place.
        /// </summary>
        public void ProcessDriverDestinationRequestDeliveryFailure()
        {
            DriverDestinationRecordRequested = null;

            LocalDestinationDistanceRequested_m    = 0;

            LocalOrDriverDestinationStateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Falls back to the vehicle's IgnoreCloserTestRingSize_m when the area has no setting or
        /// its minimum is zero or negative. For example, an area minimum of 0 returns the vehicle
        /// ring size.
        /// </summary>
        public int GetDriverDestinationMinimumDistance_m(int areaNumber)
        {
            bool inArea = AppState.ConfigModules.AreaSettings.TryGetAreaSetting(areaNumber, out var areaSetting);

            if (!inArea || areaSetting.DriverDestinationMinimumDistance_m <= 0)
            {
                return AppState.ConfigModules.VehicleSettings.DriverDestinationSettings.IgnoreCloserTestRingSize_m;
            }
            return areaSetting.DriverDestinationMinimumDistance_m;
        }

        /// <summary>
        /// Returns true when no driver destination is set, or when the job ends within the ignore
        /// ring of it. A job outside the destination's bounding rectangle is rejected before
        /// ContainsPoint runs. Otherwise the job must lie inside the shape and nearer the
        /// destination than the vehicle is now. With a 500 m ring, a job 300 m away passes. A job 2
        /// km away inside the shape passes if the vehicle is 5 km from the destination, and fails
        /// if the vehicle is 1.5 km away.
        /// </summary>
        public bool DriverDestination_IsInsideAndCloser(MIF jobDestination)
        {
             if (DriverDestinationRecord == null)
             {
                return true;
             }
             double distance_m = jobDestination.GetDistanceMeters(DriverDestinationRecord.DestinationMIF);

             if (distance_m <= AppState.ConfigModules.VehicleSettings.DriverDestinationSettings.IgnoreCloserTestRingSize_m)
             {
                return true;
             }

             if (!DriverDestinationRecord.BoundingRectangleContainsPoint(jobDestination))
             {
                return false;
             }

             double driverDistance_m = AppState.Location.GetDistanceMeters(DriverDestinationRecord.DestinationMIF);

             return DriverDestinationRecord.ContainsPoint(jobDestination)
                 && distance_m < driverDistance_m;
        }
        #endregion

        #endregion
    }
}
