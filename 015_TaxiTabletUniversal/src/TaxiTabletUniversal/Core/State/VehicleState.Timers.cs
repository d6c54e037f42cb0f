/*
 * Manages the vehicle's countdown timers and the plotting, idle and driver-set-price decisions
 * that hang off them. A driver fixed price is held as pending: SetPrepaidFixedPrice pins it, and
 * ExecutePendingDriverFixedPrice or CancelPendingDriverFixedPrice consume it; the clear-after
 * timer cancels it on expiry. TryPlot turns an area or rank number and the vehicle's plot
 * privilege into a plot request, a forward plot or a message. Location updates re-run TryPlot or
 * send auto-plot requests, track whether the vehicle is wide of its plot, check meter-off tolls
 * and drive the excessive-idle state. Each timer's tick handler copies the remaining count into a
 * property that SaveDispatchStatus and the UI read, and its time-up handler deplots or clears the
 * matching state. A new VehicleSettings module zeroes those counts and reloads every timer limit.
 */
using QRCoder;
using System;
using System.Linq;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.State
{
    public sealed partial class VehicleState
    {
        /// <summary>
        /// Pins a driver price: the price goes to the devices in cents and the clear-after timer is
        /// stopped, so PendingDriverFixedPrice_TimeUp will not cancel a price set here. Status,
        /// analytics and the fixed-price event follow, in that order.
        /// </summary>
        public void SetPrepaidFixedPrice(decimal price)
        {
            PendingDriverFixedPrice = price;
            AppState.Devices.SetFixedPrice(Money.DecimalToCents(price, AppState.CurrentCulture));
            _DriverFixedPriceTimer.Stop();
            VehicleStatusChanged?.Invoke(this, VehicleStatus);
            AppState.AppAnalytics.Report(AppAnalyticsEvent.SetPrepaidFare, PendingDriverFixedPrice);
            OnDriverFixedPriceChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Consumes the pending price. The timer is stopped and the pending value reset to 0 on
        /// every call, but the price is only returned while IsDriverFixedPricePermittedNow. For
        /// example, with 25.00 pending and pricing not permitted, the call returns 0 and the 25.00
        /// is lost.
        /// </summary>
        public decimal ExecutePendingDriverFixedPrice()
        {
            _DriverFixedPriceTimer.Stop();
            decimal price = IsDriverFixedPricePermittedNow ? PendingDriverFixedPrice : 0;
            PendingDriverFixedPrice = 0;
            OnDriverFixedPriceChanged?.Invoke(this, EventArgs.Empty);
            return price;
        }

        /// <summary>
        /// Drops the pending price, also on timer expiry. The device-side fixed price is kept only
        /// when the current job carries its own base fixed price.
        /// </summary>
        public void CancelPendingDriverFixedPrice()
        {
            _DriverFixedPriceTimer.Stop();
            PendingDriverFixedPrice = 0;
            // Short-circuit: with no current job the device price is cleared; with a job, it is
            // cleared only if that job is not a base fixed price.
            if (!AppState.Jobs.TryGetCurrentJob(out var currentJob) || !currentJob.IsBaseFixedPrice)
            {
                AppState.Devices.ClearFixedPrice();
            }
            OnDriverFixedPriceChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns true when a plot request was sent or a forward plot was set; true does not mean
        /// the base accepted the plot. SelectedAreaRankNumber is set to the requested number on
        /// every path, including the early return for the destination rule.
        /// </summary>
        public bool TryPlot(short areaRankNumber, bool priorityPlot = false)
        {
            bool isSuccess;
            // An unknown number gets a message containing the number and fails, but still becomes
            // the selected area or rank.
            if (!AppState.ConfigModules.AreaManager.TryGetAreaData(areaRankNumber, out var areaData))
            {
                AppState.Messages.EnqueueGenericMessage(string.Format(AppState.Language.is_not_a_valid_area_or_rank, areaRankNumber));
                isSuccess = false;
            }
            else
            {
                // The destination rule applies only to ranks and only when the setting is on;
                // areas skip it.
                if (areaData.IsRank && AppState.ConfigModules.VehicleSettings.DriverDestinationSettings.DisallowRankPlotWhenDriverDestinationSet)
                {
                    if (IsDriverDestinationSet || IsLocalDestinationSet)
                    {
                        string destinationType = IsDriverDestinationSet ? AppState.Language.Driver_Destination : AppState.Language.Local_Destination;
                        AppState.Messages.EnqueueGenericMessage(string.Format(AppState.Language.You_cannot_rank_plot_with_a_x_set, destinationType.ToLower()));
                        SelectedAreaRankNumber = areaRankNumber;
                        return false;
                    }
                }

                // The plot privilege decides which request type is sent. Any failing case shows a
                // dismissable message and sends nothing.
                switch (GetPlotPrivilegeForArea(areaRankNumber))
                {
                    case PlotPrivilegeType.OnPenalty:
                        AppState.Messages.EnqueueGenericMessage(AppState.Language.Plot_Unavailable, AppState.Language.You_are_on_penalty, canUserDismiss: true, doNotShowAgainFor: -1);
                        isSuccess = false;
                        break;
                    case PlotPrivilegeType.GpsDisconnected:
                        AppState.Messages.EnqueueGenericMessage(AppState.Language.Plot_Unavailable, AppState.Language.GPS_is_disconnected, canUserDismiss: true, doNotShowAgainFor: -1);
                        isSuccess = false;
                        break;
                    case PlotPrivilegeType.UnavailableOnJob:
                        AppState.Messages.EnqueueGenericMessage(AppState.Language.Plot_Unavailable, AppState.Language.You_are_on_a_trip, canUserDismiss: true, doNotShowAgainFor: -1);
                        isSuccess = false;
                        break;
                    case PlotPrivilegeType.SoonToClearPlot:
                        // A vehicle already soon-to-clear plotted may not re-plot into that same
                        // area. Any other area is sent as a SoonToClear request, with the priority
                        // flag always false.
                        if (IsSoonToClearPlotted && CurrentPlotAreaRankNumber == areaRankNumber)
                        {
                            AppState.Messages.EnqueueGenericMessage(AppState.Language.Plot_Unavailable, AppState.Language.You_cannot_replot_back_into_the_same_Soon_To_Clear_Area_until_the_Soon_To_Clear_Time_has_finished, canUserDismiss: true, doNotShowAgainFor: -1);
                            isSuccess = false;
                        }
                        else
                        {
                            AppState.CommsUdp.SendPlotRequest(areaRankNumber, areaData.IsRank, PlotRequest.SpecialPlotTypes.SoonToClear, isPriorityPlot: false);
                            isSuccess = true;
                        }
                        break;
                    // Inside plotting distance this is an ordinary plot that keeps the caller's
                    // priority flag. Outside it, the UnrestrictedForwardPlot type is sent with
                    // priority false. Both outcomes count as success.
                    case PlotPrivilegeType.UnrestrictedForwardPlot:
                        if (areaData.AreaVectorData.IsWithinPlottingDistance(AppState.Location.Current.MifXY))
                        {
                            AppState.CommsUdp.SendPlotRequest(areaRankNumber, areaData.IsRank, PlotRequest.SpecialPlotTypes.NotSpecial, priorityPlot);
                            isSuccess = true;
                        }
                        else
                        {
                            AppState.CommsUdp.SendPlotRequest(areaRankNumber, areaData.IsRank, PlotRequest.SpecialPlotTypes.UnrestrictedForwardPlot, false);
                            isSuccess = true;
                        }
                        break;
                    case PlotPrivilegeType.RewardPlot:
                        // Inside plotting distance the reward plot is sent and the earned reward
                        // is used up. Outside it, an area becomes a forward plot and the reward
                        // stays earned, while a rank is refused.
                        if (areaData.AreaVectorData.IsWithinPlottingDistance(AppState.Location.Current.MifXY))
                        {
                            AppState.CommsUdp.SendPlotRequest(areaRankNumber, areaData.IsRank, PlotRequest.SpecialPlotTypes.RewardPlot, priorityPlot);
                            IsRewardPlotEarned = false;
                            isSuccess = true;
                        }
                        else if (areaData.IsArea)
                        {
                            SetForwardPlot(areaData);
                            isSuccess = true;
                        }
                        else
                        {
                            AppState.Messages.EnqueueGenericMessage(AppState.Language.Cannot_Forward_Plot_Into_A_Rank);
                            isSuccess = false;
                        }
                        break;
                    case PlotPrivilegeType.StandardPlot:

                        // This follows the same inside, forward-area and refused-rank pattern as
                        // the reward plot, with an extra false argument to SendPlotRequest.
                        if (areaData.AreaVectorData.IsWithinPlottingDistance(AppState.Location.Current.MifXY))
                        {
                            AppState.CommsUdp.SendPlotRequest(areaRankNumber, areaData.IsRank, PlotRequest.SpecialPlotTypes.NotSpecial, priorityPlot, false);
                            isSuccess = true;
                        }
                        else if (areaData.IsArea)
                        {
                            SetForwardPlot(areaData);
                            isSuccess = true;
                        }
                        else
                        {
                            AppState.Messages.EnqueueGenericMessage(AppState.Language.Cannot_Forward_Plot_Into_A_Rank);
                            isSuccess = false;
                        }

                        break;
                    // Any other privilege value fails without a message.
                    default:
                        isSuccess = false;
                        break;
                }
            }
            SelectedAreaRankNumber = areaRankNumber;
            return isSuccess;
        }

        /// <summary>
        /// Nothing is saved until _IsStartupRecoveryLogonChecked equals 1. Once it does, the
        /// snapshot covers status, plot, device and memory details, plus the expiry times of
        /// running windows.
        /// </summary>
        private void SaveDispatchStatus()
        {
            if (1 == _IsStartupRecoveryLogonChecked)
            {
                DispatchStatus ds = new DispatchStatus
                {
                    SaveTime_UTC = DateTime.UtcNow,
                    UpTime = AppState.UpTime,
                    LoggedOnTimeSpan = LoggedOnTimeSpan,
                    AppVersion = AppState.NativeSystem.AppVersion,
                    VehicleStatus = VehicleStatus,
                    IsGpsAvailable = IsGpsWorkAvailable,
                    DriverNumber = DriverNumber,
                    IsDisclaimerAccepted = IsDisclaimerAccepted,
                    IsTermsAndConditionsAccepted = IsTermsAndConditionsAccepted,
                    IsPreShiftReportCompleted = IsPreShiftReportCompleted,
                };

                if (AppState.NativeSystem.TryGetPowerManager(out IPowerManager powerManager))
                {
                    ds.BatteryLevel = powerManager.BatteryLevel;
                }

                if (AppState.NativeSystem.TryGetDeviceInfo(out IDeviceInfo deviceInfo))
                {
                    var (freeInternalMemory, internalMemory) = deviceInfo.GetMemory();
                    var (availableMemory, totalMemory) = deviceInfo.GetSystemMemory();
                    // Each figure is integer-divided by 1024 twice and written as "free / total".
                    // For example, 3,221,225,472 becomes 3072.
                    ds.MemoryUsage = (freeInternalMemory / 1024 / 1024).ToString() + " / " + (internalMemory / 1024 / 1024);
                    ds.SystemMemory = (availableMemory / 1024 / 1024).ToString() + " / " + (totalMemory / 1024 / 1024);
                }

                // Only connected devices are named, separated by commas; with none connected the
                // string is empty.
                ds.ConnectedDevices = String.Join(", ", AppState.Devices.IODevices.Values.Where(x => x.IsConnected).Select(x => x.DeviceName));

                if (TryGetCurrentPlot(out var plot))
                {
                    ds.PlottedAreaRankNumber = plot.AreaRankNumber;
                    ds.IsRankPlotted = plot.IsRank;
                    ds.PlotType = plot.PlotType;
                }

                // Remaining seconds are stored as an absolute UTC expiry rather than a count. For
                // example, 90 seconds left gives now plus 90 s. A count of zero or less leaves
                // that expiry unset.
                if (this.SoonToClearTimeRemaining_Seconds > 0)
                {
                    ds.SoonToClearExpiry_UTC = DateTime.UtcNow.AddSeconds(this.SoonToClearTimeRemaining_Seconds);
                }

                if (this.UnrestrictiveForwardPlotTimeRemaining_Seconds > 0)
                {
                    ds.UnrestrictiveForwardPlotExpiry_UTC = DateTime.UtcNow.AddSeconds(this.UnrestrictiveForwardPlotTimeRemaining_Seconds);
                }

                if (this.ShortJobRewardTimeRemaining_Seconds > 0)
                {
                    ds.ShortJobRewardExpiry_UTC = DateTime.UtcNow.AddSeconds(this.ShortJobRewardTimeRemaining_Seconds);
                }

                AppState.Storage.SaveDispatchStatus(ds);
            }
        }

        /// <summary>
        /// Only the VehicleSettings module matters. Remaining counts shown to the UI are zeroed,
        /// then each timer's limit is reloaded with a unit conversion. Short job reward minutes
        /// become ticks at ×60, debounce seconds become ms at ×1000, and confirm-plot minutes
        /// become ms at ×60000, so 5 gives 300000. The street hail limit is taken as minutes
        /// unchanged.
        /// </summary>
        private void ConfigurationSettings_ConfigSetAdded(object sender, VehicleModuleType vehicleModuleType)
        {
            if (vehicleModuleType == VehicleModuleType.VehicleSettings)
            {
                SoonToClearTimeRemaining_Seconds = 0;
                UnrestrictiveForwardPlotTimeRemaining_Seconds = 0;
                ShortJobRewardTimeRemaining_Seconds = 0;
                StreetHailTimerRemainingMinutes = 0;

                _SoonToClearTimer.MaxTicks = AppState.ConfigModules.VehicleSettings.PlotSettings.SoonToClearWindowSeconds;
                _UnrestrictiveForwardPlotTimer.MaxTicks = AppState.ConfigModules.VehicleSettings.PlotSettings.UnrestrictedForwardPlotWindowSeconds;
                _ShortJobRewardTimer.MaxTicks = AppState.ConfigModules.VehicleSettings.PlotSettings.ShortJobRewardPlotWindow_min * 60;
                // The wide-of-plot limit is chosen by whether a rank is plotted at the moment the
                // settings arrive.
                _WideOfPlottedAreaTimer.MaxTicks = IsRankPlotted ? AppState.ConfigModules.WideRankPlotTime_Seconds : AppState.ConfigModules.WideAreaPlotTime_Seconds;
                _DriverFixedPriceTimer.MaxTicks = AppState.ConfigModules.VehicleSettings.MeterSettings.DriverFixedPriceClearAfterTimeSeconds;
                _SoftAlarmDebounceTimer.Period_ms = AppState.ConfigModules.VehicleSettings.AlarmSettings.AlarmDebounceTime_s * 1000;
                _StreetHailTimer.MaxTicks = AppState.ConfigModules.VehicleSettings.MeterSettings.StreetHailTimerMinutes;
                _DriverConfirmPlotTimer.Period_ms = AppState.ConfigModules.VehicleSettings.PlotSettings.DriverPlotConfirmTimeMins * 1000 * 60;

                // Disabling driver alerts in the new settings also stops any alerts already
                // running.
                if (!AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDriverAlertsEnabled)
                {
                    _DriverAlertsManager.StopAllAlerts();
                }
            }
        }




        /// <summary>
        /// Runs on each location update. It first decides whether to auto-plot into an auto-plot
        /// rank; failing that, it updates the current plot or forward plot from the new position.
        /// Tolls and the idle check run afterwards on every update.
        /// </summary>
        private void Location_LocationChanged(object sender, LocationData location)
        {
            // All conditions must hold: the position is in an auto-plot rank, dispatch work is
            // permitted, the vehicle is not on a job or rank plotted, GPS is valid or overridden,
            // and off-duty is allowed unless the setting forbids it. Stationary time must also
            // strictly exceed the threshold, so with a 30 s threshold, 31 s plots and 30 s does
            // not.
            if (location.ContainingRankType == LocationData.RankType.AutoPlotRank
                    && IsDispatchWorkPermitted && !AppState.Jobs.IsOnJob
                    && !IsRankPlotted && (AppState.Location.IsGpsValid || IsGpsLostAreaOverride)
                    && (!IsOffDuty || !AppState.ConfigModules.VehicleSettings.PlotSettings.DoNotRankAutoPlotIfOffDuty)
                    && AppState.Location.StationaryTime_Seconds > AppState.ConfigModules.VehicleSettings.PlotSettings.AutomaticRankPlotStationaryTime_Seconds
                    )
            {
                StartThreadAction(() =>
                {
                    TryPlot(location.AreaRankNumber);
                });
            }
            else
            {
                if (TryGetCurrentPlot(out PlotData currentPlot))
                {
                    // A soon-to-clear plot never counts as wide. Once back within plotting
                    // distance and off a job, its countdown is stopped and the same area is
                    // plotted again.
                    if (currentPlot.PlotType == PlotData.PlotTypeEnum.SoonToClear)
                    {
                        IsWideOfStandardPlot = false;
                        if (!AppState.Jobs.IsOnJob && currentPlot.IsWithinPlottingDistance(location.MifXY))
                        {
                            _SoonToClearTimer.Stop();
                            StartThreadAction(() =>
                            {
                                TryPlot(currentPlot.AreaRankNumber);
                            });
                        }
                    }
                    else if (currentPlot.PlotType == PlotData.PlotTypeEnum.UnrestrictiveForwardPlot)
                    {
                        // An unrestricted forward plot never counts as wide. On reaching plotting
                        // distance while not on hold, its timer is stopped and a real plot is
                        // attempted.
                        IsWideOfStandardPlot = false;
                        if (!IsOnHold && (currentPlot.IsWithinPlottingDistance(location.MifXY)))
                        {
                            _UnrestrictiveForwardPlotTimer.Stop();
                            StartThreadAction(() =>
                            {
                                TryPlot(currentPlot.AreaRankNumber);
                            });
                        }
                    }
                    else
                    {
                        bool isWide = !currentPlot.IsWithinPlottingDistance(location.MifXY);
                        // Area auto-plot only fires outside any rank, on an area plot, when
                        // CanAutoPlot allows it and the exit threshold is crossed. AreaBoundary
                        // sends regardless of distance. WideOfPlotRestriction sends only when also
                        // wide. Otherwise only the wide flag is recorded.
                        if (!location.IsInARank && !currentPlot.IsRank && CanAutoPlot(currentPlot, location) && currentPlot.IsOutsideAreaExitThreshold(location.MifXY))
                        {
                            if (SelectedAutoPlotType == AutoPlotType.AreaBoundary)
                            {
                                StartThreadAction(() =>
                                {
                                    AppState.CommsUdp.SendPlotRequest(location.AreaNumber, false, PlotRequest.SpecialPlotTypes.AutoPlotOnChangeOfAreaBoundary, false, false);
                                });
                            }
                            else if (SelectedAutoPlotType == AutoPlotType.WideOfPlotRestriction && isWide)
                            {
                                StartThreadAction(() =>
                                {
                                    AppState.CommsUdp.SendPlotRequest(location.AreaNumber, false, PlotRequest.SpecialPlotTypes.AutoPlotOnChangeOfAreaBoundaryRestriction, false, false);
                                });
                            }
                            else
                            {
                                IsWideOfStandardPlot = isWide;
                            }
                        }
                        else
                        {
                            // The wide flag follows the distance. Coming back inside distance
                            // while the wide timer runs resets that timer; for example, wide true
                            // to false with the timer running calls ResetWideOfPlottedAreaTimer.
                            bool oldWide = IsWideOfStandardPlot;
                            bool allowed = _WideOfPlottedAreaTimer.IsRunning;

                            IsWideOfStandardPlot = isWide;
                            if (!IsWideOfStandardPlot && oldWide && allowed)
                            {
                                ResetWideOfPlottedAreaTimer();
                            }
                        }
                    }
                }
                else if (TryGetForwardPlot(out AreaData forwardPlot))
                {
                    // A forward plot is acted on only on arrival within plotting distance. A
                    // running short job reward timer is stopped and a ShortJobRewardPlot is sent
                    // directly. Otherwise TryPlot runs on a thread action with any exception
                    // logged.
                    IsWideOfStandardPlot = false;
                    if (forwardPlot.AreaVectorData.IsWithinPlottingDistance(location.MifXY))
                    {
                        if (_ShortJobRewardTimer.IsRunning)
                        {
                            _ShortJobRewardTimer.Stop();
                            AppState.CommsUdp.SendPlotRequest(forwardPlot.AreaRankNumber, forwardPlot.IsRank, PlotRequest.SpecialPlotTypes.ShortJobRewardPlot, isPriorityPlot: false);
                        }
                        else
                        {
                            StartThreadAction(() =>
                            {
                                try
                                {
                                    TryPlot(forwardPlot.AreaRankNumber);
                                }
                                catch (Exception ex)
                                {
                                    Logger.LogException(EventName, ex);
                                }
                            });
                        }
                    }
                }
                else
                {
                    // With neither a plot nor a forward plot there is nothing to be wide of.
                    IsWideOfStandardPlot = false;
                }
            }


            // Meter-off event tolls are checked only while logged on, from the previous location
            // to this one; the out result is discarded.
            if (IsLoggedOn)
            {
                if (!AppState.Jobs.IsMeterOn)
                {
                    AppState.ConfigModules.TollPricingFile.CheckEventTolls(PreviousLocation, location, AppState.Jobs.MeterOffActiviationEvents, 0, DateTime.Now, out _);
                }
                // PreviousLocation only advances on geo-accurate fixes, so an inaccurate fix is
                // compared against the last accurate one.
                if (location.GpsLocation.IsGeoAccurate)
                {
                    PreviousLocation = location;
                }
            }

            CheckExcessiveIdle();
        }

        /// <summary>
        /// This is a two-state idle tracker that is only evaluated when called. Before idle starts,
        /// a deadline of now plus the trigger seconds is armed and pushed forward while moving.
        /// Reaching the deadline sends BEGIN and marks idle started. Movement or an invalid state
        /// then sends END. For example, with a trigger of 300 and stopped at time t, BEGIN goes
        /// with the first update at or after t+300.
        /// </summary>
        private void CheckExcessiveIdle()
        {
            // The tracker is only valid with the meter off and ignition on. A trigger of zero or
            // less disables it.
            var isInValidState = !AppState.Jobs.IsMeterOn && IsIgnitionOn
                                && AppState.ConfigModules.VehicleSettings.TrackingSettings.ExcessiveIdleTriggerSec > 0;
            if (!isInValidState)
            {
                // DateTime.MinValue marks the deadline as disarmed.
                ExcessiveIdleStartTime_Utc = DateTime.MinValue;
            }

            if (ExcessiveIdleStarted)
            {
                if (AppState.Location.IsConsideredToBeMoving || !isInValidState)
                {
                    ExcessiveIdleStarted = false;

                    // An area that ignores idle events suppresses END, and a real alarm overrides
                    // that suppression. ExcessiveIdleStarted is already cleared whether or not END
                    // is sent.
                    var okToSendExcessiveIdle = true;
                    if (AppState.ConfigModules.AreaSettings.TryGetAreaSetting(AppState.Location.Current.AreaNumber, out var areaSetting) && areaSetting.IgnoreExcessiveIdleEvents)
                    {
                        okToSendExcessiveIdle = false;
                    }

                    if (IsRealAlarmTriggered)
                    {
                        okToSendExcessiveIdle = true;
                    }

                    if (okToSendExcessiveIdle)
                    {
                        AppState.CommsUdp.SendStatusReport(MessageType.EXCESSIVE_IDLE_END_EVENT);
                    }
                }
            }
            else
            {
                if (isInValidState)
                {
                    // The deadline is re-armed when disarmed, and on every update while moving, so
                    // it only expires after continuous stillness.
                    if (AppState.Location.IsConsideredToBeMoving || ExcessiveIdleStartTime_Utc == DateTime.MinValue)
                    {
                        ExcessiveIdleStartTime_Utc = DateTime.UtcNow + TimeSpan.FromSeconds(AppState.ConfigModules.VehicleSettings.TrackingSettings.ExcessiveIdleTriggerSec);
                    }

                    if (DateTime.UtcNow >= ExcessiveIdleStartTime_Utc)
                    {
                        // The deadline is disarmed and the started flag set even when BEGIN is
                        // suppressed. END is then decided separately, by the area at that later
                        // moment.
                        ExcessiveIdleStartTime_Utc = DateTime.MinValue;

                        var okToSendExcessiveIdle = true;
                        if (AppState.ConfigModules.AreaSettings.TryGetAreaSetting(AppState.Location.Current.AreaNumber, out var areaSetting)
                            && areaSetting.IgnoreExcessiveIdleEvents)
                        {
                            okToSendExcessiveIdle = false;
                        }

                        if (IsRealAlarmTriggered)
                        {
                            okToSendExcessiveIdle = true;
                        }

                        if (okToSendExcessiveIdle)
                        {
                            AppState.CommsUdp.SendStatusReport(MessageType.EXCESSIVE_IDLE_BEGIN_EVENT);
                        }

                        ExcessiveIdleStarted = true;
                    }
                }
            }
        }

        /// <summary>
        /// The selected number follows the physical position, with a rank taking precedence over an
        /// area; outside both it is left unchanged.
        /// </summary>
        private void Location_PhysicalAreaChanged(object sender, LocationData locationData)
        {
            if (locationData.IsInAPlottableRank)
            {
                SelectedAreaRankNumber = locationData.RankNumber;
            }
            else if (locationData.IsInAPlottableArea)
            {
                SelectedAreaRankNumber = locationData.AreaNumber;
            }

            // During a Leaving auto-deplot with its expiry timer running, being at a different
            // area or rank than the auto-deplot's moves it to the blocked state.
            if (AutoDeplotState != null && AutoDeplotState.TimerState == AutoDeplotTimerState.Leaving && _AutoDeplotExpiryTimer.IsRunning)
            {
                if (AppState.Location.Current.AreaRankNumber != AutoDeplotState.AreaRankNumber)
                {
                    AutoDeplot_TryGoToBlockedState();
                }
            }
        }



        /// <summary>
        /// On reconnect, the roof light is re-sent the current on or off state and the soft meter's
        /// tariff.
        /// </summary>
        private void Devices_RoofLightControlConnectionStatusChanged(object sender, bool isConnected)
        {
            if (isConnected)
            {
                AppState.Devices.SetRoofLight(IsRoofLightOn, AppState.SoftMeter.TariffNumber);
            }
        }

        /// <summary>
        /// While a downloaded version exists, each tick re-offers the install, but only off a job,
        /// with no real alarm and with install permission. The notification is skipped when one
        /// with the same title is active, or for admins. The timer stops once no downloaded version
        /// remains.
        /// </summary>
        private void ExecuteAppUpdateTimer_Tick()
        {
            if (AppState.NativeSystem.IsNewAppVersionDownloaded)
            {
                if (!AppState.Jobs.IsOnJob && !IsRealAlarmTriggered && AppState.Permissions.InstallPackages.IsGranted)
                {
                    MessageResponse[] responses = { new MessageResponse
                    (
                        AppState.Language.Acknowledge, BaseViewModel.Color_Confirm,
                        () => { this.ExecuteAppUpdate(); }
                    )};
                    if (!AppState.Messages.HasActiveMessageTitle(AppState.Language.A_new_version_of_this_app_is_being_downloaded) && !GlobalState.IsAdmin)
                    {
                        AppState.Messages.DisplayImmediateNotification(AppState.Language.A_new_version_of_this_app_is_being_downloaded, AppState.Language.You_will_be_prompted_to_install_it_when_the_download_is_complete, responses, doNotShowAgainFor: -1);
                    }
                }
            }
            else
            {
                _ExectuteAppUpdateTimer.Stop();
            }
        }

        /// <summary>
        /// Installs the downloaded version, as the home page's install command does; the caller has
        /// already checked the install permission.
        /// </summary>
        private void ExecuteAppUpdate()
        {
            // The start notification is sent before the install is attempted, so it goes out
            // whatever TryExecuteApkInstall returns.
            AppState.CommsUdp.SendEventNotificationWithMessage(EventNotification.EventType.SoftwareUpdate, EventNotification.ActionType.Started, AppState.Storage.DownloadedAppVersion);
            AppState.NativeSystem.TryExecuteApkInstall(AppState.Storage.DownloadedAppVersion);
        }

        private void RuntimeStatsTimer_Tick()
        {
            AppState.CommsUdp.SendRuntimeInfo(Int64.MinValue, Int64.MinValue);
        }

        /// <summary>
        /// Status is raised on every tick so the penalty display refreshes. The tick that finds the
        /// penalty over stops the timer and still raises status once.
        /// </summary>
        private void PenaltyTimer_Tick()
        {
            if (!IsOnPenalty)
            {
                _PenaltyTimer.Stop();
            }

            VehicleStatusChanged?.Invoke(this, VehicleStatus);
        }

        /// <summary>
        /// Remaining seconds are persisted only at multiples of _MinimumAutoPlotInterval_s. For
        /// example, with 30 the values 90, 60 and 30 are saved. Zero is written by
        /// WideOfPlottedArea_TimeUp instead.
        /// </summary>
        private void WideOfPlottedArea_Tick(int remainingSeconds)
        {
            _WideOfPlottedAreaSeconds = remainingSeconds;
            this.VehicleStatusChanged?.Invoke(this, this.VehicleStatus);

            if (remainingSeconds > 0 && remainingSeconds % _MinimumAutoPlotInterval_s == 0)
            {
                AppState.Storage.WideAreaDeplotRemainingTimeSeconds = remainingSeconds;
            }
        }

        /// <summary>
        /// Expiry always deplots and clears the wide state first. An auto-plot into the current
        /// area follows only when connected to both the internet and the base, and when CanAutoPlot
        /// allows it.
        /// </summary>
        private void WideOfPlottedArea_TimeUp()
        {
            AppState.Storage.WideAreaDeplotRemainingTimeSeconds = 0;
            AppState.CommsUdp.SendDeplotRequest(DeplotType.WidePlotTimeExpired);
            IsWideOfStandardPlot = false;
            this.VehicleStatusChanged?.Invoke(this, this.VehicleStatus);
            if (!AppState.HasInternetConnection || !AppState.CommsUdp.IsConnectedToBase)
            {
                return;
            }

            if (TryGetCurrentPlot(out var currentPlot)
                && CanAutoPlot(currentPlot, AppState.Location.Current) && AppState.HasInternetConnection && AppState.CommsUdp.IsConnectedToBase)
            {
                if (SelectedAutoPlotType == AutoPlotType.AreaBoundary)
                {
                    AppState.CommsUdp.SendPlotRequest(AppState.Location.Current.AreaNumber, false, PlotRequest.SpecialPlotTypes.AutoPlotOnChangeOfAreaBoundary, false, false);
                }
                else if (SelectedAutoPlotType == AutoPlotType.WideOfPlotRestriction)
                {
                    AppState.CommsUdp.SendPlotRequest(AppState.Location.Current.AreaNumber, false, PlotRequest.SpecialPlotTypes.AutoPlotOnChangeOfAreaBoundaryRestriction, false, false);
                }
            }
        }

        /// <summary>
        /// SaveDispatchStatus turns this mirrored count into SoonToClearExpiry_UTC.
        /// </summary>
        private void SoonToClear_Tick(int remainingSeconds)
        {
            SoonToClearTimeRemaining_Seconds = remainingSeconds;
        }

        /// <summary>
        /// Expiry deplots only if still soon-to-clear plotted. Off a job, the standard meter-off
        /// plot action then runs.
        /// </summary>
        private void SoonToClearTimer_TimeUp()
        {
            if (IsSoonToClearPlotted)
            {
                AppState.CommsUdp.SendDeplotRequest(DeplotType.SoonToClearPlotTimerExpired);
                if (!AppState.Jobs.IsOnJob)
                {
                    StandardMeterOffPlotAction(workJustBegan: false);
                }
            }
        }

        /// <summary>
        /// SaveDispatchStatus turns this mirrored count into UnrestrictiveForwardPlotExpiry_UTC.
        /// </summary>
        private void UnrestrictiveForwardPlot_Tick(int remainingSeconds)
        {
            UnrestrictiveForwardPlotTimeRemaining_Seconds = remainingSeconds;
        }

        /// <summary>
        /// Expiry deplots unconditionally. FinishOnHold checks whether this timer is still running
        /// when deciding how to end a hold.
        /// </summary>
        private void UnrestrictiveForwardPlot_TimeUp()
        {
            AppState.CommsUdp.SendDeplotRequest(DeplotType.UnrestrictiveForwardPlotTimerExpired);
        }

        /// <summary>
        /// SaveDispatchStatus turns this mirrored count into ShortJobRewardExpiry_UTC.
        /// </summary>
        private void ShortJobReward_Tick(int remainingSeconds)
        {
            ShortJobRewardTimeRemaining_Seconds = remainingSeconds;
        }

        /// <summary>
        /// An expired reward clears any forward plot, with a message naming its area; without a
        /// forward plot nothing happens.
        /// </summary>
        private void ShortJobReward_TimeUp()
        {
            if (TryGetForwardPlot(out var forwardPlot))
            {
                AppState.Messages.EnqueueGenericMessage(AppState.Language.Your_Short_Trip_Reward_Plot_in + forwardPlot.AreaRankNumberText + AppState.Language.has_expired);
                ClearForwardPlot();
            }
        }

        private void PendingDriverFixedPrice_Tick(int remainingSeconds)
        {
            DriverFixedPriceTimeRemaining_Seconds = remainingSeconds;
        }

        /// <summary>
        /// CancelPendingDriverFixedPrice already raises OnDriverFixedPriceChanged, so subscribers
        /// receive it twice on each expiry.
        /// </summary>
        private void PendingDriverFixedPrice_TimeUp()
        {
            CancelPendingDriverFixedPrice();
            AppState.Messages.DisplayImmediateNotification(AppState.Language.Driver_Set_Price_Has_Expired, "");
            OnDriverFixedPriceChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// HoldTimeRemaining is converted from minutes to one-second ticks; for example, 10 gives
        /// 600. Starting reports the full seconds to HoldTimerChanged, and stopping reports 0.
        /// </summary>
        public void ToggleOnHoldTimer(bool start)
        {
            if (start)
            {
                int maxTicks = HoldTimeRemaining * 60;
                _HoldTimer.MaxTicks = maxTicks;
                _HoldTimer.Restart(runInitial: false);
                HoldTimerChanged?.Invoke(this, maxTicks);
            }
            else
            {
                _HoldTimer.Stop();
                HoldTimerChanged?.Invoke(this, 0);
            }
        }

        private void HoldTimerTick(int secondsRemaining)
        {
            HoldTimerChanged?.Invoke(this, secondsRemaining);
        }

        /// <summary>
        /// FinishOnHold runs before the final 0 is reported.
        /// </summary>
        private void HoldTimerEnd()
        {
            FinishOnHold();
            HoldTimerChanged?.Invoke(this, 0);
        }

        /// <summary>
        /// Does nothing unless on hold. With a plot, HoldTimeRemaining is zeroed, the plot type
        /// decides the outcome, and the method returns without CheckPlotConfirmation or an off-hold
        /// request. Only without a plot are those two sent.
        /// </summary>
        public void FinishOnHold()
        {
            if (this.IsOnHold)
            {
                if (TryGetCurrentPlot(out var plot))
                {
                    this.HoldTimeRemaining = 0;
                    LocationData pos = AppState.Location.Current;
                    switch (plot.PlotType)
                    {
                        // If the forward plot window ran out during the hold, a deplot is sent. If
                        // it is still running and the vehicle is within distance, a real plot is
                        // attempted. If it is running but the vehicle is outside distance, nothing
                        // is sent.
                        case PlotData.PlotTypeEnum.UnrestrictiveForwardPlot:
                            if (!_UnrestrictiveForwardPlotTimer.IsRunning)
                            {
                                AppState.CommsUdp.SendDeplotRequest(DeplotType.OffHold_UnrestrictiveForwardPlotTimerExpired);
                            }
                            else if (plot.IsWithinPlottingDistance(pos.MifXY))
                            {
                                _UnrestrictiveForwardPlotTimer.Stop();
                                TryPlot(plot.AreaRankNumber);
                            }
                            break;
                        case PlotData.PlotTypeEnum.SoonToClear:
                            break;
                        case PlotData.PlotTypeEnum.StandardPlot:
                        case PlotData.PlotTypeEnum.PriorityPlot:
                            // Within distance, or while the wide timer is still running, the area
                            // is re-plotted, as non-priority even for a priority plot. Otherwise
                            // the auto-plot type decides between an area plot request and an
                            // OffHold_WideOfPlot deplot.
                            if (plot.IsWithinPlottingDistance(pos.MifXY) || _WideOfPlottedAreaTimer.IsRunning)
                            {
                                TryPlot(plot.AreaRankNumber, false);
                                break;
                            }
                            if (this.CanAutoPlot(plot, pos))
                            {
                                if (this.SelectedAutoPlotType == AutoPlotType.AreaBoundary)
                                {
                                    AppState.CommsUdp.SendPlotRequest(pos.AreaNumber, false, PlotRequest.SpecialPlotTypes.AutoPlotOnChangeOfAreaBoundary, false, false);
                                    return;
                                }
                                if (this.SelectedAutoPlotType == AutoPlotType.WideOfPlotRestriction)
                                {
                                    AppState.CommsUdp.SendPlotRequest(pos.AreaNumber, false, PlotRequest.SpecialPlotTypes.AutoPlotOnChangeOfAreaBoundaryRestriction, false, false);
                                    return;
                                }
                                AppState.CommsUdp.SendDeplotRequest(DeplotType.OffHold_WideOfPlot);
                                return;
                            }
                            AppState.CommsUdp.SendDeplotRequest(DeplotType.OffHold_WideOfPlot);
                            break;
                        default:
                            return;
                    }
                    return;
                }
                this.CheckPlotConfirmation();
                AppState.CommsUdp.SendOnHoldRequest(false);
            }
        }

        private void WorkingMinutesLeft_Tick(int remainingMinutes)
        {
            WorkingMinutesLeft = remainingMinutes;
        }

        /// <summary>
        /// Expiry shows a message the driver cannot dismiss, marks the session expired, deplots if
        /// plotted, and resets work availability clearing both plot and GPS.
        /// </summary>
        private void WorkingMinutesLeft_TimeUp()
        {
            string message = "The Logon Session Has Expired.";
            string title = "Logon Session Expired";
            AppState.Messages.EnqueueGenericMessage(title, message, canUserDismiss: false, playMessageSound: true, doNotShowAgainFor: 20);
            IsLogonSessionExpired = true;
            if (IsPlotted)
            {
                AppState.CommsUdp.SendDeplotRequest(DeplotType.LogonSessionExpired);
            }

            ResetWorkAvailability(WorkResetType.ClearPlotAndGps, "Logon Session Expired");
        }

        /// <summary>
        /// The limit comes from StreetHailTimerMinutes in ConfigurationSettings_ConfigSetAdded.
        /// </summary>
        public void StartStreetHailTimer()
        {
            _StreetHailTimer.Start(false, false);
        }

        /// <summary>
        /// Zeroes the backing field directly, not through the StreetHailTimerRemainingMinutes
        /// property that the tick handler sets.
        /// </summary>
        public void ClearStreetHailTimer()
        {
            _StreetHailTimer.Stop();
            _StreeHailTimerRemainingMinutes = 0;
        }

        public bool IsStreetHailTimerRunning => _StreetHailTimer.IsRunning;

        private void StreetHailTimer_Tick(int remainingMinutes)
        {
            StreetHailTimerRemainingMinutes = remainingMinutes;
        }

        /// <summary>
        /// Expiry follows the same pattern as session expiry: a dismissable message, a deplot if
        /// plotted, then a reset of plot and GPS.
        /// </summary>
        private void StreetHailTimer_TimeUp()
        {
            AppState.Messages.EnqueueGenericMessage(AppState.Language.Street_Hail_Timer_Expired, AppState.Language.Street_Hail_Timer_has_expired, canUserDismiss: true, playMessageSound: false, doNotShowAgainFor: -1);
            if (IsPlotted)
            {
                AppState.CommsUdp.SendDeplotRequest(DeplotType.StreetHailTimerExpired);
            }

            ResetWorkAvailability(WorkResetType.ClearPlotAndGps, "Street Hail Timer Expired");
        }

        /// <summary>
        /// When plot confirmation is not required, expiry does nothing. When it is, the
        /// ask-to-replot timer starts.
        /// </summary>
        private void DriverConfirmPlotTimer_TimeUp()
        {
            if (AppState.ConfigModules.VehicleSettings.PlotSettings.DriverMustConfirmPlot)
            {
                _AskDriverToReplotTimer.Start();
            }
        }
    }
}
