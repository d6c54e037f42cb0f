/*
 * Holds the live driver and vehicle state that views read, and pushes changes out through events
 * and calls into the shared AppState services. Most of the boolean flags are bits in the
 * VehicleStatus flag set. Their setters change a bit only when the value differs, then raise
 * VehicleStatusChanged or AlarmStatusChanged. Derived properties combine these flags with
 * location, configuration and job state to decide plot privilege, whether dispatch work is
 * permitted and whether the meter can start. Some setters also act directly: they drive the roof
 * light and other devices, place or end VoIP alarm calls, navigate to the hold page and send
 * ignition status reports.
 */
using CommunityToolkit.Mvvm.Input;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using Serilog;
using System;
using System.Linq;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;
using CallJobDetails = TaxiTabletUniversal.Plugins.CallJobDetails;

namespace TaxiTabletUniversal.Core.State;

/// <summary>
///     This models the state of the device in a moment in time, this is treated as the single source of truth for
///     any view.
/// </summary>
public sealed partial class VehicleState
{
    /// <summary>
    /// Raised with the whole flag set by the login, hardware-prohibited, test-mode and alarm
    /// setters below. The ignition, hold, wide-of-plot and destination setters do not raise it.
    /// </summary>
    public event EventHandler<VehicleStatusFlag>? VehicleStatusChanged;

    public event EventHandler<(bool hasGpsBypass, BaseLogonStatuses baseLogonStatuses, int secondsRemaining)>?
        LogonStatusChanged;

    public event EventHandler<AlarmStatuses>? AlarmStatusChanged;
    public event EventHandler? AppUpdateDownloaded;
    public event EventHandler? RequestedPinJobChanged; // Pin Job Trigger & Count Info
    public event EventHandler<short>? SelectedAreaChanged;
    public event EventHandler<int>? DriverPointsChanged;
    public event EventHandler<int>? WorkingMinutesLeftChanged;
    public event EventHandler? OnRosterChanged;
    public event EventHandler<bool>? OutstandingQueryChanged;
    public event EventHandler? OnDriverFixedPriceChanged;
    public event EventHandler<int[]>? ProspectIntervalsChanged;
    public event EventHandler<int>? HoldTimerChanged;
    public event EventHandler<UITheme>? CurrentThemeChanged;
    public event EventHandler<IODevice>? ShowDeviceInformationSelected;
    public event EventHandler? ShiftHistoryChanged;
    public event EventHandler<(bool loginSuccess, string message)>? LoginResponseReceived;
    public event EventHandler? AutoRoofLightStateChanged;
    public event EventHandler? IsAwaitingMeterShiftInfoChanged;
    public event EventHandler<TouchScreenSwipeDirection>? TouchScreenSwipeEvent;

    /// <summary>
    /// Lets code outside the class raise the swipe event, since C# only lets the declaring type
    /// invoke an event directly.
    /// </summary>
    public void InvokeTouchScreenSwipeEvent(TouchScreenSwipeDirection direction)
    {
        TouchScreenSwipeEvent?.Invoke(this, direction);
    }

    public bool IsTermsAndConditionsAccepted { get; set; }
    public bool IsDisclaimerAccepted { get; set; }

    /// <summary>
    /// Returns zero while LoggedOnDateTime is still DateTime.MinValue. Otherwise it converts the
    /// logon time to UTC before subtracting it from UtcNow. For example, a logon two hours ago
    /// yields 02:00:00.
    /// </summary>
    public TimeSpan LoggedOnTimeSpan =>
        LoggedOnDateTime > DateTime.MinValue ? DateTime.UtcNow - LoggedOnDateTime.ToUniversalTime() : TimeSpan.Zero;

    public BaseLogonStatuses BaseLogonStatus { get; set; }

    /// <summary>
    /// A positive reading is written into the stored shift history, and zero or negative only
    /// updates the field. While logged on, it patches the current driver's last shift if still
    /// open. After logoff, it patches the last logged-off driver's last shift if already complete.
    /// </summary>
    public int OdometerReadingEndOfShift
    {
        get => _OdometerReadingEndOfShift;
        set
        {
            _OdometerReadingEndOfShift = value;
            if (value > 0)
            {
                if (IsLoggedOn)
                {
                    var shiftHistory = AppState.Storage.RetrieveShiftHistory(DriverNumber);
                    //update the odo reading for current shift
                    var lastShift = shiftHistory.LastOrDefault();
                    // Saves only when the stored reading actually differs, so setting the same
                    // odometer value repeatedly causes no storage writes.
                    if (lastShift is not null && !lastShift.IsComplete && lastShift.OdometerReadingEnd_km != value)
                    {
                        lastShift.OdometerReadingEnd_km = value;
                        AppState.Storage.SaveShiftData(lastShift);
                    }
                }
                else if (_LastLoggedOffDriverNumber > 0)
                {
                    var shiftHistory = AppState.Storage.RetrieveShiftHistory(_LastLoggedOffDriverNumber);
                    //update the odo reading for the last shift of last driver
                    var lastShift = shiftHistory.LastOrDefault();
                    if (lastShift is not null && lastShift.IsComplete && lastShift.OdometerReadingEnd_km != value)
                    {
                        lastShift.OdometerReadingEnd_km = value;
                        AppState.Storage.SaveShiftData(lastShift);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The first matching gate wins, in this order: permissions, disclaimer, terms and conditions,
    /// then login. With both the disclaimer and the terms in use, the disclaimer page is returned.
    /// The accepted flags above are not consulted here.
    /// </summary>
    public Type InitialViewModelType
    {
        get
        {
            if (AppState.Permissions.IsUserActionRequiredToProceed)
            {
                return typeof(PermissionsViewModel);
            }

            if (AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDisclaimerInUse)
            {
                return typeof(DisclaimerViewModel);
            }

            if (AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDriverTermsAndConditionsInUse)
            {
                return typeof(TermsAndConditionsViewModel);
            }

            return typeof(LoginViewModel);
        }
    }

    public bool IsRoofLightAvailable { get; private set; }
    public bool IsRoofLightOn { get; private set; }

    /// <summary>
    /// Re-sends the current on/off state with the soft meter's tariff without recomputing
    /// availability, for example after a tariff change.
    /// </summary>
    public void RefreshRoofLight()
    {
        AppState.Devices.SetRoofLight(IsRoofLightOn, AppState.SoftMeter.TariffNumber);
    }

    /// <summary>
    /// Automatic rule: the light is available and lit only while logged on and not on a job.
    /// Calling this replaces any earlier manual override.
    /// </summary>
    public void SetRoofLight()
    {
        IsRoofLightAvailable =
            IsLoggedOn && !AppState.Jobs.IsOnJob;

        IsRoofLightOn = IsRoofLightAvailable;

        AppState.Devices.SetRoofLight(IsRoofLightOn, AppState.SoftMeter.TariffNumber);

        AutoRoofLightStateChanged?.Invoke(this, new EventArgs());

        AppState.AppAnalytics.Report(
            IsRoofLightAvailable ? AppAnalyticsEvent.EnableRoofLight : AppAnalyticsEvent.DisableRoofLight);
    }

    /// <summary>
    /// Manual override. The device is updated only when the state changes, and it uses the supplied
    /// tariff rather than the soft meter's. The analytics event is reported on every call.
    /// </summary>
    public void OverrideRoofLight(bool value,
                                  int tariffNumber)
    {
        if (IsRoofLightOn != value)
        {
            IsRoofLightOn = value;
            AppState.Devices.SetRoofLight(IsRoofLightOn, tariffNumber);
        }

        AppState.AppAnalytics.Report(IsRoofLightOn ? AppAnalyticsEvent.DisableAutomaticRoofLight :
                AppAnalyticsEvent.EnableAutomaticRoofLight);
    }

    public bool IsAPKDownloadInProgress { get; private set; }

    public bool BypassSoftwareInstallPermissionThisSession
    {
        get;
        set;
    } //We need this as Shell sometimes restarts the app hence the need to bypass the permission again

    /// <summary>
    /// Raises its event only on an actual change. While true, CanStartMeter returns false.
    /// </summary>
    public bool IsAwaitingMeterShiftInfo
    {
        get => _IsAwaitingMeterShiftInfo;
        set
        {
            if (_IsAwaitingMeterShiftInfo != value)
            {
                _IsAwaitingMeterShiftInfo = value;
                IsAwaitingMeterShiftInfoChanged?.Invoke(this, new EventArgs());
            }
        }
    }

    public bool IsAssetlessLogonEnabled => AppState.StorageSecure.AssetId == 0;

    public LocationData PreviousLocation { get; private set; }
    public bool IsRewardPlotEarned { get; private set; }

    public bool IsWaitingPinRequestedJob { get; private set; }
    public string? RequestedJobPin { get; private set; }

    #region PlotData

    /// <summary>
    /// When replacing an existing plot with a different one, the wide-of-plotted-area timer is
    /// reset first. The first assignment, from null, does not reset it.
    /// </summary>
    private PlotData CurrentPlot
    {
        get => _CurrentPlot;
        set
        {
            if (_CurrentPlot != value)
            {
                if (_CurrentPlot is not null)
                {
                    ResetWideOfPlottedAreaTimer();
                }

                _CurrentPlot = value;
            }
        }
    }

    #endregion

    internal void ShowDeviceInformation(IODevice iODevice)
    {
        ShowDeviceInformationSelected?.Invoke(this, iODevice);
    }

    /// <summary>
    /// Backed by the LOGGED_ON bit. Nothing is raised when the value is unchanged.
    /// </summary>
    public bool IsLoggedOn
    {
        get => Convert.ToBoolean(VehicleStatus & VehicleStatusFlag.LOGGED_ON);
        set
        {
            if (value != IsLoggedOn)
            {
                if (value)
                {
                    VehicleStatus |= VehicleStatusFlag.LOGGED_ON;
                }
                else
                {
                    VehicleStatus &= ~VehicleStatusFlag.LOGGED_ON;
                }

                VehicleStatusChanged?.Invoke(this, VehicleStatus);
            }
        }
    }

    public bool IsLoggedOnToBase => BaseLogonStatus == BaseLogonStatuses.LogonApproved;

    /// <summary>
    /// Logged on locally while the base has not yet confirmed the logon.
    /// </summary>
    public bool IsOfflineLoggedOn => IsLoggedOn && BaseLogonStatus == BaseLogonStatuses.AwaitingLogonConfirm;

    /// <summary>
    /// Kept in its own field rather than a flag bit. It still raises VehicleStatusChanged so
    /// listeners re-evaluate plot privilege, even though the flag payload is the same.
    /// </summary>
    public bool IsHardwareProhibited
    {
        get => _IsHardwareProhibited;
        set
        {
            if (value != _IsHardwareProhibited)
            {
                _IsHardwareProhibited = value;
                VehicleStatusChanged?.Invoke(this, VehicleStatus);
            }
        }
    }

    public bool IsGpsWorkAvailable => Convert.ToBoolean(VehicleStatus & VehicleStatusFlag.AVAILABLE_FOR_GPS_WORK);

    /// <summary>
    /// Off duty means neither available for GPS work nor plotted.
    /// </summary>
    public bool IsOffDuty => !IsGpsWorkAvailable && !IsPlotted;

    /// <summary>
    /// Checks the bypass for the plotted area when plotted, otherwise for the area/rank at the
    /// current location.
    /// </summary>
    public bool IsGpsLostAreaOverride =>
        HasGpsBypass(IsPlotted ? PlottedAreaRankNumber : AppState.Location.Current.AreaRankNumber);

    /// <summary>
    /// Only applies when GPS is invalid but a known location exists, the area's vector contains
    /// that last position within plotting distance, and the area has settings. Any failed lookup
    /// returns false. Example: with only IsMaintainPlotOnGPSLost set and PlottedAreaRankNumber 12,
    /// area 12 returns true but area 13 returns false.
    /// </summary>
    public bool HasGpsBypass(short areaNumber)
    {
        if (AppState.Location.GPSInvalidButHasHadKnownLocation &&
            AppState.ConfigModules.TryGetAreaVector(areaNumber, out var areaVector) &&
            areaVector.IsWithinPlottingDistance(AppState.Location.Current.MifXY) &&
            AppState.ConfigModules.AreaSettings.TryGetAreaSetting(areaNumber, out var areaSetting))
        {
            return areaSetting.IsAllowPlotOnGPSLost ||
                   (areaSetting.IsMaintainPlotOnGPSLost && PlottedAreaRankNumber == areaNumber);
        }

        return false;
    }

    /// <summary>
    /// Uses CurrentPlotAreaRankNumber when plotted and the location's AreaNumber when not, so the
    /// answer follows the plot rather than the vehicle once plotted.
    /// </summary>
    public PlotPrivilegeType CurrentPlotPrivilege =>
        IsPlotted
            ? GetPlotPrivilegeForArea(CurrentPlotAreaRankNumber)
            : GetPlotPrivilegeForArea(AppState.Location.Current.AreaNumber);

    public bool IsCurrentPlotPrivilegeAffirmative => IsPlotPrivilegeAffirmative(CurrentPlotPrivilege);

    public bool IsGpsWorkAllowedForCurrentPlotPrivilege => IsGpsWorkAllowedForPlotPrivilege(CurrentPlotPrivilege);

    public bool IsPlotPrivilegeForAreaAffirmative(short areaNumber)
    {
        return IsPlotPrivilegeAffirmative(GetPlotPrivilegeForArea(areaNumber));
    }

    /// <summary>
    /// SoonToClearPlot counts as affirmative here but not in IsGpsWorkAllowedForPlotPrivilege. A
    /// soon-to-clear plot may be held without allowing GPS work.
    /// </summary>
    private bool IsPlotPrivilegeAffirmative(PlotPrivilegeType plotPrivilegeType)
    {
        return plotPrivilegeType switch
        {
            PlotPrivilegeType.RewardPlot => true,
            PlotPrivilegeType.StandardPlot => true,
            PlotPrivilegeType.UnrestrictedForwardPlot => true,
            PlotPrivilegeType.SoonToClearPlot => true,
            _ => false
        };
    }

    private bool IsGpsWorkAllowedForPlotPrivilege(PlotPrivilegeType plotPrivilegeType)
    {
        return plotPrivilegeType switch
        {
            PlotPrivilegeType.RewardPlot => true,
            PlotPrivilegeType.StandardPlot => true,
            PlotPrivilegeType.UnrestrictedForwardPlot => true,
            _ => false
        };
    }

    /// <summary>
    /// Rules are checked in order and the first match wins, so a penalty or inhibit outranks every
    /// other state.
    /// </summary>
    public PlotPrivilegeType GetPlotPrivilegeForArea(short targetAreaNumber)
    {
        // Penalty and inhibit are not lifted for admins, unlike the GPS and hardware checks below.
        if (IsOnPenalty || IsInhibited)
        {
            return PlotPrivilegeType.OnPenalty;
        }

        // Invalid GPS blocks plotting unless the user is an admin or the target area grants a
        // GPS-lost bypass.
        if (!AppState.Location.IsGpsValid && !GlobalState.IsAdmin && !HasGpsBypass(targetAreaNumber))
        {
            return PlotPrivilegeType.GpsDisconnected;
        }

        if (IsHardwareProhibited && !GlobalState.IsAdmin)
        {
            return PlotPrivilegeType.HardwareProhibited;
        }

        if (IsRewardPlotEarned)
        {
            return PlotPrivilegeType.RewardPlot;
        }

        var plotSettings = AppState.ConfigModules.VehicleSettings.PlotSettings;

        // With the meter running, soon-to-clear is offered when it is enabled, and either the
        // vehicle is not already soon-to-clear plotted or changing area is allowed. Example:
        // enabled, already soon-to-clear plotted, change not allowed, and onboard jobs not
        // permitting standard plot gives UnavailableOnJob.
        if (AppState.Jobs.IsMeterOnForCurrentJob)
        {
            if (plotSettings.IsSoonToClearEnabled &&
                (!IsSoonToClearPlotted || plotSettings.IsSoonToClearChangeAreaAllowed))
            {
                return PlotPrivilegeType.SoonToClearPlot;
            }

            return AppState.Jobs.IsStandardPlotPermittedForAllOnboardJobs
                ? PlotPrivilegeType.StandardPlot
                : PlotPrivilegeType.UnavailableOnJob;
        }

        // On a job without the meter running, soon-to-clear is never offered, and only the
        // onboard-jobs rule decides.
        if (AppState.Jobs.IsOnJob)
        {
            return AppState.Jobs.IsStandardPlotPermittedForAllOnboardJobs
                ? PlotPrivilegeType.StandardPlot
                : PlotPrivilegeType.UnavailableOnJob;
        }

        // Reached only when idle.
        if (plotSettings.IsUnrestrictedForwardPlotEnabled)
        {
            return PlotPrivilegeType.UnrestrictedForwardPlot;
        }

        return PlotPrivilegeType.StandardPlot;
    }

    /// <summary>
    /// Requires a logon or offline mode, and no expired session, real alarm, hold, penalty or
    /// inhibit. In secondary network mode, an external job also blocks dispatch work.
    /// </summary>
    public bool IsDispatchWorkPermitted =>
        (IsLoggedOn || AppState.CommsUdp.IsInOfflineMode) &&
        !IsLogonSessionExpired && !IsRealAlarmTriggered && !IsOnHold && !IsOnPenalty && !IsInhibited &&
        (!AppState.CityFleetSettings.IsSecondaryNetworkMode || !AppState.Jobs.IsOnExternalJob);

    /// <summary>
    /// A test alarm does not block the meter, only a real one.
    /// </summary>
    public bool CanStartMeter
    {
        get
        {
            if ((IsLoggedOn || AppState.CommsUdp.IsInOfflineMode) && !IsAwaitingMeterShiftInfo && !IsRealAlarmTriggered)
            {
                // An expired session or a meter-start inhibit is still overridden for a dispatched
                // booking whose meter has not started yet.
                return (!IsLogonSessionExpired && !InhibitState.IsMeterStartDisabled) ||
                       (AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.IsDispatchedBooking &&
                        !currentJob.IsMeterStarted);
            }

            return false;
        }
    }

    public bool CanSetDriverDestination =>
        IsLoggedOn && AppState.ConfigModules.VehicleSettings.DriverDestinationSettings.DriverDestinationEnabled;

    public bool CanSetLocalDestination =>
        IsLoggedOn && DriverHasLocalDestinationAbility &&
        AppState.ConfigModules.VehicleSettings.DriverDestinationSettings.CanSetLocalDestination;

    public bool IsDriverDestinationSet => DriverDestinationRecord is not null;

    public bool IsDriverDestinationRequested => DriverDestinationRecordRequested is not null;

    /// <summary>
    /// Distance zero means no local destination; any positive metre value counts as set or
    /// requested.
    /// </summary>
    public bool IsLocalDestinationSet => LocalDestinationDistanceConfirmed_m > 0;

    public bool IsLocalDestinationRequested => LocalDestinationDistanceRequested_m > 0;

    public AlarmMessage ActiveAlarmDetails
    {
        get => _ActiveAlarmDetails;
        set
        {
            _ActiveAlarmDetails = value;
            // Going through the IsRealAlarmTriggered setter means a non-cancel alarm also cancels
            // plot confirmation and raises the alarm and status events.
            IsRealAlarmTriggered = !_ActiveAlarmDetails.IsCancel;

            // The alarm flag above is always updated; the call handling below only runs when a
            // VoIP client exists.
            if (!AppState.NativeSystem.TryGetVoipClient(out var voipClient))
            {
                return;
            }

            var alarm = _ActiveAlarmDetails;

            if (!alarm.IsCancel)
            {
                if (alarm.IncludesPhoneNumber && alarm.IncludesVoipRegistration)
                {
                    // Only a call to a different number is hung up. If the line already holds the
                    // alarm number, the call is kept and redialled directly.
                    if (!string.IsNullOrEmpty(voipClient.CurrentNumber) && !string.IsNullOrEmpty(alarm.PhoneNumber) &&
                        voipClient.CurrentNumber.CompareTo(alarm.PhoneNumber) != 0)
                    {
                        voipClient.Hangup(string.Format("Alarm Confirm({0}), active customer call({1})",
                                                        alarm.PhoneNumber, voipClient.CurrentNumber));
                    }

                    voipClient.Call(alarm.VoipDomain, alarm.VoipUser, alarm.VoipPwd, alarm.PhoneNumber,
                                    true, true, false, alarm.VoipAuthUser, false, "", 0, default(CallJobDetails?));
                }
            }
            else
            {
                // On cancel, a call still connected to the alarm number is converted to a query
                // call and kept, so it is not hung up and redialled.
                var isAlarmCallActive = alarm.IncludesVoipRegistration && alarm.IncludesPhoneNumber &&
                                        !string.IsNullOrEmpty(voipClient.CurrentNumber) &&
                                        !string.IsNullOrEmpty(alarm.PhoneNumber) &&
                                        voipClient.CurrentNumber.Equals(alarm.PhoneNumber);

                if (isAlarmCallActive)
                {
                    voipClient.ConvertAlarmCallToQueryCall();
                    return;
                }

                // Otherwise any call is ended. When the alarm carries a number and VoIP
                // registration, the alarm number is redialled with the last query speaker volume
                // applied first.
                voipClient.Hangup("Alarm Cancel");

                if (alarm.IncludesPhoneNumber && alarm.IncludesVoipRegistration)
                {
                    voipClient.SetSpeakerVolume(Instance.LastSetQuerySpeakerVolumePercentage);
                    voipClient.Call(alarm.VoipDomain, alarm.VoipUser, alarm.VoipPwd, alarm.PhoneNumber ?? "",
                                    false, false, true, alarm.VoipAuthUser, false, "", 0, default(CallJobDetails?));
                }
            }
        }
    }

    /// <summary>
    /// Raises VehicleStatusChanged on every assignment, including an unchanged value.
    /// </summary>
    public bool IsInTestAlarmMode
    {
        get => _IsInTestAlarmMode;
        private set
        {
            _IsInTestAlarmMode = value;
            VehicleStatusChanged?.Invoke(this, VehicleStatus);
        }
    }

    /// <summary>
    /// Covers both alarm kinds for display. Dispatch and meter checks use only the real alarm.
    /// </summary>
    public bool ShowAlarmTriggered => IsRealAlarmTriggered || IsTestAlarmTriggered;

    /// <summary>
    /// AlarmStatus is read after the field changes. When it reads Off, each device's trigger mark
    /// is cleared before the events are raised.
    /// </summary>
    public bool IsTestAlarmTriggered
    {
        get => _IsTestAlarmTriggered;
        set
        {
            if (value != _IsTestAlarmTriggered)
            {
                _IsTestAlarmTriggered = value;

                if (AlarmStatus == AlarmStatuses.Off)
                {
                    foreach (var device in AppState.Devices.IODevices.Values)
                    {
                        device.ThisDeviceTriggeredTheAlarm = false;
                    }
                }

                AlarmStatusChanged?.Invoke(this, AlarmStatus);
                VehicleStatusChanged?.Invoke(this, VehicleStatus);
            }
        }
    }

    /// <summary>
    /// Backed by the GPS_ALARM bit. Raising it also cancels any pending plot confirmation.
    /// </summary>
    public bool IsRealAlarmTriggered
    {
        get => Convert.ToBoolean(VehicleStatus & VehicleStatusFlag.GPS_ALARM);
        set
        {
            if (value != IsRealAlarmTriggered)
            {
                if (value)
                {
                    VehicleStatus |= VehicleStatusFlag.GPS_ALARM;
                    CancelPlotConfirmation();
                }
                else
                {
                    VehicleStatus &= ~VehicleStatusFlag.GPS_ALARM;
                }

                if (AlarmStatus == AlarmStatuses.Off)
                {
                    foreach (var device in AppState.Devices.IODevices.Values)
                    {
                        device.ThisDeviceTriggeredTheAlarm = false;
                    }
                }

                AlarmStatusChanged?.Invoke(this, AlarmStatus);
                VehicleStatusChanged?.Invoke(this, VehicleStatus);
            }
        }
    }

    /// <summary>
    /// Discards the reason text and keeps only the yes/no result for the current driver.
    /// </summary>
    public bool IsLogoffPermitted => CheckIsLogOffPermitted(DriverNumber, out _);

    /// <summary>
    /// Setting true only marks the vehicle wide and starts the de-plot timer when GPS is valid or
    /// no GPS-lost override applies. Otherwise the bit is cleared and the timer stopped.
    /// </summary>
    public bool IsWideOfStandardPlot
    {
        get => Convert.ToBoolean(VehicleStatus & VehicleStatusFlag.GONE_WIDE_OF_PLOTTED_AREA);
        set
        {
            if (value != IsWideOfStandardPlot)
            {
                if (value && (AppState.Location.IsGpsValid || !IsGpsLostAreaOverride))
                {
                    VehicleStatus |= VehicleStatusFlag.GONE_WIDE_OF_PLOTTED_AREA;
                    var remainingSeconds = AppState.Storage.WideAreaDeplotRemainingTimeSeconds;
                    // A stored positive remaining time takes precedence; otherwise the rank or
                    // area config time is used. Example: stored 0 while rank plotted with
                    // WideRankPlotTime_Seconds 120 gives 120 ticks.
                    _WideOfPlottedAreaTimer.MaxTicks = remainingSeconds > 0
                        ? remainingSeconds
                        : IsRankPlotted
                            ? AppState.ConfigModules.WideRankPlotTime_Seconds
                            : AppState.ConfigModules.WideAreaPlotTime_Seconds;
                    _WideOfPlottedAreaTimer.Start(false, false);
                }
                else
                {
                    VehicleStatus &= ~VehicleStatusFlag.GONE_WIDE_OF_PLOTTED_AREA;
                    _WideOfPlottedAreaTimer.Stop();
                }
            }
        }
    }

    /// <summary>
    /// Flips the IGNITION_ON bit and sends a status report. The report is suppressed only when no
    /// real alarm is active and the current area/rank's settings ignore ignition events.
    /// </summary>
    public bool IsIgnitionOn
    {
        get => Convert.ToBoolean(VehicleStatus & VehicleStatusFlag.IGNITION_ON);
        set
        {
            if (value != IsIgnitionOn)
            {
                if (value)
                {
                    VehicleStatus |= VehicleStatusFlag.IGNITION_ON;
                }
                else
                {
                    VehicleStatus &= ~VehicleStatusFlag.IGNITION_ON;
                }

                var shouldReport = true;
                if (!IsRealAlarmTriggered &&
                    AppState.ConfigModules.AreaSettings.TryGetAreaSetting(AppState.Location.Current.AreaRankNumber,
                                                                          out var areaSetting) &&
                    areaSetting.IgnoreIgnitionEvents)
                {
                    shouldReport = false;
                }

                if (shouldReport)
                {
                    AppState.CommsUdp.SendStatusReport(value ? MessageType.IgnitionOn : MessageType.IgnitionOff);
                }
            }
        }
    }

    /// <summary>
    /// Every assignment recomputes hold. Any positive value means on hold, and zero or negative
    /// means off.
    /// </summary>
    public int HoldTimeRemaining
    {
        get => _HoldTimeRemaining;
        set
        {
            _HoldTimeRemaining = value;
            IsOnHold = _HoldTimeRemaining > 0;
        }
    }

    /// <summary>
    /// Entering hold starts navigation to the hold page, and leaving it removes every hold page
    /// from the back stack. Neither async call is awaited, so the setter returns before navigation
    /// finishes.
    /// </summary>
    public bool IsOnHold
    {
        get => Convert.ToBoolean(VehicleStatus & VehicleStatusFlag.ON_HOLD);
        set
        {
            if (value != IsOnHold)
            {
                if (value)
                {
                    VehicleStatus |= VehicleStatusFlag.ON_HOLD;
                    AppState.PageNav.NavigateAsync(typeof(HoldViewModel), false);
                }
                else
                {
                    VehicleStatus &= ~VehicleStatusFlag.ON_HOLD;
                    AppState.PageNav.RemoveAllInstancesFromBackStackAsync(typeof(HoldViewModel));
                }

                AppState.AppAnalytics.Report(value ? AppAnalyticsEvent.HoldOn : AppAnalyticsEvent.HoldOff);
            }
        }
    }

    /// <summary>
    /// One flag bit covers both local and driver destinations. The change event fires on every
    /// assignment, even when the bit is unchanged.
    /// </summary>
    public bool IsLocalOrDriverDestinationSet
    {
        get => Convert.ToBoolean(VehicleStatus & VehicleStatusFlag.DRIVER_DESTINATION_SET);
        set
        {
            if (value != IsLocalOrDriverDestinationSet)
            {
                if (value)
                {
                    VehicleStatus |= VehicleStatusFlag.DRIVER_DESTINATION_SET;
                }
                else
                {
                    VehicleStatus &= ~VehicleStatusFlag.DRIVER_DESTINATION_SET;
                }
            }

            LocalOrDriverDestinationStateChanged?.Invoke(this, new EventArgs());
        }
    }

    public bool IsUnrestrictiveForwardPlotted =>
        TryGetCurrentPlot(out var currentPlot) && currentPlot.IsUnrestrictiveForwardPlot;

    /// <summary>
    /// Shows the localized vacant text with no current job, otherwise the localized trip word with
    /// the job number, e.g. "Trip #1234".
    /// </summary>
    public string JobStatusString
    {
        get
        {
            if (!AppState.Jobs.TryGetCurrentJob(out var currentJob))
            {
                return AppState.Language.Vacant;
            }

            return $"{AppState.Language.Trip} #{currentJob.JobPacket.JobNumber}";
        }
    }
}
