/*
 * Manages a taxi tablet's job state as GPS fixes, configuration changes and driver log-ons arrive,
 * and looks up jobs across its several job collections. Each location update feeds speed tracking,
 * service-area checks, tolling and distance compensation for the running meter, then arrival and
 * on-approach checks for the current job. Setting a driver reloads the collections from storage
 * and resumes the current job at the right screen; clearing a driver empties them under _JobLock.
 * Job lookups search the collections in a fixed order and return the first match, so a job present
 * in two collections is found in the earlier one.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Core.State;

public sealed partial class JobState
{
    /// <summary>
    /// Handles each new GPS fix; _PreviousLocation holds the prior fix, so tolling and service-area
    /// checks work on the segment from the previous fix to this one. It is updated in both
    /// branches, after tolling in the job branch, so the segment is never skipped.
    /// </summary>
    private void Location_LocationChanged(object sender, LocationData locationData)
    {
        // Both maxima only ever grow here; they are presumably reset at the matching meter change,
        // which gives a running peak per meter period.
        MaxSpeedSinceLastMeterOff_MetersPerSecond = Math.Max(MaxSpeedSinceLastMeterOff_MetersPerSecond, locationData.GpsLocation.Speed_mps);
        MaxSpeedSinceLastMeterOn_MetersPerSecond = Math.Max(MaxSpeedSinceLastMeterOn_MetersPerSecond, locationData.GpsLocation.Speed_mps);

        // Service-area and toll checks need an accurate start point, so a segment starting from an
        // inaccurate fix is ignored.
        if (_PreviousLocation.GpsLocation.IsGeoAccurate)
        {
            CheckServiceAreas(_PreviousLocation, locationData);
        }

        if (TryGetCurrentJob(out JobData currentJob))
        {
            // When the vehicle has stopped being stationary after the meter went on, that moment
            // becomes the depart time. Once IsDeparted is true it is not overwritten.
            if (currentJob.IsMeterStarted &&
                !currentJob.IsDeparted &&
                AppState.Location.StationaryResetDateTime > currentJob.MeterOnDateTime)
            {
                currentJob.JobDepartDateTime = AppState.Location.StationaryResetDateTime;
            }

            if (_PreviousLocation.GpsLocation.IsGeoAccurate &&
                IsTollingEnabled &&
                currentJob.IsMeterRunning)
            {
                // The running fare passed to toll pricing, e.g. flag fall 350 + fare 1200 + extras
                // 200 gives 1750 cents.
                int meterPriceCents = currentJob.FlagFallCents + currentJob.FareCents + currentJob.ExtrasCents;
                var driverTimeUtcUsedForTolling = DateTime.Now;

                // adjust driver time on simulator for testing
                if (AppState.CityFleetSettings.TollSolutionFakeTime > DateTime.MinValue &&
                    currentJob.MeterOnDateTime < DateTime.Now)
                {
                    // With a fake toll time configured, tolling uses that base advanced by the
                    // time since meter on. For example, a meter started 10 minutes ago gives the
                    // fake time plus 10 minutes, so a trip replays against a chosen time of day.
                    var baseFakeTime = AppState.CityFleetSettings.TollSolutionFakeTime;
                    var timeFromStart = DateTime.Now - currentJob.MeterOnDateTime;

                    driverTimeUtcUsedForTolling = baseFakeTime.AddMilliseconds(timeFromStart.TotalMilliseconds);
                }


                // Process event based tolling first (event's should match up before gantry is processed)
                CheckEventBasedTolling(currentJob, MeterOnActiviationEvents);

                // Returns true when the segment crossed a gantry; a toll event and distance
                // compensation are both optional results, so each is checked separately.
                if (_TollPricing.CheckGantryTolls(
                        _PreviousLocation,
                        locationData,
                        meterPriceCents,
                        driverTimeUtcUsedForTolling,
                        out ITollEvent? tollEvent,
                        out int distanceCompensationMeters))
                {
                    if (tollEvent != null)
                    {
                        // Process Gantry Toll
                        ProcessTollEvent(currentJob, (TollEvent)tollEvent);
                    }

                    // Gantries have distance compensation too..
                    if (distanceCompensationMeters > 0)
                    {
                        // Distance compensation is added only when the meter was started in the
                        // app (the soft meter). For other start methods the compensation is dropped, and
                        // the back office is not told about it.
                        if (currentJob.MeterStartMethod == MeterStartType.InApp)
                        {
                            AppState.SoftMeter.AddDistanceCompensation(distanceCompensationMeters);

                            // Notify Back Office for distance compensation
                            var jobInfoUpdate = PacketFactory.Instance.PreparePacket<JobInfoUpdate>(new(AppState.ConfigModules.CompressionCodes));
                            // The compensation is sent as a 16-bit unsigned count, so it must stay
                            // within 0 to 65535 meters.
                            jobInfoUpdate.DistanceCompensation = (ushort)distanceCompensationMeters;

                            EnqueueInboundJobInfoUpdate(currentJob, jobInfoUpdate);

                            // Compensation without a toll event is reported on its own;
                            // compensation that comes with a toll is covered by the toll
                            // processing.
                            if (tollEvent == null)
                            {
                                AppState.AppAnalytics.Report(AppAnalyticsEvent.TollDistanceCompensation, distanceCompensationMeters);
                            }
                        }
                    }
                }
            }

            _PreviousLocation = locationData;

            // Once every location has the phone number enabled this outer test fails, so the
            // enabling below and its change event happen at most once per job.
            if (currentJob.JobPacket.JobLocations.Any(x => !x.IsCustomerPhoneNumberEnabled))
            {
                // After meter start the number is always revealed, because the inner Any repeats
                // the outer test. Before meter start it depends on the job settings for the first
                // pickup position.
                if ((currentJob.IsMeterStarted && currentJob.JobPacket.JobLocations.Any(x => !x.IsCustomerPhoneNumberEnabled)) ||
                    (!currentJob.IsMeterStarted && AppState.ConfigModules.VehicleSettings.JobSettings.CanPhoneNumberBeShown(currentJob.FirstPickupLocation.LocationMIF)))
                {
                    foreach (var x in currentJob.JobPacket.JobLocations)
                    {
                        x.IsCustomerPhoneNumberEnabled = true;
                    }

                    RaiseCurrentJobChanged();
                }
            }

            // Stores the job index with the call-out flag, so switching to a different job raises
            // a change even when the flag value is the same.
            var oldIsCallOutVisible = _IsCallOutVisible;
            var newIsCallOutVisible = _IsCallOutVisible = (currentJob.JobIndex, currentJob.IsCallOutVisible);

            if (oldIsCallOutVisible.JobIndex != newIsCallOutVisible.JobIndex ||
                oldIsCallOutVisible.IsCallOutVisible != newIsCallOutVisible.IsCallOutVisible)
            {
                RaiseCurrentJobChanged();
            }

            // Marks the current location as about to arrive once, when the applicable distance
            // tolerance is met. TAXA435 bookings use their own tolerance check. An arrived
            // location or one already flagged is skipped, so the change event does not repeat on
            // later fixes.
            if (currentJob.TryGetCurrentAccessLocation(out JobLocation location))
            {
                if (!location.IsArrived && !location.IsAboutToArrive)
                {
                    if ((currentJob.JobPacket.IsTAXA435Booking && location.SatisfiesTAXALocationEventDistanceToleranceCheck) ||
                        (!currentJob.JobPacket.IsTAXA435Booking && location.SatisfiesLocationEventDistanceToleranceCheck))
                    {
                        location.IsAboutToArrive = true;
                        RaiseCurrentJobChanged();
                    }
                }
            }

            // Runs on every fix while a job is current, so both checks see the newest position.
            CheckForOnApproachMessages(currentJob);
            CheckForJobBreaches(currentJob);
        }
        else
        {
            _PreviousLocation = locationData;
        }
    }

    /// <summary>
    /// When a new toll pricing file arrives mid-trip, the current job's toll events are restored
    /// into it so pricing continues from the trip's toll history. Any other module, a stopped meter
    /// or no current job leaves things unchanged.
    /// </summary>
    private void ConfigurationSettings_ConfigSetChanged(object sender, VehicleModuleType vehicleModuleType)
    {
        if (vehicleModuleType == VehicleModuleType.TollPricingFile &&
            IsMeterOn &&
            TryGetCurrentJob(out JobData currentJob) &&
            currentJob.IsMeterRunning)
        {
            var newTollData = AppState.ConfigModules.TollPricingFile;

            // Copy the Entire Restored Toll Data (we normally only restore a "Min Set" of entries)
            var currJobRestoredToll = currentJob.TollEvents.Select(te => (ITollEvent)te).ToList();
            newTollData.Restore(currJobRestoredToll);

            // The old version comes from the module version table and the new one from the loaded
            // file, so the log shows the switch between them.
            var oldVersNumber = AppState.ConfigModules.ModuleVersions[VehicleModuleType.TollPricingFile].VersionNumber;
            var newVersNumber = AppState.ConfigModules.TollPricingFile.VersionNumber;

            var toLog = $"Apply new TollPriceFile module: {oldVersNumber} with version: {newVersNumber} on Job: #{currentJob.JobNumber}";
            // Toll events that share a gantry name are summed into one entry.
            var toLogData = currentJob?.TollEvents?.GroupBy(te => te.TollGantryName).ToDictionary(g => g.Key, g => g.Sum(te => te.TotalPriceCents));

            Logger.LogInformation("TollPriceFile", toLog, new Dictionary<string, object>() { { "Data", toLogData! } });
        }
    }

    /// <summary>
    /// Coming back to the foreground triggers a recheck of the job and message queues. The check is
    /// started without being awaited.
    /// </summary>
    private void NavigationSingleton_AppVisibilityChanged(object? sender, bool isVisible)
    {
        if (isVisible)
        {
            CheckJobAndMessageQueuesAsync();
        }
    }

    /// <summary>
    /// Loads the job collections from storage for the new driver, starts trip-detail uploads for
    /// completed and offline jobs without awaiting them, and resumes the current job. A finished
    /// meter goes to arrival processing, price entry, payment or finalizing. A started meter is
    /// restored and the job screen is shown unless perform processing starts on its own. The
    /// payment screen is reset in every path.
    /// </summary>
    public async Task SetDriverAsync(int driverNumber)
    {
        // int.MinValue cannot equal any index that the lookups accept, since they need an index
        // above zero, so no job counts as last dispatched.
        LastDispatchedJob.JobIndex = int.MinValue;
        LastDispatchedJob.JobStatus = JobStatusType.Unknown;
        // Sets the odometer baseline for distance since the last meter off to the current reading.
        OdometerLastMeterOff_Meters = AppState.Location.OdometerMeters;

        _OnboardJobs = AppState.Storage.OnboardJobs;
        _OfflineJobs = AppState.Storage.OfflineJobs;
        _AbandonedJobs = AppState.Storage.AbandonedJobs;
        CompletedJobs = AppState.Storage.CompletedJobs;

        foreach (var completedJob in CompletedJobs.Values)
        {
            completedJob.CheckMeterTripDetailsUploadAsync();
        }

        foreach (var offlineJob in _OfflineJobs)
        {
            offlineJob.CheckMeterTripDetailsUploadAsync();
        }

        if (TryGetCurrentJob(out JobData currentJob))
        {
            RaiseCurrentJobChanged(JobChangeReason.SetDriver);

            // The app was left with the meter finished, so the flow picks up where it stopped: at
            // the current location if there is one, otherwise with price entry, payment or
            // finalizing, in that order of precedence.
            if (currentJob.IsMeterFinished)
            {
                if (currentJob.TryGetCurrentAccessLocation(out JobLocation location))
                {
                    if (!location.IsArrived)
                    {
                        location.Arrive();
                    }

                    if (location.IsPickup)
                    {
                        location.TryStartPerformProcessing();
                    }
                    else
                    {
                        // Drop-off locations open the meter-finished page; pickups instead try to
                        // start perform processing.
                        AppState.PageNav.NavigateAsync<LocationEventMeterFinishedViewModel, JobParameter>(new(currentJob.JobIndex, currentJob.JobNumber, false));
                    }

                    if (!string.IsNullOrWhiteSpace(location.Remarks))
                    {
                        AppState.Messages.DisplayImmediateNotification(AppState.Language.Driver_Information, location.Remarks, -1);
                    }
                }
                else if (currentJob.CanUserModifyPrice)
                {
                    AppState.PageNav.NavigateAsync<PriceOnCompletionViewModel>();
                }
                else if (currentJob.HasMeterFareData)
                {
                    AppState.PageNav.NavigateAsync<PaymentViewModel>();
                }
                else
                {
                    // With nothing left for the driver to enter, the job is closed as a no-show or
                    // a clear, depending on IsNoShowMeterFareCharge.
                    await FinalizeJobAsync(currentJob, currentJob.IsNoShowMeterFareCharge ? JobStatusType.NoShow : JobStatusType.Clear);
                }
            }
            else
            {
                if (currentJob.IsMeterStarted)
                {
                    // Either the soft meter resumes from the job's saved state, or the meter is
                    // turned on again using the job's original start method.
                    if (CanStartSoftMeter)
                    {
                        AppState.SoftMeter.RestorMeterOn(currentJob);
                    }
                    else
                    {
                        SetMeterOn(meterStartMethod: currentJob.MeterStartMethod);
                    }

                    /* -----------------------------------------------------------------
                     * T159 - Have to check if it is needed to reset the PaymentView state
                     * because we are in "Restore Meter" state, and we didn't got a JobPayment Smart card event 
                     * ----------------
                     * We have to call directly the DeviceState so we preserve the current Vehicle Meter state !
                     * -----------------------------------------------------------------*/
                    AppState.Devices.MeterSetHired();
                }

                // Dispatch can be disabled for the city fleet; then the job screen is not opened
                // even for a displayable job.
                if (!AppState.CityFleetSettings.IsDispatchDisabled &&
                    CanDisplayJobToDriver(currentJob))
                {
                    // Short-circuit order matters: TryStartPerformProcessing runs only when a
                    // current location exists and is set for perform processing. The job page
                    // opens only when that does not start.
                    bool canAutoStartMeter = currentJob.TryGetCurrentAccessLocation(out JobLocation location) &&
                                             location.IsProcessingPerform &&
                                             location.TryStartPerformProcessing();

                    if (!canAutoStartMeter)
                    {
                        AppState.PageNav.NavigateAsync<JobViewModel>();
                    }
                }
            }
        }

        AppState.Devices.ResetPaymentScreen();
    }

    /// <summary>
    /// Under _JobLock, tells dispatch that each unacknowledged job is not suitable because no
    /// driver is logged on, then empties the job collections and unviewed flags. Offline jobs are
    /// left in place. Both refreshes run after the lock is released and are not awaited.
    /// </summary>
    public void ClearDriver()
    {
        lock (_JobLock)
        {
            while (_UnacknowledgedJobQueue.TryDequeue(out JobData jobData))
            {
                AppState.CommsUdp.SendJobNotSuitableRequest(jobData.JobIndex, JobNotSuitableRequest.NotSuitableReasonType.NotLoggedOn);
            }

            _UnacknowledgedJobQueue.Clear();
            _OnboardJobs.Clear();
            CompletedJobs.Clear();
            _AbandonedJobs.Clear();
            _ManualCoverJobs.Clear();
            _AutoCoverJobs.Clear();
            _AdvanceBookings.Clear();

            IsUnviewedCoverJobAvailable = false;
            IsUnviewedAdvanceBookingAvailable = false;
        }

        RefreshVisibleManualCoverJobsAsync();
        RefreshOrderedAdvanceBookings();
    }

    /// <summary>
    /// Builds the visible cover-job list. On a job, only covers shown to engaged cars count. Each
    /// cover must be allowed for the driver and pass the destination rule unless that rule is
    /// ignored. It must also be global, be within its tolerance when it has no show areas, or list
    /// the current area.
    /// </summary>
    public async Task RefreshVisibleManualCoverJobsAsync()
    {
        IEnumerable<CoverJobResponse> manualCoverJobs;

        if (IsOnJob)
        {
            manualCoverJobs = _ManualCoverJobs.Values.Where(x => x.ShowToEngagedCars);
        }
        else
        {
            manualCoverJobs = _ManualCoverJobs.Values;
        }

        manualCoverJobs = manualCoverJobs.Where(x => AppState.Jobs.CanDriverGetCoverJob(x) &&
                                                     (AppState.ConfigModules.VehicleSettings.DriverDestinationSettings.ShowCoverIgnoreDriverDestination || AppState.Vehicle.MeetsDriverDestinationRequirements(x)) &&
                                                     ((x.ShowGlobalCover ||
                                                       (!x.HasShowCoverAreas && x.ShowCover && AppState.Location.GetDistanceMeters(x.Mif) < x.ManualCoverToleranceMeters)) ||
                                                      x.ContainsShowCoverArea(AppState.Location.Current.AreaNumber)));

        // Only the highest display priority is kept, e.g. priorities 1, 3 and 3 leave the two
        // covers with priority 3. These are then ordered nearest first and capped at
        // MaximumVisibleCoverJobCount.
        if (manualCoverJobs.Count() > 0)
        {
            int maxDisplayPriority = manualCoverJobs.Select(x => x.DisplayPriority).DefaultIfEmpty(0).Max();
            manualCoverJobs = manualCoverJobs.Where(x => x.DisplayPriority >= maxDisplayPriority);
        }

        var priorVisibleCoverJobs = VisibleCoverJobs;
        VisibleCoverJobs = manualCoverJobs.OrderBy(x => AppState.Location.GetDistanceMeters(x.Mif))
                                          .Take(MaximumVisibleCoverJobCount)
                                          .ToArray();

        // Compares element by element in order, so a change in order also counts as a change.
        bool visibleCoverJobsHasChanged = !VisibleCoverJobs.SequenceEqual(priorVisibleCoverJobs);

        if (visibleCoverJobsHasChanged)
        {
            // Waits up to 6 seconds for the semaphore. On timeout the event is not raised,
            // although VisibleCoverJobs already holds the new array.
            visibleCoverJobsHasChanged = await _VisibleCoverJobsChangedSemaphore.WaitAsync(TimeSpan.FromSeconds(6));
        }

        if (visibleCoverJobsHasChanged)
        {
            try
            {
                VisibleCoverJobsChanged?.Invoke(this, VisibleCoverJobs);

                // We need to throttle how often this even occurs on the driver UI to avoid spam refreshes if there
                // are many covers going in/out of bounds on displayed on driver UI.
                await Task.Delay(TimeSpan.FromSeconds(5));
            }
            finally
            {
                // Released in finally so that a failing handler cannot keep later refreshes
                // waiting.
                _VisibleCoverJobsChangedSemaphore.Release();
            }
        }
    }

    /// <summary>
    /// Sorts advance bookings by their UTC time and always raises the change event, even when the
    /// order is unchanged.
    /// </summary>
    public void RefreshOrderedAdvanceBookings()
    {
        OrderedAdvanceBookings = _AdvanceBookings.Values.OrderBy(x => x.UtcDateTime).ToArray();
        AdvanceBookingsChanged?.Invoke(this, new());
    }

    /// <summary>
    /// Shows a dispatch ring only when the vehicle meets the job conditions, the roster applies and
    /// the destination rule passes. With driver ratings, a filter above the driver's value drops
    /// it, e.g. an accept filter of 80 against a driver at 75. The vehicle must also be within the
    /// ring's tolerance distance.
    /// </summary>
    public void SetDispatchRing(DispatchRingResponse ring)
    {
        if (AppState.Vehicle.MeetsConditions(ring.JobConditions) && ring.RosterApplies &&
            AppState.Vehicle.MeetsDriverDestinationRequirements(ring))
        {
            if (AppState.Vehicle.HasDriverRatings && (ring.DriverAcceptPercentageFilter > AppState.Vehicle.DriverAcceptPercentage ||
                                                      ring.DriverReliabilityRatingFilter > AppState.Vehicle.DriverReliabilityRating ||
                                                      ring.DriverStarRatingFilter > AppState.Vehicle.DriverStarRating))
            {
                return;
            }

            if (AppState.Location.Current.Mif.GetDistanceMeters(ring.Mif) < ring.ToleranceMeters)
            {
                // Sets the ring's timestamp one minute after now.
                _DispatchRingJobTimeStamp = DateTime.UtcNow.AddMinutes(1);
                DispatchRingChanged?.Invoke(this, ring);
                AppState.Devices.PlayDispatchRingSound();
            }
        }
    }

    /// <summary>
    /// A positive job index means the driver claimed the ring, so a fastest-finger request is sent
    /// and the index kept. The default of 0 only dismisses. Both clear the timestamp and raise the
    /// event with null.
    /// </summary>
    public void AcknowledgeDispatchRing(int jobIndex = 0)
    {
        if (jobIndex > 0)
        {
            _LastRequestedDispatchRingJobIndex = jobIndex;
            AppState.CommsUdp.SendFastestFingerFirstRequest(jobIndex);
        }

        _DispatchRingJobTimeStamp = DateTime.MinValue;
        DispatchRingChanged?.Invoke(this, null);
    }

    /// <summary>
    /// Sends an on-approach call-out for each location not yet marked as sent that is within the
    /// COA tolerance, but only after the job's accept was sent. This flag is not set here.
    /// </summary>
    public void CheckForOnApproachMessages(JobData currentJob)
    {
        foreach (var lastLocation in currentJob.JobPacket.JobLocations.Where(x => !x.OnApproachMessageSent))
        {
            var distance = AppState.Location.GetDistanceMeters(lastLocation.LocationMIF);

            if (distance <= AppState.ConfigModules.VehicleSettings.JobSettings.CoaToleranceMeters && currentJob.AcceptSent)
            {
                const CallOutType CoaCallOutType = CallOutType.COA;

                AppState.CommsUdp.SendOnApproachRequest(currentJob.JobIndex, distance, lastLocation, CoaCallOutType);
            }
        }
    }

    /// <summary>
    /// Returns the first onboard job with this index.
    /// </summary>
    public bool TryGetOnboardJob(int jobIndex, [NotNullWhen(true)] out JobData? jobData)
    {
        jobData = _OnboardJobs.FirstOrDefault(job => job.JobIndex == jobIndex);
        return jobData != null;
    }

    public bool TryGetOnboardStreetHail(int streetHailRef, [NotNullWhen(true)] out JobData? jobData)
    {
        jobData = _OnboardJobs.FirstOrDefault(job => job.StreetHailRef == streetHailRef);
        return jobData != null;
    }

    /// <summary>
    /// Searches the onboard jobs, unacknowledged queue, current offer, offline jobs, completed jobs
    /// and, if asked, abandoned jobs, in that order. The first match wins; an index of zero or less
    /// always returns false.
    /// </summary>
    public bool TryGetJob(int jobIndex, bool includeAbandonedJobs, [NotNullWhen(true)] out JobData? jobData)
    {
        if (jobIndex > 0)
        {
            jobData = _OnboardJobs.FirstOrDefault(job => job.JobIndex == jobIndex);
            if (jobData != null)
            {
                return true;
            }

            jobData = _UnacknowledgedJobQueue.FirstOrDefault(job => job.JobIndex == jobIndex);
            if (jobData != null)
            {
                return true;
            }

            // IsOnJobOffer writes jobData even when the offer is for another index; the next line
            // overwrites it.
            if (IsOnJobOffer(out jobData) && jobData.JobIndex == jobIndex)
            {
                return true;
            }

            jobData = _OfflineJobs.FirstOrDefault(job => job.JobIndex == jobIndex);
            if (jobData != null)
            {
                return true;
            }

            // Completed jobs are keyed by job index, so this is a direct lookup rather than a
            // scan.
            if (CompletedJobs.TryGetValue(jobIndex, out jobData))
            {
                return true;
            }

            if (includeAbandonedJobs)
            {
                jobData = _AbandonedJobs.FirstOrDefault(x => x.JobIndex == jobIndex);
                if (jobData != null)
                {
                    return true;
                }
            }
        }

        jobData = null;
        return false;
    }

    /// <summary>
    /// Same search order as the index lookup, but completed jobs are scanned, since their key is
    /// the index rather than the number.
    /// </summary>
    public bool TryGetJob(ulong jobNumber, bool includeAbandonedJobs, [NotNullWhen(true)] out JobData? jobData)
    {
        if (jobNumber > 0)
        {
            jobData = _OnboardJobs.FirstOrDefault(job => job.JobNumber == jobNumber);
            if (jobData != null)
            {
                return true;
            }

            jobData = _UnacknowledgedJobQueue.FirstOrDefault(job => job.JobNumber == jobNumber);
            if (jobData != null)
            {
                return true;
            }

            if (IsOnJobOffer(out jobData) && jobData.JobNumber == jobNumber)
            {
                return true;
            }

            jobData = _OfflineJobs.FirstOrDefault(job => job.JobNumber == jobNumber);
            if (jobData != null)
            {
                return true;
            }

            jobData = CompletedJobs.Values.FirstOrDefault(job => job.JobNumber == jobNumber);
            if (jobData != null)
            {
                return true;
            }

            if (includeAbandonedJobs)
            {
                jobData = _AbandonedJobs.FirstOrDefault(x => x.JobNumber == jobNumber);
                if (jobData != null)
                {
                    return true;
                }
            }
        }

        jobData = null;
        return false;
    }

    /// <summary>
    /// Looks up by street-hail reference only in the offline, completed and, optionally, abandoned
    /// jobs, not onboard ones. A reference of zero or less returns false.
    /// </summary>
    public bool TryGetOfflineJob(int streetHailRef, bool includeAbandonedJobs, [NotNullWhen(true)] out JobData? jobData)
    {
        if (streetHailRef > 0)
        {
            jobData = _OfflineJobs.FirstOrDefault(job => job.StreetHailRef == streetHailRef);
            if (jobData != null)
            {
                return true;
            }

            jobData = CompletedJobs.Values.FirstOrDefault(job => job.StreetHailRef == streetHailRef);
            if (jobData != null)
            {
                return true;
            }

            if (includeAbandonedJobs)
            {
                jobData = _AbandonedJobs.FirstOrDefault(job => job.StreetHailRef == streetHailRef);
                if (jobData != null)
                {
                    return true;
                }
            }
        }

        jobData = null;
        return false;
    }

    /// <summary>
    /// Returns the first onboard job with this job number.
    /// </summary>
    public bool TryGetOnboardJob(ulong jobNumber, [NotNullWhen(true)] out JobData? jobData)
    {
        jobData = _OnboardJobs.FirstOrDefault(job => job.JobNumber == jobNumber);
        return jobData != null;
    }

    /// <summary>
    /// Abandoned jobs are excluded, so an abandoned job does not count here.
    /// </summary>
    public bool IsPendingOrActiveOrCompletedJob(int jobIndex) => TryGetJob(jobIndex, false, out _);

    /// <summary>
    /// Moves an offline job into the completed jobs under _JobLock. Persisting and the history
    /// event run after the lock is released, and only when a job was moved. An unknown index does
    /// nothing.
    /// </summary>
    public void MoveOfflineJobToCompleted(int jobIndex)
    {
        bool movedToCompleted;

        lock (_JobLock)
        {
            var offlineJob = _OfflineJobs.FirstOrDefault(x => x.JobIndex == jobIndex);
            if (offlineJob != null)
            {
                // Rebuilds the offline collection without this index, which drops every entry
                // sharing it, and assigns the new collection instead of removing in place.
                _OfflineJobs = new(_OfflineJobs.Where(x => x.JobIndex != jobIndex));
                // Assigning by key replaces any completed job already stored under this index.
                CompletedJobs[jobIndex] = offlineJob;
                movedToCompleted = true;
            }
            else
            {
                movedToCompleted = false;
            }
        }

        if (movedToCompleted)
        {
            PersistOfflineJobs();
            PersistCompletedJobs();
            JobHistoryChanged?.Invoke(this, new());
        }
    }

    /// <summary>
    /// Sums each payment type over the current shift's completed jobs as decimals, then converts
    /// each total to cents using the current culture.
    /// </summary>
    public (int cashCents, int accountCents, int creditCardCents) GetCurrentShiftPaymentInfo()
    {
        var cashCents = Money.DecimalToCents(CurrentShiftCompletedJobs.Sum(x => x.TotalPaidByCash), AppState.CurrentCulture);
        var accountCents = Money.DecimalToCents(CurrentShiftCompletedJobs.Sum(x => x.TotalPaidByAccount), AppState.CurrentCulture);
        var creditCardCents = Money.DecimalToCents(CurrentShiftCompletedJobs.Sum(x => x.TotalPaidByCreditCard), AppState.CurrentCulture);
        return (cashCents, accountCents, creditCardCents);
    }

    /// <summary>
    /// Both view toggles raise a current-job change, so pages bound to the current job see the new
    /// flag.
    /// </summary>
    public void ShowPassengerTipView()
    {
        IsPassengerTipViewVisible = true;
        RaiseCurrentJobChanged();
    }

    public void HidePassengerTipView()
    {
        IsPassengerTipViewVisible = false;
        RaiseCurrentJobChanged();
    }
}
