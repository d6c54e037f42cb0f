using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.ViewModels;
using static System.Net.Mime.MediaTypeNames;

namespace TaxiTabletUniversal.Core.State
{
    /// <summary>
    /// This class holds info about the taxi meter state. On/Off hire
    /// </summary>
    public sealed partial class VehicleState
    {
        #region Drive destination and local destination
        
        /// <summary>
        /// Check to see if local destination is within the ring
        /// </summary>
        /// <param name="mif"></param>
        /// <returns></returns>
        public bool IsInsideLocalDestinationRing(MIF mif)
        {
            // If no local destination is set
            if (!IsLocalDestinationSet) return true;

            // Check to see if local destination is within the ring
            return AppState.Location.Current.Mif.GetDistanceMeters(mif) < LocalDestinationDistanceConfirmed_m;
        }

        /// <summary>
        /// This function evaluates various destination settings & parameters to make a decision on whether or not to accept a dispatch in the context of those destination settings/parameters
        /// </summary>
        /// <param name="gpsRing"></param>
        /// <returns></returns>
        public bool MeetsDriverDestinationRequirements(GPSRing gpsRing)
        {
            // A job passes freely only when neither destination is set. Otherwise it needs a
            // destination MIF that passes both the driver-destination check and the local-ring
            // check.
            if (!IsDriverDestinationSet && !IsLocalDestinationSet) return true; // if no destination is set, no more checks are needed.

            // Driver Destination is set, so doing more checks...
            if (gpsRing.IgnoreIfDriverDestinationSet) return false;     // The GPS ring is requesting to be ignored if the Driver Destination is set

            // A job with no destination cannot be compared to the driver's destinations, so it is
            // rejected.
            if (!gpsRing.HasDestinationMIF) return false;               // the GPS ring has no destination set - reject the GPS ring

            // The GPS Ring has a destination, so evaluating if the ring should be accepted
            if (!DriverDestination_IsInsideAndCloser(gpsRing.DestinationMIF)) return false; // if ring doesn't meet the confirmed and destination ring settings, reject it

            // When no local destination is set, IsInsideLocalDestinationRing returns true, so the
            // driver-destination check alone decides.
            return IsInsideLocalDestinationRing(gpsRing.DestinationMIF);    // if ring doesn't meet the local destination ring settings, reject it.
        }

        /// <summary>
        /// This function evaluates various destination settings & parameters to make a decision on whether or not to accept a dispatch in the context of those destination settings/parameters
        /// </summary>
        /// <param name="coverJob"></param>
        /// <returns></returns>
        public bool MeetsDriverDestinationRequirements(CoverJobResponse coverJob)
        {
            // Same rules as the GPS-ring overload, applied to a cover job.
            if (!IsDriverDestinationSet && !IsLocalDestinationSet) return true;  // if no destination is set, no more checks are needed.


            // Driver Destination is set, so doing more checks...
            if (coverJob.IgnoreIfDriverDestinationSet) return false;    // The CoverJob is requesting to be ignored if the Driver Destination is set

            if (!coverJob.HasDestinationMIF) return false;              // the coverJob has no destination set - reject the CoverJob

            // The coverJob has a destination, so evaluating if the CoverJob-ring should be accepted
            if (!DriverDestination_IsInsideAndCloser(coverJob.DestinationMIF)) return false;    // if ring doesn't meet the confirmed and destination ring settings, reject it

            return IsInsideLocalDestinationRing(coverJob.DestinationMIF);       // if CoverJob ring doesn't meet the local destination ring settings, reject it.
        }

        /// <summary>
        /// This function evaluates various destination settings & parameters to make a decision on whether or not to accept a dispatch in the context of those destination settings/parameters
        /// </summary>
        /// <param name="ring"></param>
        /// <returns></returns>
        public bool MeetsDriverDestinationRequirements(DispatchRingResponse ring)
        {
            // Same rules as the GPS-ring overload, applied to a dispatch ring.
            if (!IsDriverDestinationSet && !IsLocalDestinationSet) return true;    // if no destination is set, no more checks are needed.

            // Driver Destination is set, so doing more checks...
            if (ring.IgnoreIfDriverDestinationSet) return false;    // The Ring is requesting to be ignored if the Driver Destination is set

            if (!ring.HasDestinationMIF) return false;              // the Ring has no destination set - reject the Ring

            // The Ring has a destination, so evaluating if the Ring should be accepted
            if (!DriverDestination_IsInsideAndCloser(ring.DestinationMIF)) return false;    // if ring doesn't meet the confirmed and destination ring settings, reject it
            return IsInsideLocalDestinationRing(ring.DestinationMIF);       // if Ring ring doesn't meet the local destination ring settings, reject it. 
        }
        #endregion

        #region UpdateSettingsAndConfigs
        private void UpdateSettingsAndConfigs(bool forceCitySettingsRecheck = false)
        {
            // The key combines server, city, fleet and car. It is compared with the last key used
            // to decide which reloads are needed.
            var thisSettingsKey = new SettingsIdentifier(AppState.StorageSecure.DispatchServerUri, CityId, PrimaryFleetSequenceNumber, CarNumber);

            // Do nothing if we are building the username / password
            if (!thisSettingsKey.IsValidFleet) return;

            // Check to see if City & Fleet changes, or just car number changes            
            bool fleetHasChanged = _LastUsedSettingsIdentifier.IsDifferentFleet(thisSettingsKey);
            bool carHasChanged = _LastUsedSettingsIdentifier.IsDifferentCar(thisSettingsKey);

            // The key is stored before either background task starts, so a second call with the
            // same fleet and car finds no change and starts neither task again.
            _LastUsedSettingsIdentifier = thisSettingsKey;

            // If anything significant changed, 
            if (fleetHasChanged)
            {
                AppState.ConfigModules.LoadStoredModules(AppState.StorageSecure.DispatchServerUri, CityId, PrimaryFleetSequenceNumber);

                // Fleet-level module loading runs on its own long-running task so the caller is
                // not held up by the web request; it is not awaited, and its failures do not reach
                // the caller.
                _ = Task.Factory.StartNew(async () =>
                {
                    await AppState.CityFleetSettings.CheckWebServerVehicleModulesAsync(AppState.StorageSecure.DispatchServerUri, CityId, PrimaryFleetSequenceNumber);

                    // Both timers are reset only after the vehicle module check has completed, so
                    // they work from the configuration that was just loaded.
                    AppState.CommsUdp.ResetConfigUpdateTimer();     // Start the config update timer as soon as possible
                    AppState.CommsUdp.SetStatusTimerInterval();     // Re-evaluate the status timer now that we have configuration info
                }, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);

            }
            // A fleet change alone does not reach this branch; city settings are refetched only
            // when the car changes or the caller forces a recheck.
            if (carHasChanged || forceCitySettingsRecheck)
            {
                _ = Task.Factory.StartNew(async () =>
                {
                    await AppState.CityFleetSettings.UpdateSettingsAsync(AppState.StorageSecure.DispatchServerUri, CityId, PrimaryFleetSequenceNumber, CarNumber);

                    if(!string.IsNullOrWhiteSpace(CarNumber))
                    {
                        // Clear App Cache if told to do so
                        if(AppState.CityFleetSettings.ClearCacheOnStart && !_HasClearedApplicationCache)
                            _HasClearedApplicationCache = AppState.NativeSystem.TryClearApplicationCache();

                        // Attempt recovery log on to resume eligeable sessions if required
                        if(Interlocked.CompareExchange(ref _IsStartupRecoveryLogonChecked, 1, 0) == 0)
                        {
                            // The semaphore keeps the recovery logon from overlapping another
                            // logon attempt made through the same semaphore.
                            await _LoginSemaphore.ExecuteAsync(async () =>
                            {
                                var stored = AppState.Storage.RetriveActiveLogonResponse();

                                // Startup not validated. Test to see if we should pass on autlogon
                                if(stored.LogonResponse != null)
                                await TryRecoveryLogonAsync(AppState.CityFleetSettings.AutoRecoverOnStart_seconds, stored.RecievedTime_UTC, stored.LogonResponse, 0);
                            });
                        }
                    }

                }, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            }
        }
        #endregion
        #region Driver
        private VerifyPinResults VerifyStoredPin(int driverNumber, int driverPIN)
        {
            var driverSettings = AppState.Storage.GetDriverSettings(AppState.Storage.LatestCityId, driverNumber);

            // A null stored hash means no PIN has been verified for this driver in the latest
            // city. This is reported apart from a mismatch.
            if (driverSettings.LastVerifiedPinSHA1 == null) return VerifyPinResults.NoStoredPin;

            // The PIN is hashed from its raw int bytes, so the stored hash must have been made the
            // same way. BitConverter follows the platform's byte order.
            var pinSHA1 = Encryption.HashAlgorithms.ComputeSHA1Hash(BitConverter.GetBytes(driverPIN));
            if (!driverSettings.LastVerifiedPinSHA1.SequenceEqual(pinSHA1)) return VerifyPinResults.WrongPin;

            return VerifyPinResults.Match;
        }
        private void ClearDriverData()
        {
            // Cached data and the stored logon response are cleared before any other state is
            // reset, so a crash partway through cannot resume the old driver's session.
            AppState.Storage.ClearCachedData();         // Clear the data because shift's recorded here, and an attacker is able to manipulate it
            AppState.Storage.ClearActiveLogonResponse();

            ResetWorkAvailability(WorkResetType.ClearPlotAndGps, nameof(ClearDriverData));

            // MinValue marks "not logged on". The MaxValue vacant and plot times below mark "not
            // set", so comparisons against the current time never trigger on them.
            LoggedOnDateTime = DateTime.MinValue;
            VehicleStatus = VehicleStatusFlag.USE_GPRS_COMMS;

            // New driver. Clear acceptances & alarms
            IsTermsAndConditionsAccepted = false;
            IsDisclaimerAccepted = false;
            IsPreShiftReportCompleted = false;
            // Alarm buttons must be tested again by the next driver.
            foreach (var a in AppState.Devices.IODevices.Values.OfType<Flic2Alarm>()) a.IsTested = false;

            SetInhibitState(InhibitTypes.None);

            PenaltyExpiry_Utc = DateTime.MinValue;
            VacantTimeSet_Utc = DateTime.MaxValue;
            PreviousVacantTimeSet_Utc = DateTime.MaxValue;
            PlotTimeSet_Utc = DateTime.MaxValue;
            DriverFixedPriceTimeRemaining_Seconds = 0;
            SoonToClearTimeRemaining_Seconds = 0;
            UnrestrictiveForwardPlotTimeRemaining_Seconds = 0;
            ShortJobRewardTimeRemaining_Seconds = 0;
            StreetHailTimerRemainingMinutes = 0;
            ExcessiveIdleStartTime_Utc = DateTime.MinValue;

            FleetPattern = 0;

            DriverNumber = 0;
            DriverPIN = 0;

            WorkingConditions = new Conditions();

            FleetAreaStatistics.Clear();
            FleetHotZoneList.Clear();

            ClearLocalAndDriverDestination();

            _WorkingMinutesLeftTimer.Stop();
            // -1 marks working minutes as unknown once the timer is stopped.
            WorkingMinutesLeft = -1;

            AppState.Jobs.ClearDriver();
            AppState.Devices.SetMetersEnabled(false);
            AppState.CityFleetSettings.ResetUpdatedTime();

            IsDriverTechnician = false;
            DriverHasMobileSupervisorAreaStatusAbility = false;
            DriverHasMobileSupervisorCarStatusAbility = false;
            DriverHasMobileSupervisorMessageCarAbility = false;
            BaseSupportsVoip = false;
            DriverHasDirectCustomerCallAbility = false;
            
            // The session token is cleared last, after driver and job state are gone.
            AppState.CommsWeb.MobileSessionToken = "";

        }
        #endregion
        #region Meter/Plot State

        /// <summary>
        /// This is the only public function to update an assigned plot position.
        /// </summary>
        /// <param name="areaRankNumber"></param>
        /// <param name="position"></param>
        /// <param name="isPriorityPlot"></param>
        /// <param name="updateSpot">Raise the status event on a change, so the screen shows the new spot</param>
        /// <param name="processOnboardJobs">Likewise raise it, so the pages showing the onboard jobs refresh</param>
        /// <returns></returns>
        public bool UpdatePlotPosition(int areaRankNumber, int position, bool isPriorityPlot = false, bool updateSpot = false, bool processOnboardJobs = false)
        {
            bool updated = false;

            // Update the plot and save to storage if necessary
            if (TryGetCurrentPlot(out var plotData))
            {
                // A position update for any other rank than the current plot is ignored.
                if (plotData.AreaRankNumber == areaRankNumber)
                {
                    if (plotData.PositionForFleet != position)
                    {
                        // If the position has the potential to change and speak the position...
                        if(plotData.PlotType == PlotData.PlotTypeEnum.Plot || plotData.PlotType == PlotData.PlotTypeEnum.PriorityPlot)
                        {
                            // Positions are spoken only from 1 up to MaxKeypadBeeps, and only when
                            // that setting is positive. For example, with MaxKeypadBeeps set to 3,
                            // position 2 is announced and position 5 is not.
                            if (position <= AppState.ConfigModules.VehicleSettings.PlotSettings.MaxKeypadBeeps && AnnounceNewPlotPosition
                                && AppState.ConfigModules.VehicleSettings.PlotSettings.MaxKeypadBeeps > 0)
                            {
                                AppState.Devices.SpeakText(string.Format(AppState.Language.Position_n, position.ToString(),
                                    plotData.PlotType == PlotData.PlotTypeEnum.PriorityPlot || isPriorityPlot ? AppState.Language.With_Priority : string.Empty));
                            }
                        }

                        updated = true;
                        // The position is updated even for plot types that are never announced, so
                        // the display stays current.
                        plotData.PositionForFleet = position;       // Set the plot position
                    }
                }
            }

            // The status event is raised only when the position actually changed, which avoids
            // screen refreshes on repeated identical updates.
            if (updated && (updateSpot || processOnboardJobs))
                VehicleStatusChanged?.Invoke(this, VehicleStatus);      // Raise event to notify that the app needs a screen refresh

            return updated;
        }


        /// <summary>
        /// If permitted and sufficient driver points are avaiable returns true. Otherwise returns false
        /// </summary>
        /// <returns></returns>
        public bool IsDriverPointPriorityPlotAvailable()
        {
            // All four conditions must hold. For example, with 50 points required, 60 points and 0
            // remaining attempts still gives false.
            return AppState.ConfigModules.VehicleSettings.DriverLogonSettings.DriverPointsEnabled &&
                AppState.ConfigModules.VehicleSettings.PlotSettings.IsEnablePriorityPlotWithSufficientDriverPoints &&
                DriverPoints >= AppState.ConfigModules.VehicleSettings.PlotSettings.DriverPointsForPriorityPlot &&
                RemainingPriorityPlotAttempts > 0;
        }

        public bool MeetsConditions(Conditions requiredConditions)
        {
            return Conditions.MeetsConditions(WorkingConditions, requiredConditions);
        }

        /// <summary>
        /// 1 means the destination area is in one of the roster's area lists and 255 means it is
        /// not. Lower values appear to rank higher, but the sort order is decided by the caller.
        /// </summary>
        public byte GetRosterAreaPriority(CoverJobResponse coverJob)
        {
            var thisAreaNumber = coverJob.DestinationAreaNumber;

            if (TryGetCurrentRoster(out Roster roster) && coverJob.HasAdvancedRosterInfo)
            {
                if (roster.PrimaryAreas.Contains(thisAreaNumber) || roster.SecondaryAreas.Contains(thisAreaNumber) || roster.TertiaryAreas.Contains(thisAreaNumber))
                    return 1;
            }

            // 255 is also returned when there is no current roster or the job has no advanced
            // roster info.
            return 255;
        }

        public bool AdvancedRosterApplies(AdvancedRosterInfo advancedRosterInfo, bool overrideOnNoRoster = false)
        {
            if (TryGetCurrentRoster(out Roster roster))
            {
                // A car with roster district 0 counts as not rostered, even though a roster object
                // exists.
                if (advancedRosterInfo.NotRosterCar && roster.RosterDistrict == 0)
                    return true;

                if (advancedRosterInfo.PrimaryRosterCar && roster.PrimaryAreas.Contains(advancedRosterInfo.AreaNumber))
                    return true;

                if (advancedRosterInfo.SecondaryRosterCar && roster.SecondaryAreas.Contains(advancedRosterInfo.AreaNumber))
                    return true;

                if (advancedRosterInfo.TertiaryRosterCar && roster.TertiaryAreas.Contains(advancedRosterInfo.AreaNumber))
                    return true;

                return false;
            }

            // With no current roster, only jobs marked for non-roster cars apply, unless the
            // caller asks to treat a missing roster as a match.
            return overrideOnNoRoster || advancedRosterInfo.NotRosterCar;
        }
        
        public bool SimpleRosterApplies(RosterTypeEnum rosterType, int rosterDistrict)
        {
            bool belongsToRoster()
            {
                return OnRoster && TryGetCurrentRoster(out Roster roster) && rosterDistrict == roster.RosterDistrict;
            }

            switch(rosterType)
            {
                // Unknown or unrestricted roster types apply to every car.
                default:                                    return true;
                case RosterTypeEnum.RosterCars:             return belongsToRoster();
                // ExceptRoster also matches cars that are off roster or have no current roster,
                // because belongsToRoster is false for them.
                case RosterTypeEnum.ExceptRoster:           return !belongsToRoster();
                case RosterTypeEnum.NotRoster:              return !OnRoster;
            }
        }

        /// <summary>
        /// This function is subject to plot prohibition
        /// </summary>
        public void MeterOffPlotAction(JobData completedJob)
        {
            // When a dispatched job is still in progress after meter off, plot handling is skipped
            // completely.
            if(AppState.Jobs.IsOnJob && AppState.Jobs.CanDisplayCurrentJobToDriver)
            {
                // Afyer meter off and a 1-2-Taxi job is still in progress.
                AppState.PageNav.NavigateAsync<JobViewModel>(false);    // Drop back to the job page
                return;
            }

            AppState.PageNav.GoHomeAsync();      // At some point when the Home view doesn't work to show a plotted position on a display, may need to check "IsVehiclePlottedOnDisplay" or something ?

            if (TryGetCurrentPlot(out PlotData plotData))       // If the DeviceMeter job finished within a 2-1-taxi (pickup when car is already plotted).
            {                
                // When soon-to-clear is not set, the existing plot is kept as it is and no re-plot
                // is attempted.
                if(plotData.IsSoonToClear) // else The device still thinks you're on the plot: You have either done no jobs, dropped the meter before the timer ran out or cleared via devCntrl
                {
                    // Returning to the earlier plot is allowed only within plotting distance of
                    // it. Otherwise the car falls back to GPS availability.
                    if (plotData.IsWithinPlottingDistance(AppState.Location.Current.MifXY))
                    {
                        // Ok all good, off you go back to where you were!
                        _SoonToClearTimer.Stop();
                        TryPlot(plotData.AreaRankNumber, false);
                        return;
                    }
                    TryGoGPSWorkAvailable(nameof(MeterOffPlotAction) + ": not within soon-to-clear area");
                }
            }
            else
            {
                // Not plotted. Check for any plot rewards...

                if(completedJob.IsRewardPlot)
                {
                    // A reward plot granted by the job still goes through the standard action, but
                    // with load-management restrictions applied.
                    IsRewardPlotEarned = true;
                    StandardMeterOffPlotAction(true);
                    return;
                }

                // The short-trip reward is checked before the standard action. When it is granted,
                // the standard meter-off plot is skipped so it cannot override the reward.
                if(TryShortTripRewardPlot(completedJob))
                {
                    // Do nothing. A short trip Reward Plot has been granted
                    return;
                }

                StandardMeterOffPlotAction(true);
            }
        }

        private void StandardMeterOffPlotAction(bool workJustBegan)
        {
            // Without dispatch permission or a valid GPS fix, meter off leaves the plot state
            // unchanged.
            if(IsDispatchWorkPermitted && AppState.Location.IsGpsValid)     // Don't eligible to receive work AND GPS?
            {
                switch(AppState.ConfigModules.VehicleSettings.PlotSettings.MeterOffAction)
                {
                    case VehiclePlotSettings.MeterOffActionType.None:
                        break;

                    case VehiclePlotSettings.MeterOffActionType.PlotPhysicalArea:
                        // Load-management flags can stop auto-plotting only when the caller asks
                        // for restrictions to apply.
                        if(workJustBegan && LoadManagementControlFlags.DisableAutoPlottingAfterMeterOff)
                        {
                            // No further processing. Fall straight to GPS Available
                            TryGoGPSWorkAvailable(nameof(MeterOffPlotAction) + ": plot physical area was skipped due to load managment flags");
                            AppState.PageNav.NavigateAsync<PlotViewModel>(false);
                            return;
                        }
                        else
                        {
                            // An auto-plot rank takes precedence over the containing area. A
                            // prohibited rank does not fall through to the area.
                            if(AppState.Location.Current.ContainingRankType == LocationData.RankType.AutoPlotRank)      // Are we in an AutoPlotRank?
                            {
                                if(!IsPlotProhibitedForArea(AppState.Location.Current.RankNumber, out _))       // Normal. In a physical zone. Ack the same zone.
                                    TryPlot(AppState.Location.Current.RankNumber, false);                       // This used to check for licences - now no licence checks on plots (Oct 2023)
                                                                                                                // This area supports Autoplots. This is an override for dev/test
                            }
                            else if(AppState.Location.Current.IsInAPlottableArea && !IsPlotProhibitedForArea(AppState.Location.Current.AreaNumber, out _))
                                TryPlot(AppState.Location.Current.AreaNumber, false);
                            // GPS availability is requested even after a plot attempt. Which state
                            // wins is decided inside TryGoGPSWorkAvailable and TryPlot.
                            TryGoGPSWorkAvailable(nameof(MeterOffPlotAction) + ": plot physical area");
                            if(AppState.ConfigModules.VehicleSettings.PlotSettings.IsDisplayStatisticsAfterMeterOffAutoplot)
                                AppState.PageNav.NavigateAsync<StatsViewModel>(false);
                            else
                                AppState.PageNav.NavigateAsync<CoverViewModel, CoverViewDisplayType>(AppState.CityFleetSettings.DefaultCoverViewDisplay, false);
                        }
                        break;

                    case VehiclePlotSettings.MeterOffActionType.MakeGPSAvailable:
                        TryGoGPSWorkAvailable(nameof(MeterOffPlotAction) + ": make GPS Available");
                        AppState.PageNav.NavigateAsync<PlotViewModel>(false);
                        break;
                }
            }
        }

        private bool TryShortTripRewardPlot(JobData completedJob)
        {
            if(!IsShortJobRewardPlotEnabled) return false;       // Feature must be enabled
            // An area number of 0 or less means the car was not plotted before the job.
            if(completedJob.PlottedAreaNumberBeforeJob <= 0) return false;      // Must be plotted in a rank we have content for
            if(!AppState.ConfigModules.AreaSettings.TryGetAreaSetting(completedJob.PlottedAreaNumberBeforeJob, out AreaSetting plottedAreaSetting)) return false;
            if(completedJob.IsStreetHail && !plottedAreaSetting.IsShortJobRewardPlotAllowedOnHail) return false;
            if(!completedJob.IsStreetHail && !plottedAreaSetting.IsShortJobRewardPlotAllowedOnBookedTrip) return false;

            double shortTripDistance_m = completedJob.JobDistanceMeters;
            // The trip must lie within a distance window. For example, with a 200 m minimum and an
            // area maximum of 1500 m, a 900 m trip qualifies and a 150 m or 1600 m trip does not.
            if(shortTripDistance_m < AppState.ConfigModules.VehicleSettings.PlotSettings.ShortJobRewardMinDistance_Meters) return false;
            if(shortTripDistance_m > plottedAreaSetting.ShortJobRewardPlotDistance_Meters) return false;

            // Street hails have no acceptance time, so the meter-on time is converted to UTC so
            // both cases can be compared with UtcNow.
            var jobStartDateTimeUtc = completedJob.IsStreetHail ? completedJob.MeterOnDateTime.ToUniversalTime() : completedJob.JobAcceptedDateTime_Utc;    // Street hail uses meter on date time...everything else uses acceptance date time.
            // Elapsed time is measured up to now, not to meter off, so a late meter off can make
            // an eligible trip ineligible.
            if((DateTime.UtcNow - jobStartDateTimeUtc) > plottedAreaSetting.ShortJobRewardTimeLimit) return false;            // Trip has been on for too long to be eligeable.

            AreaVector areaVectorDestinationForReward;
            switch(AppState.ConfigModules.VehicleSettings.PlotSettings.ShortJobRewardAreaLogic)
            {
                case ClientProtocol.Configuration.VehicleModules.VehiclePlotSettings.ShortJobRewardType.PlottedArea:
                    // If the lookup fails, the vector stays null and is rejected by the check
                    // below.
                    AppState.ConfigModules.TryGetAreaVector(completedJob.PlottedAreaNumberBeforeJob, out areaVectorDestinationForReward);
                    break;

                case ClientProtocol.Configuration.VehicleModules.VehiclePlotSettings.ShortJobRewardType.MeterOnArea:
                    areaVectorDestinationForReward = completedJob.MeterOnArea;
                    break;
                default:
                    areaVectorDestinationForReward = null;
                    break;
            }

            if(areaVectorDestinationForReward == null) return false;

            var currentLocation = AppState.Location.Current;
            // When the car is already inside the reward area, the plot is requested from the
            // server at once and no timer is started.
            if(areaVectorDestinationForReward.IsWithinPlottingDistance(currentLocation.MifXY) && !IsPlotProhibitedForArea(areaVectorDestinationForReward.Number, out _))
            {
                // If within reward plot, send a plot request to immediately implement reward plot
                AppState.CommsUdp.SendPlotRequest(areaVectorDestinationForReward.Number, false, PlotRequest.SpecialPlotTypes.ShortJobRewardPlot);
                return true;
            }
            else
            {
                if(AppState.ConfigModules.AreaManager.TryGetAreaData(areaVectorDestinationForReward.Number, out AreaData destinationAreaData))
                {
                    // Otherwise set a timer as reported by the 'Short Job Reward Plot Window' to limit in-approach plot opportunities
                    SetForwardPlot(destinationAreaData);
                    // Outside the area, a forward plot is set and the reward timer limits how long
                    // it stays open. The window in minutes is shown to the driver.
                    _ShortJobRewardTimer.Start(false, false);
                    string stringForDriver = string.Format(AppState.Language.You_have_received_a_Short_Trip_Reward_Plot, destinationAreaData.AreaRankNumberText,
                        AppState.ConfigModules.VehicleSettings.PlotSettings.ShortJobRewardPlotWindow_min);
                    AppState.Messages.EnqueueGenericMessage(stringForDriver);
                    // The dispatch status is saved so the granted forward plot survives a restart.
                    SaveDispatchStatus();
                    return true;
                }
            }

            // If no area data is found, the reward is not granted and the standard meter-off
            // action runs instead.
            return false;
        }


        /// <summary>
        /// If pmsg version is lesser than the last downloaded version then the apk is downloaded and saved.
        /// Once saved a new update timer starts and if the same version is polled it will ignore the update.
        /// Once the timer is up the update will be called i.e. only when the app is not on any jobs.
        /// If the pmsg does not specify a URL, or specifies an URL that is not reachable, then an update should not be triggered.
        /// </summary>
        /// <param name="newAppVersionNumber"></param>
        /// <param name="newAppUrl"></param>
        /// <param name="newAppSignature"></param>
        public async Task UpdateAppIfNewerAsync(string newAppVersionNumber, string newAppUrl, string newAppSignature)
        {
            // This flag keeps repeated update messages from starting overlapping downloads.
            if(IsAPKDownloadInProgress) return;

            // A version that has already been downloaded is not downloaded again; only the install
            // timer is restarted, in the else branch.
            if(AppState.NativeSystem.IsNewVersionGreater(AppState.NativeSystem.AppVersion, newAppVersionNumber) && newAppVersionNumber != AppState.Storage.DownloadedAppVersion)      // This is a new update
            {
                // Both outcomes below clear the flag before sending the notification.
                IsAPKDownloadInProgress = true;
                AppState.CommsUdp.SendEventNotificationWithMessage(EventNotification.EventType.SoftwareUpdateDownload, EventNotification.ActionType.Started, newAppVersionNumber);
                if(await AppState.NativeSystem.TryDownloadApkAsync(newAppVersionNumber, newAppUrl, newAppSignature))       // Defer blocking call onto background thread
                {
                    IsAPKDownloadInProgress = false;
                    AppState.CommsUdp.SendEventNotificationWithMessage(EventNotification.EventType.SoftwareUpdateDownload, EventNotification.ActionType.Finished, newAppVersionNumber);
                    // The downloaded version is stored before the timer starts, so a later poll
                    // for the same version skips the download.
                    AppState.Storage.DownloadedAppVersion = newAppVersionNumber;
                    AppUpdateDownloaded?.Invoke(this, new EventArgs());
                    _ExectuteAppUpdateTimer.Start(false, false);
                }
                else            // Update download was attempted - but failed.
                {
                    IsAPKDownloadInProgress = false;
                    AppState.CommsUdp.SendEventNotificationWithMessage(EventNotification.EventType.SoftwareUpdateDownload, EventNotification.ActionType.Failed, newAppVersionNumber);
                }
            }
            else if(AppState.NativeSystem.IsNewAppVersionDownloaded)           // A downloaded APK is waiting to be installed
                _ExectuteAppUpdateTimer.Start(false, false);
        } // End function

        public void AlarmButtonPress()
        {
            // The press starts debouncing. Releasing before the timer runs out stops it, so short
            // presses do not raise the alarm.
            _SoftAlarmDebounceTimer.Start(true, false); // If the debounce timer was not active, the remaining debounce wait time attribute will be set to the wait time.
        }

        public void AlarmButtonRelease()
        {
            _SoftAlarmDebounceTimer.Stop();
        }

        /// <summary>
        /// Cache a batch of VehicleID → CarNumber mappings received via SendCarStatus.
        /// Saves to disk once for the whole batch to avoid line flooding.
        /// </summary>
        public void AddCarNumbersToCache(IEnumerable<(int vehicleID, string carNumber)> cars)
        {
            var changed = false;
            foreach(var (vehicleID, carNumber) in cars)
            {
                // Ids of 0 or less are skipped, and a batch containing only those does not write
                // to storage.
                if(vehicleID > 0)
                {
                    // A later entry for the same id overwrites the earlier one, so within a batch
                    // the last entry wins.
                    _CarNumberCache[vehicleID] = carNumber;
                    changed = true;
                }
            }
            if(changed)
                AppState.Storage.SaveCarNumberCache(AppState.StorageSecure.DispatchServerUri, CityId, _CarNumberCache);
        }

        public bool TryGetCarNumber(int vehicleId, out string carNumber)
        {
            if(_CarNumberCache.TryGetValue(vehicleId, out carNumber))
                return true;
            // On a miss, the out value is an empty string rather than null.
            carNumber = "";
            return false;
        }

        public void UpdateCurrentShiftDetails(ulong shiftNumber, DateTime shiftStartTimeUTC)
        {
            // If there was a valid shift number previously received for this driver
            if(shiftNumber != 0)
            {
                var shiftData = AppState.Storage.RetrieveShiftHistory(DriverNumber).LastOrDefault();
                // Only the latest shift is updated, and only while it is still open.
                if(shiftData != null && !shiftData.IsComplete)
                {
                    // If the current shift number has changed
                    if(shiftData.ShiftNumber != shiftNumber)
                    {
                        shiftData.ShiftNumber = shiftNumber;
                        shiftData.ShiftStart = shiftStartTimeUTC;
                        AppState.Storage.SaveShiftData(shiftData);
                        AppState.CommsUdp.SendEventNotificationWithObjectID(EventNotification.EventType.CurrentShiftNumber,
                            EventNotification.ActionType.Changed, (int)shiftData.ShiftNumber);
                    }
                }
            }
        }
        public void AddMeterTripDataToShiftHistory(MeterTripDetailsExtended meterTripDetails)
        {
            // The shift is matched by number and vehicle, so trips for a vehicle with no matching
            // shift are dropped without notice.
            var shiftData = AppState.Storage.RetrieveShiftHistory(meterTripDetails.DriverNumber).Where(x => x.ShiftNumber == meterTripDetails.ShiftNumber && x.VehicleID == meterTripDetails.VehicleID).LastOrDefault();
            if(shiftData != null)
            {
                // Indexing by trip number replaces any earlier record of the same trip instead of
                // adding a duplicate.
                shiftData.MeterTrips[meterTripDetails.TripNumber] = meterTripDetails;
                AppState.Storage.SaveShiftData(shiftData);
                ShiftHistoryChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public void AddSoftMeterTripDataToShiftHistory(MeterTripDetailsExtended meterTripDetails)
        {
            /*A new data structure called MeterTrips has been introduced in order to properly manage the meter trips of a multipled booked dispatches. 
             The unique identifier for each meter trip is the job number.
            By maintaining this new structure, there is no need to manage the data in any other way, since every time a meter trip starts it takes the job number and finds,
            using this identifier, the meter data. 
            These data structures are then serialized and stored in local storage, so we can retreive them anytime we want to.
            It should now properly record the meter trip details as several dispatches are canceled in an hour.*/
            try
            {
                // Soft-meter trips are matched by shift id, not by shift number as metered trips
                // are.
                var shiftData = AppState.Storage.RetrieveShiftHistory(AppState.Vehicle.DriverNumber)?.Where(x => x.Id == AppState.Vehicle.DriverShiftId).LastOrDefault();
                if(shiftData != null)
                {
                    shiftData.MeterTrips[meterTripDetails.TripNumber] = meterTripDetails;
                    AppState.Storage.SaveShiftData(shiftData);
                    ShiftHistoryChanged?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    AppState.Messages.DisplayImmediateNotification("Shift History Issue", "Failed to save shift data for this trip.\nPlease record the Job# for your reference.\nPlease logoff and log back on to hopefully fix the issue.\nIf issue persists, please contact support.", -1, PriorityMessageType.Bang);
                }
                Logger.LogInformation("Job", $"Add SoftMeter trip #{meterTripDetails.TripNumber} data to shift history", new Dictionary<string, object>() { { "Data", meterTripDetails }, { "Job", new Dictionary<string, object>() { { "Number", meterTripDetails.TripNumber } } } });
            }
            catch(Exception ex)
            { 
                // Exceptions are logged and not rethrown, so a storage failure does not interrupt
                // ending the trip.
                Logger.LogException(EventName, "Error on add soft meter trip data to shift history", ex);
            }
        }
        public async Task AddRejectedJobToCurrentShiftAsync()
        {
            var shiftData = AppState.Storage.RetrieveShiftHistory(DriverNumber).LastOrDefault();
            // Counts are added only to an open latest shift. A closed or missing shift leaves no
            // count.
            if(shiftData != null && !shiftData.IsComplete)
            {
                shiftData.RejectedJobsCount++;
                AppState.Storage.SaveShiftData(shiftData);
            }
        }

        public void AddNoJobToCurrentShift()
        {
            var shiftData = AppState.Storage.RetrieveShiftHistory(DriverNumber).LastOrDefault();
            if(shiftData != null && !shiftData.IsComplete)
            {
                shiftData.NoJobsCount++;
                AppState.Storage.SaveShiftData(shiftData);
            }
        }
        public void SetPendingDriverFixedPrice(decimal price)
        {
            // Concurrency check - confirm not on a dispatch offer.
            if (AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.IsBaseFixedPrice && !IsDriverFixedPricePermittedNow)
            {
                AppState.Messages.DisplayImmediateNotification(string.Empty, "Fixed price job onboard. Price change not permitted", -1, PriorityMessageType.None);
                // This warning reports the pending price, not the rejected new one.
                AppState.AppAnalytics.ReportWarning(Analytics.Enums.AppAnalyticsEvent.SetFixFare, $"Fixed price job onboard. Price ${PendingDriverFixedPrice:F2} change not permitted");
            }
            else
            {
                PendingDriverFixedPrice = price; // Any validation is done on the serre end prior to sending command
                AppState.Devices.SetFixedPrice(Money.DecimalToCents(price, AppState.CurrentCulture));

                // The clear timer is restarted only for a positive price when clearing is
                // configured. A price of 0 stops the timer without restarting it.
                _DriverFixedPriceTimer.Stop();
                if (AppState.ConfigModules.VehicleSettings.MeterSettings.DriverFixedPriceClearAfterTimeSeconds > 0 && price > 0)
                    _DriverFixedPriceTimer.Start(false, false);

                VehicleStatusChanged?.Invoke(this, VehicleStatus);
                AppState.AppAnalytics.Report(Analytics.Enums.AppAnalyticsEvent.SetFixFare, PendingDriverFixedPrice);
            }
            // The change event is raised whether or not the price was accepted, so listeners can
            // refresh either way.
            OnDriverFixedPriceChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
#endregion
