/*
 * Builds the driver-facing status line and holds the plot, vacancy, penalty, fixed-price and
 * identity state of the vehicle. It also moves the vehicle between plotted, forward-plotted and
 * GPS-available states. SetCurrentPlot, SetForwardPlot, TryGoGPSWorkAvailable and
 * ResetWorkAvailability change the current plot, the forward plot and the VehicleStatus flags
 * together, stamp vacant and plot times, and some of them send a status report through
 * AppState.CommsUdp. Many setters raise VehicleStatusChanged so listeners can re-read
 * VehicleStatusString, which returns the text of the first condition that holds from a fixed
 * priority list. DateTime.MaxValue in VacantTimeSet_Utc marks that no vacant time is running, and
 * the vacant and plot timestamps are persisted only while logged on.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text.Json.Serialization;
using MvvmCross;
using Serilog;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.State
{
    public sealed partial class VehicleState
    {
        public string VehicleStatusString
        {
            // Each check returns at once, so the order below is the priority: connectivity, PIN
            // request, alarm test, login, current job, external job, fixed price, base link,
            // penalty, inhibit, hardware, plot, forward plot, GPS, then plain off or on duty.
            get
            {
                // Checked first, so with no internet no other state is ever shown, not even an
                // active job.
                if (!AppState.HasInternetConnection)
                {
                    return AppState.Language.NoInternetConnectivity;
                }

                // The PIN prompt shows only while the base link is up and the countdown is above
                // zero; at zero or when disconnected the chain falls through to the next checks.
                if (IsWaitingPinRequestedJob && AppState.CommsUdp.IsConnectedToBase && this._TimeoutInSeconds > 0)
                {
                    return _RequestJobPinMessage;
                }

                if (this.IsInTestAlarmMode)
                {
                    return AppState.Language.ALARM_TEST;
                }

                if (this.IsAwaitingLoginResponse)
                {
                    return AppState.Language.Attempting_Login;
                }

                // With a current job, plot, GPS, penalty and inhibit states appear only as a
                // suffix on the trip text, and the base-link message further down is never
                // reached.
                if (AppState.Jobs.TryGetCurrentJob(out var oj))
                {
                    string currentJobString;
                    // Unallocated or Allocated but Car not mobile
                    if (AppState.Jobs.CanDisplayJobToDriver(oj))
                    {
                        // The job number is shown only when the job may be displayed to the
                        // driver; for job 4521 this gives the On_Trip text followed by " #4521".
                        currentJobString = AppState.Language.On_Trip + " #" + oj.JobPacket.JobNumber;
                    }
                    else
                    {
                        currentJobString = AppState.Language.On_Trip;
                    }

                    // The suffix branches are exclusive: any current plot blocks the GPS, penalty
                    // and inhibit suffixes, even when the plot is neither soon-to-clear nor a
                    // standard plot with the hail timer running and so adds nothing.
                    if (this.TryGetCurrentPlot(out var plot))
                    {
                        if (plot.IsSoonToClear)
                        {
                            currentJobString = $"{currentJobString} — {AppState.Language.STC}: {plot.AreaRankNumberText} ({plot.PositionText}) — {TimeSpan.FromSeconds(this.SoonToClearTimeRemaining_Seconds).ToStringWithHoursIfPresent()}";
                        }
                        else if (plot.IsStandardPlot && this._StreetHailTimer.IsRunning)
                        {
                            currentJobString = $"{currentJobString} — {AppState.Language.On_Duty}: {plot.AreaRankNumberText} ({plot.PositionText}) — {string.Format("{0} {1}", this.StreetHailTimerRemainingMinutes, AppState.Language.Minutes_Short)}";
                        }
                    }
                    else if (this.IsGpsWorkAvailable)
                    {
                        if (this._StreetHailTimer.IsRunning)
                        {
                            // IsHideVacantTime drops the minute count and leaves only the GPS hail
                            // label.
                            currentJobString = AppState.ConfigModules.VehicleSettings.PlotSettings.IsHideVacantTime ? $"{currentJobString} — {AppState.Language.GPS_Hail}" : $"{currentJobString} — {string.Format("{0} {1} {2}", AppState.Language.GPS_Hail, this.StreetHailTimerRemainingMinutes, AppState.Language.Minutes_Short)}";
                        }
                        else
                        {
                            currentJobString += $" — {AppState.Language.On_Duty}";
                        }
                    }
                    else if (IsOnPenalty)
                    {
                        currentJobString = $"{currentJobString} — {AppState.Language.Plot_Penalty}: {TimeSpan.FromSeconds(this.PenaltyTimeRemaining_seconds).ToStringWithHoursIfPresent()}";
                    }
                    else if (this.IsInhibited)
                    {
                        // A positive InhibitSeconds shows a countdown; with no seconds left but an
                        // expected end later than DateTime.MinValue, the base is still to answer;
                        // otherwise only the inhibited label is shown.
                        currentJobString += $" — {(this.InhibitSeconds > 0 ? $"{AppState.Language.DriverInhibited}: {TimeSpan.FromSeconds(this.InhibitSeconds).ToStringWithHoursIfPresent()}" : (this._ExpectedInhibitEnd_UTC > DateTime.MinValue ? $"{AppState.Language.DriverInhibited}: {AppState.Language.Awaiting_response_from_base}" : AppState.Language.DriverInhibited))}";
                    }

                    return currentJobString;
                }
                
                // Reached only with no current job in AppState.Jobs.
                if (AppState.Jobs.IsOnExternalJob)
                {
                    return AppState.Language.On_External_Trip;
                }

                // A pending price is any value above zero and is shown ahead of the base-link
                // check, so it still shows while disconnected from base.
                if (this.IsDriverFixedPricePending)
                {
                    string driverFixedPriceString = AppState.Language.Set_Price + " " + Money.DecimalToCurrencyString(this.PendingDriverFixedPrice, AppState.CurrentCulture, false);

                    // The "for" countdown is appended only while time remains; at zero only the
                    // price is shown.
                    if (this._DriverFixedPriceTimeRemaining_Seconds > 0)
                    {
                        driverFixedPriceString += $" {AppState.Language.For} {TimeSpan.FromSeconds(this.DriverFixedPriceTimeRemaining_Seconds).ToStringWithHoursIfPresent()}";
                    }

                    return driverFixedPriceString;
                }

                // Every state below this point is shown only while connected to base.
                if (!AppState.CommsUdp.IsConnectedToBase)
                {
                    return AppState.Language.No_base_connectivity;
                }

                if (this.IsOnPenalty)
                {
                    return $"{AppState.Language.Plot_Penalty}: {TimeSpan.FromSeconds(this.PenaltyTimeRemaining_seconds).ToStringWithHoursIfPresent()}";
                }

                if (this.IsInhibited)
                {
                    // At zero or below only the label is shown; for 90 seconds the label is
                    // followed by the formatted 90-second span.
                    return this.InhibitSeconds <= 0 ? AppState.Language.DriverInhibited : $"{AppState.Language.DriverInhibited}: {TimeSpan.FromSeconds(this.InhibitSeconds).ToStringWithHoursIfPresent()}";
                }

                // Admin users skip this message and fall through to the plot and GPS states.
                if (IsHardwareProhibited && !GlobalState.IsAdmin)
                {
                    return AppState.Language.No_Meter_Connection_Deplotted;
                }

                if (this.TryGetCurrentPlot(out var plotData))
                {
                    string plottedString;
                    // Soon-to-clear, forward and wide-of-plot states each return their own text;
                    // only the remaining case takes the On_Duty prefix at the end.
                    if (plotData.IsSoonToClear)
                    {
                        return $"{AppState.Language.Soon_To_Clear}: {plotData.AreaRankNumberText} ({plotData.PositionText}) — {TimeSpan.FromSeconds(SoonToClearTimeRemaining_Seconds).ToStringWithHoursIfPresent()}";
                    }
                    else if (plotData.IsUnrestrictiveForwardPlot)
                    {
                        // The countdown is shown only while time remains on the forward plot
                        // timer.
                        return this.UnrestrictiveForwardPlotTimeRemaining_Seconds <= 0
                            ? $"{AppState.Language.Forward_Plot}: {plotData.AreaRankNumberText} ({plotData.PositionText})"
                            : $"{AppState.Language.Forward_Plot}: {plotData.AreaRankNumberText} ({plotData.PositionText}) — {TimeSpan.FromSeconds(UnrestrictiveForwardPlotTimeRemaining_Seconds).ToStringWithHoursIfPresent()}";
                    }
                    else if (this.IsWideOfStandardPlot)
                    {
                        // When wide of the plot without a valid fix, the reason shown is fake GPS
                        // only if fake locations are not allowed; otherwise no signal. Both give
                        // the deplot countdown from _WideOfPlottedAreaSeconds.
                        if (!AppState.Location.IsGpsValid)
                        {
                            if (AppState.Location.FakeGPSDetected && !this.AllowFakeGPSLocations)
                            {
                                return $"{AppState.Language.Fake_GPS_Detected} {string.Format(AppState.Language.Deplot_in, plotData.AreaRankNumberText, TimeSpan.FromSeconds(_WideOfPlottedAreaSeconds).ToStringWithHoursIfPresent())}";
                            }
                            else
                            {
                                return $"{AppState.Language.No_GPS_Signal} {string.Format(AppState.Language.Deplot_in, plotData.AreaRankNumberText, TimeSpan.FromSeconds(_WideOfPlottedAreaSeconds).ToStringWithHoursIfPresent())}";
                            }
                        }

                        return string.Format(AppState.Language.Wide_Deplot, plotData.AreaRankNumberText, TimeSpan.FromSeconds(_WideOfPlottedAreaSeconds).ToStringWithHoursIfPresent());
                    }
                    else
                    {
                        // Ranks and areas use different format strings, each given the position
                        // text and the number-and-name text.
                        plottedString = plotData.IsRank
                            ? string.Format(AppState.Language.Position_in_Rank, plotData.PositionText, plotData.NumberAndNameText)
                            : string.Format(AppState.Language.Position_in_Area, plotData.PositionText, plotData.NumberAndNameText);
                    }
                    return AppState.Language.On_Duty + " — " + plottedString;
                }

                if(TryGetForwardPlot(out var fwd_plot))
                {
                    // While the short job reward timer runs, the priority forward plot text and
                    // its countdown replace the plain forward plot line.
                    return !this._ShortJobRewardTimer.IsRunning ? $"{AppState.Language.On_Duty} — {AppState.Language.Forward_Plot}: {fwd_plot.AreaRankNumberAndNameText}" : AppState.Language.Priority_Forward_Plot + fwd_plot.AreaRankNumberText + " — " + TimeSpan.FromSeconds(this.ShortJobRewardTimeRemaining_Seconds).ToStringWithHoursIfPresent();
                }

                // Admins and vehicles with the GPS-lost override skip the no-GPS messages and get
                // the plain duty state.
                if (!AppState.Location.IsGpsValid && !GlobalState.IsAdmin && !this.IsGpsLostAreaOverride)
                {
                    return AppState.Location.FakeGPSDetected && !this.AllowFakeGPSLocations
                        ? AppState.Language.Fake_GPS_Detected_Unable_to_Plot
                        : AppState.Language.No_GPS_Signal_Unable_to_Plot;
                }

                // Final fallback: on or off duty depending only on GPS work availability.
                return !this.IsGpsWorkAvailable ? AppState.Language.Off_Duty : AppState.Language.On_Duty;
            }
        }
        public short CurrentPlotAreaRankNumber
        {
            get
            {
                var plot = this.TryGetCurrentPlot(out var cp) ? cp : default;
                // With no current plot this returns short.MinValue, not the 0 that
                // PlottedAreaRankNumber uses, so callers must compare against the sentinel of the
                // property they read.
                return plot?.AreaRankNumber ?? short.MinValue;
            }
        }
        public short CurrentForwardPlotAreaRankNumber
        {
            get
            {
                var plot = this.TryGetForwardPlot(out var fp) ? fp : default;
                // Same short.MinValue sentinel when there is no forward plot.
                return plot?.AreaRankNumber ?? short.MinValue;
            }
        }
        public bool ShowCarsInFront
        {
            get
            {
                var plot = this.TryGetCurrentPlot(out var cp) ? cp : default;
                // False when there is no current plot.
                return plot != null && plot.HasCarsInFront;
            }
        }
        /// <summary>
        /// Allows the GPS Work for Hail to be re-enabled following a possible Privilege change
        /// </summary>
        /// <param name="reason">Represents the place in code where this method is called.</param>
        /// <returns>'True' if GPS Work is enabled, otherwise 'False'</returns>
        public bool TryGoGPSWorkAvailable(string reason = "")
        {
            bool changed = false;

            // All three conditions must hold; otherwise nothing changes, but the call is still
            // logged and reported and the current availability is returned.
            if (!IsGpsWorkAvailable && IsDispatchWorkPermitted && IsGpsWorkAllowedForCurrentPlotPrivilege)
            {
                changed = true;

                // Goes through the VehicleStatus setter, which saves the dispatch status and
                // raises VehicleStatusChanged. That setter sees the old state, so it may set
                // VacantTimeSet_Utc to MaxValue first, and the check below then replaces it with
                // now.
                VehicleStatus |= VehicleStatusFlag.AVAILABLE_FOR_GPS_WORK;

                // MaxValue means no vacant time is running, so an existing vacant time is kept and
                // only a missing one starts now.
                if (VacantTimeSet_Utc == DateTime.MaxValue)
                {
                    VacantTimeSet_Utc = DateTime.UtcNow;
                }

                // Keeps the previous vacant time from being later than the current one.
                if (PreviousVacantTimeSet_Utc > VacantTimeSet_Utc)
                {
                    PreviousVacantTimeSet_Utc = VacantTimeSet_Utc;
                }

                CheckPlotConfirmation();
                // The base is told of the new availability only when the flag was actually added.
                AppState.CommsUdp.SendStatusReport(MessageType.STATUS_REPORT);
            }

            Logger.LogInformation("Plot", $"TryGoGPSWorkAvailable: reason: {reason}, changed: {changed}, IsGPSAvailable: {IsGpsWorkAvailable}", LogPriority.High);
            AppState.AppAnalytics.Report(AppAnalyticsEvent.GoGPSWorkAvailable, new object[] { reason, IsGpsWorkAvailable });
            return IsGpsWorkAvailable;
        }
        public void SetCurrentPlot(PlotData newPlot)
        {
            // Plotting is refused outright while the auto-clicker policy is violated; no plot,
            // flag or timer is touched.
            if (AppState.IsViolatingAutoClickerPolicy)
            {
                AppState.Messages.DisplayImmediateNotification(string.Empty, "Please remove any Auto-Clicker applications and turn off Accessibility Services to Plot");
                Logger.LogInformation("AccessibiliyService", "SetCurrentPlot: Accessibility Service detected");
                return;
            }

            // A null plot or an area or rank number of 0 or below does nothing at all; clearing a
            // plot goes through ResetWorkAvailability instead.
            if (newPlot != null && newPlot.AreaRankNumber > 0)
            {
                // Position is updated on every call, even when the same plot is sent again,
                // whereas the block below runs only when the area or plot type changes.
                UpdatePlotPosition(newPlot.AreaRankNumber, newPlot.PositionForFleet, newPlot.IsPriorityPlot, processOnboardJobs: false);
                CancelPlotConfirmation();

                var oldPlot = CurrentPlot;

                // A first plot, a new area or rank, or the same area with another plot type counts
                // as a change; a repeat of the same plot skips the timer and flag resets.
                if (oldPlot == null || oldPlot.AreaRankNumber != newPlot.AreaRankNumber || oldPlot.PlotType != newPlot.PlotType)
                {
					// Priority attempts restart at the configured maximum for each new plot.
					this.RemainingPriorityPlotAttempts = AppState.ConfigModules.VehicleSettings.PlotSettings.MaximumDriverPointsPriorityPlots;

                    // Timers of the previous plot type are stopped so they cannot keep counting on
                    // the new plot.
                    _SoonToClearTimer.Stop();
                    _UnrestrictiveForwardPlotTimer.Stop();
                    _ShortJobRewardTimer.Stop();

                    // Reset Auto Deplot
                    if (this.CurrentPlot != null && this.CurrentPlot.IsStandardPlot
                        && CurrentPlot.AreaRankNumber == this.AutoDeplotState.AreaRankNumber && this.AutoDeplotState.TimerState == AutoDeplotTimerState.Plotted && this._AutoDeplotExpiryTimer.IsRunning)
                    {
                        // CurrentPlot still holds the old plot here, so this disables and persists
                        // the end of an auto-deplot countdown that belongs to the plot being left.
                        this.AutoDeplot_SetState(AutoDeplotTimerState.Disabled, 0);
                        this.AutoDeplot_PersistState();
                    }

                    CurrentPlot = newPlot;

                    // A current plot and a forward plot are not kept together; this also raises
                    // VehicleStatusChanged.
                    ClearForwardPlot();

                    switch (CurrentPlot.PlotType)
                    {
                        // Soon-to-clear only starts its timer and does not try to make the vehicle
                        // available for GPS work.
                        case PlotData.PlotTypeEnum.SoonToClear: _SoonToClearTimer.Start(false, false); break;
                        case PlotData.PlotTypeEnum.UnrestrictiveForwardPlot:
                            TryGoGPSWorkAvailable("SetCurrentPlot");

                            // The forward plot timer is started only when it has a tick limit;
                            // with MaxTicks of 0 the forward plot has no countdown.
                            if (this._UnrestrictiveForwardPlotTimer.MaxTicks != 0)
                            {
                                this._UnrestrictiveForwardPlotTimer.Start(false, false);
                            }
                            break;
                        default:
                            TryGoGPSWorkAvailable("SetCurrentPlot");

                            // Only this default case restamps the plot time.
                            PlotTimeSet_Utc = DateTime.UtcNow;
                            break;
                    }

                    // Adds the rank or area flag through the VehicleStatus setter, which saves and
                    // raises the change event.
                    VehicleStatus |= CurrentPlot.IsRank ? VehicleStatusFlag.RANK_PLOTTED : VehicleStatusFlag.AREA_PLOTTED;

                    // Auto Deplot Initiation
                    if (this.CurrentPlot.IsStandardPlot)
                    {
                        // An auto-deplot countdown starts only for a standard plot whose area has
                        // a setting with AutoDeplotTime15Seconds above zero.
                        if (AppState.ConfigModules.AreaSettings.TryGetAreaSetting(this.CurrentPlot.AreaRankNumber, out AreaSetting areaSetting) && areaSetting.AutoDeplotTime15Seconds > 0)
                        {
                            this.AutoDeplotState.AreaRankNumber = this.CurrentPlot.AreaRankNumber;
                            this.AutoDeplot_SetState(AutoDeplotTimerState.Plotted, areaSetting.AutoDeplotTime15Seconds);
                            this.AutoDeplot_PersistState();
                        }
                    }
                }

                if (newPlot.IsPriorityPlot)
                {
                    // Runs on every priority plot call, including repeats: with a maximum of 3, a
                    // new priority plot resets to 3 and then gives 2, and resending it gives 1.
                    RemainingPriorityPlotAttempts--;
                }

                // Plot confirmation is checked again each call, after CancelPlotConfirmation ran
                // above.
                CheckPlotConfirmation();

                VehicleStatusChanged?.Invoke(this, VehicleStatus);

                SaveDispatchStatus();
            }
        }

        public bool CanAutoPlot(PlotData currentPlot, LocationData currentLocation)
        {
            // All four must hold. currentPlot is dereferenced, so it must not be null. With a
            // non-default auto-plot type, the setting not disabling it, and the vehicle in
            // plottable area 12 while plotted in 7, this returns true.
            return SelectedAutoPlotType != AutoPlotType.Default
                        && !AppState.ConfigModules.VehicleSettings.PlotSettings.IsDisableAutoPlotOnChangeOfArea
                        && currentLocation.IsInAPlottableArea
                        && currentLocation.AreaNumber != currentPlot.AreaRankNumber;
        }
        public void SetForwardPlot(AreaData areaData)
        {
            var oldPlot = _ForwardPlot;
            // The old value is kept only to tell whether the forward area changed.
            _ForwardPlot = areaData;

            if (_ForwardPlot != null)
            {
                // Setting a forward plot also tries to make the vehicle available for GPS work;
                // passing null only clears the field and raises the event.
                TryGoGPSWorkAvailable("SetForwardPlot");

                if (this.IsPlotted)
                {
                    // While still plotted, the base is asked to deplot with the forward-plot type,
                    // and the plot time is left alone.
                    AppState.CommsUdp.SendDeplotRequest(DeplotType.ForwardPlot);
                }
                else if (oldPlot == null || oldPlot.AreaRankNumber != _ForwardPlot.AreaRankNumber)
                {
                    // When not plotted, the plot time restarts only if the forward area is new;
                    // setting the same area again keeps the earlier time.
                    PlotTimeSet_Utc = DateTime.UtcNow;
                }
            }

            VehicleStatusChanged?.Invoke(this, VehicleStatus);
        }
        public void ResetWorkAvailability(WorkResetType resetType, string reason = "")
        {
            // Works on a local copy so that the VehicleStatus setter, with its save and event,
            // runs at most once, and only if the flags really change.
            VehicleStatusFlag status = VehicleStatus;

            // Every reset type drops GPS request and availability.
            status &= ~VehicleStatusFlag.REQUESTING_GPS_WORK;
            status &= ~VehicleStatusFlag.AVAILABLE_FOR_GPS_WORK;

            // Clear Auto Deplot State
            if (this.CurrentPlot != null && this.CurrentPlot.IsStandardPlot
                && CurrentPlot.AreaRankNumber == this.AutoDeplotState.AreaRankNumber && this.AutoDeplotState.TimerState == AutoDeplotTimerState.Plotted && this._AutoDeplotExpiryTimer.IsRunning)
            {
                // Disables and persists an auto-deplot countdown tied to the plot being cleared.
                this.AutoDeplot_SetState(AutoDeplotTimerState.Disabled, 0);
                this.AutoDeplot_PersistState();
            }

            CurrentPlot = null;

            // Priority attempts are restored to the configured maximum on every reset.
            this.RemainingPriorityPlotAttempts = AppState.ConfigModules.VehicleSettings.PlotSettings.MaximumDriverPointsPriorityPlots;

            if (resetType != WorkResetType.PlotOnly)
            {
                // PlotOnly keeps the unavailable flag, vacant time and forward plot;
                // ClearPlotAndGps clears all three; any other type clears only the plot and the
                // two GPS flags.
                if (resetType == WorkResetType.ClearPlotAndGps)
                {
                    status &= ~VehicleStatusFlag.UNAVAILABLE_FOR_GPS_WORK;

                    // Read before the new status is applied, so it reflects availability before
                    // the reset; the vacant time is kept as the previous one and then marked unset
                    // with MaxValue.
                    if (IsGpsWorkAvailable)
                    {
                        PreviousVacantTimeSet_Utc = VacantTimeSet_Utc;
                        VacantTimeSet_Utc = DateTime.MaxValue;
                    }

                    // The field is cleared directly, so no event comes from it here; the event
                    // below fires only if the flags changed.
                    _ForwardPlot = null;
                }
            }

            // If the flags were already clear, no status report is sent and no event fires, but
            // the plot is still cleared and the status saved.
            if (VehicleStatus != status)
            {
                VehicleStatus = status;

                // Plot confirmation survives only when the city applies the timer to GPS-available
                // vehicles and the vehicle is still available after the new status.
                if (!CitySettings.Instance.ApplyPlotConfirmationTimerToGPSAvailableVehicles || !IsGpsWorkAvailable)
                {
                    CancelPlotConfirmation();
                }

                AppState.CommsUdp.SendStatusReport(MessageType.STATUS_REPORT);

                VehicleStatusChanged?.Invoke(this, VehicleStatus);
            }

            // Saved on every call, whether or not the flags changed.
            SaveDispatchStatus();

            Logger.LogInformation("Plot", $"ResetWorkAvailability: resetType: {resetType}, reason: {reason}", LogPriority.High);
            AppState.AppAnalytics.Report(AppAnalyticsEvent.ResetWorkAvailability, new object[] { resetType, reason }); 
        }
        public void ClearForwardPlot()
        {
            _ForwardPlot = null;

            VehicleStatusChanged?.Invoke(this, VehicleStatus);
        }
        /// <summary>
        /// Plotted means a current plot with an area or rank number above zero.
        /// </summary>
        public bool IsPlotted { get { return PlottedAreaRankNumber > 0; } }
        public short PlottedAreaRankNumber
        {
            get
            {
                PlotData plotData = null;

                if (TryGetCurrentPlot(out PlotData plot))
                {
                    plotData = plot;
                }

                // Returns 0 when there is no current plot.
                return plotData?.AreaRankNumber ?? (short)0;
            }
        }
        public bool IsRankPlotted
        {
            get
            {
                var isRankPlotted = false;

                if (this.TryGetCurrentPlot(out var plot))
                {
                    // Plots with a number of 0 or below do not count, even if marked as ranks.
                    isRankPlotted = plot.IsRank && plot.AreaRankNumber > 0;
                }

                return isRankPlotted;
            }
        }
        public bool IsSoonToClearPlotted
        {
            get
            {
                var isSoonToClearPlotted = false;

                if (this.TryGetCurrentPlot(out var plot))
                {
                    isSoonToClearPlotted = plot.AreaRankNumber > 0 && plot.IsSoonToClear;
                }

                return isSoonToClearPlotted;
            }
        }
        /// <summary>
        /// Depends only on the forward plot field, not on any VehicleStatus flag.
        /// </summary>
        public bool IsForwardPlotted { get { return _ForwardPlot != null; } }
        public bool IsStandardPlotted
        {
            get
            {
                var isStandardPlotted = false;

                if (this.TryGetCurrentPlot(out var plot))
                {
                    isStandardPlotted = plot.AreaRankNumber > 0 && plot.IsStandardPlot;
                }

                return isStandardPlotted;
            }
        }
        public bool IsPriorityPlotted
        {
            get
            {
                var isPriorityPlotted = false;
                if (this.TryGetCurrentPlot(out var plot))
                {
                    isPriorityPlotted = plot.AreaRankNumber > 0 && plot.IsPriorityPlot;
                }

                return isPriorityPlotted;
            }
        }
        public int DriverNumber { get; private set; }
        public int DriverPIN { get; private set; }
        public int DriverID { get; private set; }
        public string DriverFullName
        {
            get
            {
                // Trim removes the separating space when a name part is empty; with both empty the
                // result is an empty string.
                return $"{DriverFirstName} {DriverLastName}".Trim();
            }
        }
        public int VehicleID { get; private set; }
        /// <summary>
        /// The stored last vehicle id counts too, so this stays true after a restart before the
        /// base sends an id.
        /// </summary>
        public bool HasEverReceivedVehicleID { get { return VehicleID > 0 || AppState.StorageSecure.LastRecordedVehicleId > 0; } }
        public int CityId
        {
            get
            {
                return _CityId;
            }
            set
            {
                // Work happens only on a real change; the car number cache is reloaded for the
                // current server address and the new city.
                if (_CityId != value)
                {
                    _CityId = value;

                    // ensure city Id is recorded for the future
                    AppState.Storage.LatestCityId = value;

                    // expose car number cache
                    _CarNumberCache = AppState.Storage.GetCarNumberCache(AppState.StorageSecure.DispatchServerUri, _CityId);
                }
            }
        }
        public int PrimaryFleetSequenceNumber
        {
            get { return _PrimaryFleetSequenceNumber; }
            private set
            {
                // The value is always held, but only positive values are persisted.
                _PrimaryFleetSequenceNumber = value;

                if (value > 0)
                {
                    // ensure fleet number is recorded for the future
                    AppState.Storage.LatestFleetSeq = value;
                }
            }
        }
        public string CarNumber
        {
            get { return _CarNumber; }
            private set
            {
                // Null, empty or whitespace values are ignored, so this setter never clears the
                // car number; a repeated value does not re-run UpdateSettingsAndConfigs.
                if (!string.IsNullOrWhiteSpace(value) && _CarNumber != value)
                {
                    _CarNumber = value;

                    // ensure car number is recorded for the future
                    AppState.Storage.LatestCarNumber = value;

                    UpdateSettingsAndConfigs();
                }
            }
        }
        public string RegistrationNumber
        {
            get { return _RegistrationNumber; }
            private set
            {
                // Same rule as the car number: blank and unchanged values are ignored.
                if (!string.IsNullOrWhiteSpace(value) && RegistrationNumber != value)
                {
                    _RegistrationNumber = value;

                    UpdateSettingsAndConfigs();
                }
            }
        }
        public int FleetPattern { get; set; }
        public bool IsPreShiftReportCompleted { get; set; }
        public bool HasMeterVehicleType { get; set; }
        public byte MeterVehicleType { get; set; }
        public VehicleStatusFlag VehicleStatus
        {
            get { return _VehicleStatus; }
            set
            {
                if (_VehicleStatus != value)
                {
                    // Checked before the new flags are stored, so any of these properties that
                    // read the status see the old value; an idle vehicle gets its vacant time
                    // marked unset.
                    if (!IsPlotted && !IsForwardPlotted && !IsGpsWorkAvailable)
                    {
                        VacantTimeSet_Utc = DateTime.MaxValue;
                    }

                    // Nothing happens for an equal value: no save and no event.
                    _VehicleStatus = value;

                    SaveDispatchStatus();

                    VehicleStatusChanged?.Invoke(this, _VehicleStatus);
                }
            }
        }
        public DateTime VacantTimeSet_Utc
        {
            get { return _VacantTimeSet_Utc; }
            set
            {
                _VacantTimeSet_Utc = value;

                // The in-memory value always changes, but storage is written only while logged on.
                if (IsLoggedOn)
                {
                    AppState.Storage.DriverVacantTime = value;
                }
            }
        }
        public DateTime PreviousVacantTimeSet_Utc
        {
            get { return _PreviousVacantTimeSet_Utc; }
            set
            {
                _PreviousVacantTimeSet_Utc = value;

                if (IsLoggedOn)
                {
                    AppState.Storage.PreviousDriverVacantTime = value;
                }
            }
        }
        public DateTime PlotTimeSet_Utc
        {
            get { return _PlotTimeSet_Utc; }
            set
            {
                _PlotTimeSet_Utc = value;

                if (IsLoggedOn)
                {
                    AppState.Storage.DriverPlotTime = value;
                }
            }
        }
        public int VacantTimeSeconds
        {
            get
            {
                // Whole seconds since the vacant time; a set time 150 seconds ago gives 150, and a
                // set time a few seconds in the future gives 0.
                return Math.Max(0, (int)(DateTime.UtcNow - VacantTimeSet_Utc).TotalSeconds);
            }
        }
        public int VacantTimeMinutes
        {
            get
            {
                // Truncates: 150 seconds vacant gives 2 minutes.
                return Math.Max(0, (int)(DateTime.UtcNow - VacantTimeSet_Utc).TotalMinutes);
            }
        }
        public int PlottedTimeMinutes
        {
            get
            {
                // Same truncation from the plot time; 59 seconds plotted gives 0.
                return Math.Max(0, (int)(DateTime.UtcNow - PlotTimeSet_Utc).TotalMinutes);
            }
        }        
        public bool IsOnPenalty
        {
            get
            {
                // Strictly later than now; a penalty ending exactly now no longer counts.
                return this.PenaltyExpiry_Utc > DateTime.UtcNow;
            }
        }
        public bool IsInhibited => InhibitState.IsInhibited;

        public bool HasOutstandingQuery
        {
            get { return _HasOutstandingQuery; }
            set
            {
                // The event fires only when the value flips.
                if (value != _HasOutstandingQuery)
                {
                    _HasOutstandingQuery = value;

                    OutstandingQueryChanged?.Invoke(this, _HasOutstandingQuery);
                }
            }
        }
        /// <summary>
        /// True only when the call details hold a non-empty number to call.
        /// </summary>
        public bool HasOutstandingCustomerCall { get { return !string.IsNullOrEmpty(OutstandingCustomerCallDetails.NumberToCall); } }
        public CustomerCallDetails OutstandingCustomerCallDetails
        {
            get { return _CustomerCallDetails; }
            set { _CustomerCallDetails = value; }
        }
        public short SelectedAreaRankNumber
        {
            get { return _SelectedAreaRankNumber; }
            set
            {
                // The event fires on every set, even when the value is the same.
                _SelectedAreaRankNumber = value;

                SelectedAreaChanged?.Invoke(this, value);
            }
        }
        private DateTime _PenaltyExpiry_Utc;
        public DateTime PenaltyExpiry_Utc
        {
            get
            {
                return this._PenaltyExpiry_Utc;
            }
            set
            {
                // Only a changed expiry has any effect.
                if (this._PenaltyExpiry_Utc != value)
                {
                    this._PenaltyExpiry_Utc = value;

                    // A future expiry clears the plot and GPS availability and starts the penalty
                    // timer; a past expiry, for example one that lifts a penalty, clears nothing.
                    if (this.IsOnPenalty)
                    {
                        this.ResetWorkAvailability(WorkResetType.ClearPlotAndGps, "penalty");

                        this._PenaltyTimer.Start(false, false);
                    }

                    // Persisted for every change, including expiries already in the past.
                    AppState.Storage.SaveActivePenaltyExpiry(this._PenaltyExpiry_Utc);

                    VehicleStatusChanged?.Invoke(this, VehicleStatus);
                }
            }
        }
        public double PenaltyTimeRemaining_seconds
        {
            // Clamped at zero once the penalty is over.
            get { return Math.Max(0d, (PenaltyExpiry_Utc - DateTime.UtcNow).TotalSeconds); }
        }
        public int PenaltyTimeRemaining_minutes
        {
            // Truncated to whole minutes: 150 seconds left gives 2.
            get { return Math.Max(0, (int)(PenaltyExpiry_Utc - DateTime.UtcNow).TotalMinutes); }
        }
        public double InhibitSeconds
        {
            get { return this._InhibitSeconds; }
            private set
            {
                // Raises VehicleStatusChanged on every set, so the countdown in
                // VehicleStatusString refreshes each time.
                this._InhibitSeconds = value;

                VehicleStatusChanged?.Invoke(this, VehicleStatus);
            }
        }
        public bool IsDriverFixedPricePermittedNow
        {
            get
            {
                // Needs the feature enabled. With no current job it is allowed. With a running
                // meter it is refused. Otherwise the booking type picks the setting: base
                // fixed-price bookings use one flag, standard bookings the other.
                var ret = AppState.ConfigModules.VehicleSettings.MeterSettings.IsDriverFixedPriceEnabled
                    && (AppState.Jobs.TryGetCurrentJob(out var cj)
                        ? (cj.IsMeterRunning ? false : (cj.IsBaseFixedPrice ? AppState.ConfigModules.VehicleSettings.MeterSettings.IsDriverFixedPriceAllowedOnFixedPriceBookings : AppState.ConfigModules.VehicleSettings.MeterSettings.IsDriverFixedPriceAllowedOnStandardBookings))
                        : true);

                // In secondary network mode an allowed price is refused again during an external
                // job or when no jobs are onboard.
                if (ret && AppState.CityFleetSettings.IsSecondaryNetworkMode && (AppState.Jobs.IsOnExternalJob || AppState.Jobs.OnboardJobs.Length == 0))
                {
                    ret = false;
                }

                return ret;
            }
        }
        /// <summary>
        /// Driver fixed fare price confirm.
        /// </summary>
        public decimal PendingDriverFixedPrice { get; private set; }
        /// <summary>
        /// True if a driver fixed price is pending.
        /// </summary>
        public bool IsDriverFixedPricePending => this.PendingDriverFixedPrice > 0;
        public int DriverFixedPriceTimeRemaining_Seconds
        {
            get
            {
                return _DriverFixedPriceTimeRemaining_Seconds;
            }
            set
            {
                // The event fires only on a change, so an equal value does not redraw the status.
                if (_DriverFixedPriceTimeRemaining_Seconds != value)
                {
                    _DriverFixedPriceTimeRemaining_Seconds = value;

                    VehicleStatusChanged?.Invoke(this, VehicleStatus);
                }
            }
        }
        public int SoonToClearTimeRemaining_Seconds
        {
            get { return _SoonToClearTimeRemaining_Seconds; }
            set
            {
                // Feeds the soon-to-clear countdown in VehicleStatusString; equal values raise no
                // event.
                if (_SoonToClearTimeRemaining_Seconds != value)
                {
                    _SoonToClearTimeRemaining_Seconds = value;

                    VehicleStatusChanged?.Invoke(this, VehicleStatus);
                }
            }
        }
    }
}
