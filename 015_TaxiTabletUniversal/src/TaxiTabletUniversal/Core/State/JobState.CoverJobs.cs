/*
 * Takes jobs off the vehicle, keeps the pools of cover jobs, advance bookings and job offers, and
 * runs the periodic job/message tick. TryDeallocateJobAsync removes an onboard job and files it as
 * offline history (complete) or abandoned (incomplete), optionally authorizing a no-job or
 * cancellation fee. When that job was the current one, it also resets the meter, alerts, timer and
 * page. Cover job and advance booking responses from the server add to or remove from the auto and
 * manual cover pools and the advance booking pool, refreshing the visible lists when a pool
 * changes. CheckJobAndMessageQueuesAsync rejects queued offers the vehicle cannot take, promotes
 * the next offer, times out stale offers and handles forced logoff. It also prunes both cover
 * pools and bids for at most one auto cover job per call. _JobLock guards the offer queue and the
 * auto cover bid against RemoveCoverJob, which releases the same cover waits.
 */
using Microsoft.VisualStudio.Threading;
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.ExternalApi;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using static TaxiTabletUniversal.Core.State.VehicleState;
using static TaxiTabletUniversal.Core.ViewModels.BaseViewModel;

namespace TaxiTabletUniversal.Core.State
{
    public sealed partial class JobState
    {
        // used when we are deallocated for cancel or no shows
        public async Task<(bool success, JobData removedJob)> TryDeallocateJobAsync(int jobIndex, JobStatusType jobStatusType)
        {
            // Only a cancellation of the current job stops a running meter fare, and only on a
            // meter the app can start. Its fares are zeroed before the meter job is cancelled.
            if (jobStatusType == JobStatusType.Cancelled)
            {
                if (AppState.Devices.IsMeterConnected)  // If meter connected, cancel meter fare
                {
                    if (AppState.Devices.ConnectedMeters.Any(x => x is IMeter { CanStartFromApp: true }))
                    {
                        if (AppState.Jobs.IsMeterOn && TryGetCurrentJob(out var currentJob) && currentJob.JobIndex == jobIndex)
                        {
                            // Cancel job-in-meter for this meter
                            TrySetCurrentJobFaresFromMeter(new MeterFares { TotalDistanceMeters = 0, PickupTimeSeconds = 0, IsNullFareByDistance = false, FlagFallCents = 0, FareCents = 0, ExtrasCents = 0 });
                            (AppState.Devices.ConnectedMeters.Where(x => x is IMeter { CanStartFromApp: true }).First() as IMeter)!.CancelMeterJob();
                        }
                    }
                }
            }

            // TryRemoveOnboardJob also reports where the job sat in the onboard list; position 0
            // means it was the current job, which drives the vehicle reset further down.
            if (TryRemoveOnboardJob(jobIndex, out JobData removedJob, out int removedJobPosition))
            {
                // LastDispatchedJob is updated separately from removedJob, so it also shows the
                // new status when it refers to this same job.
                if (LastDispatchedJob.JobIndex == jobIndex)
                {
                    LastDispatchedJob.JobStatus = jobStatusType;
                }
                removedJob.JobStatus = jobStatusType;
                // IsComplete picks the destination: complete jobs join offline history and are
                // persisted, incomplete ones become abandoned jobs and may carry a fee.
                if (removedJob.IsComplete)
                {
                    // The job is enqueued before PersistOfflineJobs and
                    // CheckPendingBaseNotifications run, so both see it; TryGetOfflineJob and
                    // TryGetOfflineStreetHail later search this same queue.
                    _OfflineJobs.Enqueue(removedJob);
                    PersistOfflineJobs();
                    JobHistoryChanged?.Invoke(this, new EventArgs());
                    CheckPendingBaseNotifications();
                }
                else
                {
                    _AbandonedJobs.Enqueue(removedJob);
                    if (jobStatusType == JobStatusType.Recalled)
                    {
                        // Recalled indexes are read by CheckJobAndMessageQueuesAsync, which drops
                        // matching cover jobs when the RemoveRecalledJobsFrom… dispatch settings
                        // are on.
                        _RecalledJobIndexes.Add((int)removedJob.JobIndex);
                    }
                    else if (jobStatusType == JobStatusType.NoJob && removedJob.JobPacket.PreferredServiceNoJobFee > 0 && removedJob.IsRcciPresent)
                    {
                        // A no-job fee is charged only when PreferredServiceNoJobFee is positive
                        // and IsRcciPresent holds; the payment is built from the RCCIToken alone,
                        // with the fee as the total due excluding tip and card fee.
                        var ccpd = new CreditCardPaymentDetails { RcciToken = removedJob.JobPacket.RCCIToken };
                        ccpd.SetPaymentData(new PaymentData
                        { 
                            TotalPaymentDueExTipExCardFee = removedJob.JobPacket.PreferredServiceNoJobFee
                        });

                        // The authorization is awaited, so the method does not go on until the
                        // attempt ends, but its outcome does not change the deallocation.
                        await TryAuthorizeCreditCardAsync(removedJob, ccpd, () =>
                        {
                            // doesnt matter if this fails or not.
                        });
                    }
                    else if (jobStatusType == JobStatusType.Cancelled && removedJob.JobPacket.PreferredServiceCancellationFee > 0 && removedJob.IsRcciPresent)
                    {
                        // Same path as the no-job fee, using PreferredServiceCancellationFee for
                        // Cancelled jobs.
                        var ccpd = new CreditCardPaymentDetails { RcciToken = removedJob.JobPacket.RCCIToken };
                        ccpd.SetPaymentData(new PaymentData
                        {
                            TotalPaymentDueExTipExCardFee = removedJob.JobPacket.PreferredServiceCancellationFee
                        });

                        await TryAuthorizeCreditCardAsync(removedJob, ccpd, () =>
                        {
                            // doesnt matter if this fails or not.
                        });
                    }

                    // The whole abandoned queue is written to storage after any fee attempt, once
                    // per incomplete job.
                    AppState.Storage.AbandonedJobs = _AbandonedJobs;
                }

                // Onboard jobs are persisted on every successful removal, whether the job went to
                // offline history or to the abandoned queue.
                PersistOnboardJobs();

                // These resets apply only when the removed job was the current one; removing a
                // queued job leaves the fixed price, meter, payment screen and alerts alone.
                if (removedJobPosition == 0)
                {
                    AppState.Vehicle.CancelPendingDriverFixedPrice();
                    AppState.Devices.MeterResetVacant();
                    AppState.Devices.ResetPaymentScreen();

                    // Stop Job alerts if still sounding
                    _driverAlertsManager.StopAlerts("JobAccept");
                    _driverAlertsManager.StopAlerts("MeterOn");
                    _driverAlertsManager.StopAlerts("MeterOnHail");
                    _driverAlertsManager.StopAlerts("MeterOnBooking");


                    // The arrival timer tracked the current job, so it is stopped with it.
                    _JobArrivalTimeTimer.Stop();

                    // trigger off any global flag behaviour
                    AppState.Vehicle.SetRoofLight();

                    // Completed and NullFare report JobCompleted; every other status, including
                    // Cancelled, NoJob and Recalled, reports JobDeallocated.
                    RaiseCurrentJobChanged(jobStatusType == JobStatusType.Completed || jobStatusType == JobStatusType.NullFare ?
                        JobChangeReason.JobCompleted : JobChangeReason.JobDeallocated);

                    // The job page opens only when dispatch is enabled and a job can be shown; the
                    // navigation task is not awaited.
                    if (!AppState.CityFleetSettings.IsDispatchDisabled && CanDisplayCurrentJobToDriver)
                    {
                        AppState.PageNav.NavigateAsync<JobViewModel>();
                    }
                }

                // Completed, NullFare, NoJob and NoJobCharge get no driver feedback. Cancelled is
                // spoken aloud, and any other status (for example Recalled) sets
                // PlayJobUpdateSound, which the queue tick reads.
                if (jobStatusType != JobStatusType.Completed
                    && jobStatusType != JobStatusType.NullFare
                    && jobStatusType != JobStatusType.NoJob
                    && jobStatusType != JobStatusType.NoJobCharge
                    )
                {
                    if (jobStatusType == JobStatusType.Cancelled)
                    {
                        AppState.Devices.SpeakText(AppState.Language.Trip_Has_Been_Cancelled);
                    }
                    else
                    {
                        PlayJobUpdateSound = true;
                    }
                }
                if (jobStatusType == JobStatusType.NoJob)
                {
                    // Only NoJob is counted against the shift; NoJobCharge is not.
                    AppState.Vehicle.AddNoJobToCurrentShift();
                }

                // The refresh is started without awaiting, so the method returns before the
                // visible list is rebuilt.
                RefreshVisibleManualCoverJobsAsync();

                return (true, removedJob);
            }

            // Failure returns a new empty JobData, not null, so callers must check success before
            // using the job.
            return (false, new JobData());
        }

        public bool TryGetCoverJob(string jobIndex, [NotNullWhen(true)] out CoverJobResponse? coverJob)
        {
            // Matches by comparing the text of JobIndex, so "7" finds job 7 but "07" does not; the
            // manual pool values are searched in order and the first match is returned.
            coverJob = _ManualCoverJobs.Values.FirstOrDefault(x => x.JobIndex.ToString() == jobIndex);
            return coverJob != null;
        }

        public bool TryGetCoverJob(int jobIndex, [NotNullWhen(true)] out CoverJobResponse? coverJob)
        {
            // Integer lookup over the same manual pool values; null and false when no job has that
            // index.
            coverJob = _ManualCoverJobs.Values.FirstOrDefault(x => x.JobIndex == jobIndex);
            return coverJob != null;
        }

        public void UpdateCoverJob(CoverJobResponse coverJobResponse)
        {
            bool coverJobUpdated = false;
            // When the vehicle meets the job's conditions, the same response object is stored in
            // both pools; otherwise it is removed from both. A change to the auto pool alone does
            // not trigger a refresh.
            if (AppState.Vehicle.MeetsConditions(coverJobResponse.JobConditions))
            {
                // The flag is recomputed on each accepted update: true for an index new to the
                // manual pool, false when a known job is updated again.
                IsUnviewedCoverJobAvailable = !_ManualCoverJobs.ContainsKey(coverJobResponse.JobIndex);
                // Actions are refreshed before the response is stored, so both pools hold it with
                // current actions.
                coverJobResponse.RefreshActions();

                _AutoCoverJobs[coverJobResponse.JobIndex] = coverJobResponse;
                _ManualCoverJobs[coverJobResponse.JobIndex] = coverJobResponse;
                coverJobUpdated = true;
            }
            else
            {
                _AutoCoverJobs.TryRemove(coverJobResponse.JobIndex);
                coverJobUpdated = _ManualCoverJobs.TryRemove(coverJobResponse.JobIndex);
            }

            if (coverJobUpdated)
            {
                RefreshVisibleManualCoverJobsAsync();
            }
        }

        public void RemoveCoverJob(CoverNotAvResponse coverNotAvResponse)
        {
            bool coverJobRemoved;
            // Held under _JobLock so removal cannot interleave with the auto cover bid in
            // CheckJobAndMessageQueuesAsync, which takes the job from _AutoCoverJobs and calls
            // SetCoverJobWait under the same lock.
            lock (_JobLock)
            {
                _AutoCoverJobs.TryRemove(coverNotAvResponse.JobIndex);
                coverJobRemoved = _ManualCoverJobs.TryRemove(coverNotAvResponse.JobIndex);
                // Releases any wait that SetCoverJobWait set for this index when the job was bid
                // for.
                ReleaseCoverJobWait(coverNotAvResponse.JobIndex);

                // If this vehicle won but the job is not yet known to TryGetJob, the index is
                // recorded in _AwaitingWonCoverJobState so the incoming job can be expected.
                if (coverNotAvResponse.WinningVehicleID == AppState.Vehicle.VehicleID && !TryGetJob(coverNotAvResponse.JobIndex, true, out _))
                {
                    _AwaitingWonCoverJobState = new ExpectingAJobState(coverNotAvResponse.JobIndex);
                }
            }

            if (coverJobRemoved)
            {
                RefreshVisibleManualCoverJobsAsync();
            }

            // A positive _ManualCoverJobState.JobIndex marks a cover job the driver requested by
            // hand; the driver hears about it only when that exact job is removed.
            if (_ManualCoverJobState.JobIndex > 0 && coverNotAvResponse.JobIndex == _ManualCoverJobState.JobIndex)
            {
                // unfortunately this job was taken by somebody else
                // notify the driver that the job at this location has gone
                if (coverNotAvResponse.WinningVehicleID != AppState.Vehicle.VehicleID)
                {
                    // A WinningVehicleID of 65535 selects the not-eligible message; any other
                    // foreign vehicle ID selects the accepted-by-another-taxi message.
                    if (coverNotAvResponse.WinningVehicleID == 65535)
                    {
                        AppState.Messages.EnqueueGenericMessage(AppState.Language.You_are_not_eligable_for_this_job_at_this_time);
                    }
                    else
                    {
                        AppState.Messages.EnqueueGenericMessage(AppState.Language.This_cover_job_was_accepted_by_another_taxi);
                    }
                    // The manual request state is cleared only when another vehicle won; when this
                    // vehicle won, it is kept.
                    _ManualCoverJobState = default;
                }
            }
        }

        public void UpdateAdvanceBooking(AdvanceBookingResponse advanceBookingResponse)
        {
            // The points check passes when driver points are disabled, the booking has no
            // requirement, or the driver has at least the required points. Example: required 50
            // and driver 40 gives 40 < 50, so it fails.
            bool passesDriverPointsCheck = !AppState.ConfigModules.VehicleSettings.DriverLogonSettings.DriverPointsEnabled
                || !advanceBookingResponse.IsDriverPointsRequiredPresent || !(AppState.Vehicle.DriverPoints < advanceBookingResponse.DriverPointsRequired);
            var coverJobUpdated = false;
            // Bookings the vehicle does not qualify for, or has already won, are removed. A
            // booking that fails only the points check is neither added nor removed, so an earlier
            // copy stays in the pool.
            if (!AppState.Vehicle.MeetsConditions(advanceBookingResponse.JobConditions)
                || _WonAdvancedBookings.Contains(advanceBookingResponse.BookingNumber))
            {
                coverJobUpdated = _AdvanceBookings.TryRemove(advanceBookingResponse.BookingNumber);
            }
            else if (passesDriverPointsCheck)
            {
                _AdvanceBookings[advanceBookingResponse.BookingNumber] = advanceBookingResponse;
                // Unlike cover jobs, the unviewed flag is set on every accepted update, including
                // repeats of a known booking.
                IsUnviewedAdvanceBookingAvailable = true;
                coverJobUpdated = true;
            }
            if (coverJobUpdated)
            {
                RefreshOrderedAdvanceBookings();
            }
        }

        public void RemoveAdvanceBooking(AdvanceBookingNotAvResponse advanceBookingNotAvResponse)
        {
            // Nothing happens, not even a message, unless the booking was in the pool.
            if (_AdvanceBookings.TryRemove(advanceBookingNotAvResponse.BookingNumber))
            {
                if (advanceBookingNotAvResponse.IsMessageToDriverPresent)
                {
                    // When the message flag is set but the text is null, a fixed fallback text is
                    // shown.
                    AppState.Messages.EnqueueGenericMessage(advanceBookingNotAvResponse.MessageToDriver ?? "Advance booking removed");
                }
                // A win counts only when this vehicle is the winner and neither the not-available
                // nor the cannot-have flag is set. The number is remembered, so later updates for
                // that booking are removed in UpdateAdvanceBooking.
                if (advanceBookingNotAvResponse.WinningVehicleID == AppState.Vehicle.VehicleID
                    && !advanceBookingNotAvResponse.IsJobNotAvailable
                    && !advanceBookingNotAvResponse.IsCannotHaveJob)
                {
                    _WonAdvancedBookings.Add(advanceBookingNotAvResponse.BookingNumber);
                }
                RefreshOrderedAdvanceBookings();
            }
        }

        bool TryGetOfflineJob(int jobIndex, [NotNullWhen(true)] out JobData? jobData)
        {
            // Linear search of the offline history queue; returns the first job with that index.
            jobData = _OfflineJobs.FirstOrDefault(job => job.JobIndex == jobIndex);
            return jobData != null;
        }

        bool TryGetOfflineStreetHail(int streetHailRef, [NotNullWhen(true)] out JobData? jobData)
        {
            // Same search keyed by street hail reference instead of job index.
            jobData = _OfflineJobs.FirstOrDefault(job => job.StreetHailRef == streetHailRef);
            return jobData != null;
        }

        async Task CheckJobAndMessageQueuesAsync()
        {
            JobData? newJobOffer;
            // Pending base notifications are checked on every tick, before any logon or alarm
            // test.
            CheckPendingBaseNotifications();

            // Reasons are tested in priority order and the first match wins. Example: a vehicle
            // both logged off and on penalty reports NotLoggedOn.
            JobNotSuitableRequest.NotSuitableReasonType notSuitableReasonType = JobNotSuitableRequest.NotSuitableReasonType.None;
            if (AppState.Vehicle.IsRealAlarmTriggered)
            {
                notSuitableReasonType = JobNotSuitableRequest.NotSuitableReasonType.AlarmTriggered;
            }
            else if (!AppState.Vehicle.IsLoggedOn)
            {
                notSuitableReasonType = JobNotSuitableRequest.NotSuitableReasonType.NotLoggedOn;
            }
            else if (AppState.Vehicle.IsOnPenalty)
            {
                notSuitableReasonType = JobNotSuitableRequest.NotSuitableReasonType.OnPenalty;
            }
            else if (AppState.Vehicle.IsInhibited)
            {
                notSuitableReasonType = JobNotSuitableRequest.NotSuitableReasonType.Inhibited;
            }
            else if (AppState.Vehicle.IsLogonSessionExpired)
            {
                notSuitableReasonType = JobNotSuitableRequest.NotSuitableReasonType.LoggingOnOrLoggingOff;
            }
            else if (AppState.Vehicle.IsOnHold)
            {
                notSuitableReasonType = JobNotSuitableRequest.NotSuitableReasonType.OnHold;
            }

            if (notSuitableReasonType != JobNotSuitableRequest.NotSuitableReasonType.None)
            {
                // Drains the whole queue: each job is either kept because it ignores suitability
                // or rejected with the reason. The queue is then replaced by the kept jobs in
                // their original order.
                lock (_JobLock)
                {
                    // Reject unsuitable jobs that are not marked IsIgnoreSuitability
                    var ignoreSuitabilityQueue = new ConcurrentQueue<JobData>();
                    while (_UnacknowledgedJobQueue.TryDequeue(out var job))
                    {
                        if (job.JobPacket.IsIgnoreSuitability)
                        {
                            ignoreSuitabilityQueue.Enqueue(job);
                        }
                        else
                        {
                            AppState.CommsUdp.SendJobNotSuitableRequest(job.JobIndex, notSuitableReasonType);
                        }
                    }

                    _UnacknowledgedJobQueue = ignoreSuitabilityQueue;
                }
            }

            // Offers, logoff handling and cover jobs are processed only while logged on with no
            // real alarm; the location is still recorded at the end.
            if (AppState.Vehicle.IsLoggedOn && !AppState.Vehicle.IsRealAlarmTriggered)
            {
                // While on a job, processing is suspended on the pages listed in
                // _SuspendMessageWhileOnJobPages.
                if (!IsOnJob || !_SuspendMessageWhileOnJobPages.Contains(AppState.PageNav.CurrentViewModelType))
                {
                    // PlayJobUpdateSound is set by TryDeallocateJobAsync for deallocations other
                    // than cancellations and the completion statuses.
                    if (PlayJobUpdateSound)
                    {
                        AppState.Devices.PlayJobUpdateSound();
                    }

                    newJobOffer = null;
                    lock (_JobLock)
                    {
                        // Dequeues until IsOnJobOffer reports an offer or the queue empties. A
                        // dequeued job that is already onboard is dropped without any reply.
                        while (!IsOnJobOffer() && _UnacknowledgedJobQueue.TryDequeue(out JobData? jobOffer))
                        {     // not on job, no job offered & queue not empty
                            if (!OnboardJobsContainsJob(jobOffer.JobIndex))
                            {
                                // An inhibited driver still gets an assigned booking when the
                                // inhibit does not disable meter start; every other offer is
                                // rejected as Inhibited and the loop tries the next one.
                                if (AppState.Vehicle.IsInhibited)
                                {
                                    // if meter has been remotely started and the driver has been inhibited and has disabled the meter via inhibits, stick the job to the screen until the meteris reset
                                    if (!AppState.Vehicle.InhibitState.IsMeterStartDisabled && jobOffer.IsAssignedBooking)
                                    {
                                        // Do nothing
                                    }
                                    else
                                    {
                                        AppState.CommsUdp.SendJobNotSuitableRequest(jobOffer.JobIndex, JobNotSuitableRequest.NotSuitableReasonType.Inhibited);
                                        continue;
                                    }
                                }

                                // Offers that would exceed the onboard job limit are rejected with
                                // OnboardJobLimitBreached, and the next queued job is tried.
                                if (WillOfferBreachOnboardJobLimit(jobOffer.JobPacket))
                                {
                                    AppState.CommsUdp.SendJobNotSuitableRequest(jobOffer.JobIndex, JobNotSuitableRequest.NotSuitableReasonType.OnboardJobLimitBreached);
                                    continue;
                                }

                                // The background reject deadline is 5 seconds beyond the accept
                                // window. Example: SecondsToAccept 15 gives a deadline 20 seconds
                                // from now.
                                jobOffer.JobOfferBackgroundReject_Utc = DateTime.UtcNow.AddSeconds(jobOffer.SecondsToAccept + 5);
                                newJobOffer = jobOffer;

                                _JobOffer.SetData(newJobOffer);
                                AppState.Storage.JobOffer = newJobOffer;
                                // The offered job is taken out of the auto cover pool, so it is
                                // not also bid for while offered.
                                _AutoCoverJobs.TryRemove((int)jobOffer.JobIndex);
                            }
                        }
                    }

                    if (newJobOffer != null)
                    {
                        // Directions are fetched on a background task that is not awaited. When it
                        // succeeds, it writes route fields onto the same offer and raises
                        // JobOfferChanged again, usually after the raise below.
                        if (newJobOffer.ShowPickupLocationOnMap)
                        {
                            var pickupLocation = newJobOffer.FirstPickupLocation;
                            if (pickupLocation != null && pickupLocation.IsNavigationAvailable)
                            {


                                _ = Task.Run(async () =>
                                {
                                    var directions = await GMapV2Direction.GetDirectionsAsync(AppState.Location.Current.GpsLocation.LatLong, pickupLocation.GetLatLon(), false);
                                    if (directions.IsValid)
                                    {
                                        // At most the first 1000 direction steps are kept.
                                        newJobOffer.TurnByTurnDirections = directions.Directions.Take(1000).ToList();
                                        newJobOffer.TurnByTurnDistanceToFirstPickup_m = directions.Distance_m;
                                        // The ETA fields are set only for a positive route time;
                                        // the distance is kept either way.
                                        if (directions.Time_s > 0)
                                        {
                                            newJobOffer.TurnByTurnDistanceToFirstPickup_sec = directions.Time_s;
                                            newJobOffer.TurnByTurnETAFirstPickupUtc = DateTime.UtcNow + new TimeSpan(0, 0, directions.Time_s);
                                        }
                                        JobOfferChanged?.Invoke(this, newJobOffer);
                                    }
                                });
                            }
                        }
                        AppState.Devices.PlayJobSound();
                        AppState.Vehicle.CancelPlotConfirmation();
                        // Extended offers time out at the background deadline; others use the
                        // shorter of SecondsToAccept and the time left. Example: 15 seconds to
                        // accept with about 20 left, truncated to whole seconds, gives 15.
                        int currentIntervalSeconds = newJobOffer!.JobOfferExtended
                                    ? (int)(newJobOffer.JobOfferBackgroundReject_Utc - DateTime.UtcNow).TotalSeconds
                                    : Math.Min(newJobOffer.SecondsToAccept, (int)(newJobOffer.JobOfferBackgroundReject_Utc - DateTime.UtcNow).TotalSeconds);
                        // When no time is left, the offer timer is not started; the deadline check
                        // below then handles the offer.
                        if (currentIntervalSeconds > 0)
                        {
                            _JobOfferTimer.MaxTicks = currentIntervalSeconds;
                            _JobOfferTimer.Start(false, false);
                        }

                        JobOfferChanged?.Invoke(this, newJobOffer);
                        // make sure app is in foreground
                        AppState.PageNav.TryBringAppToForeground();
                    }

                    // The tick runs every second while an offer is active. Once past the
                    // background deadline, an auto-accept booking is acknowledged as Accepted and
                    // any other offer as UnableToRespond.
                    if (IsOnJobOffer(out var currentJobOffer))
                    {
                        _JobAndMessageQueueTimer.Period_ms = 1000;  // Faster tick rate when job processing in progress (active job offer)
                        if (DateTime.UtcNow > currentJobOffer.JobOfferBackgroundReject_Utc)
                        {
                            JobAcknowledgeType jobAcknowledgeType = currentJobOffer.IsAutoAcceptBooking ? JobAcknowledgeType.Accepted : JobAcknowledgeType.UnableToRespond;
                            AcknowledgeJobOffer(currentJobOffer.JobIndex, jobAcknowledgeType);
                        }
                    }
                    else
                    {
                        // With no active offer, the tick slows to 10 seconds and the message
                        // queues are checked.
                        _JobAndMessageQueueTimer.Period_ms = 10000;     // Slower tick rate otherwise
                        AppState.Messages.CheckMessageQueues();

                        // A forced logoff or an expired logon session starts logoff only when
                        // IsLogoffPermitted; otherwise nothing happens on this tick and it is
                        // checked again on the next.
                        if (AppState.Vehicle.InhibitState.IsForceLogoff || AppState.Vehicle.IsLogonSessionExpired)
                        {
                            if (AppState.Vehicle.IsLogoffPermitted)
                            {
                                var logoffReason = AppState.Vehicle.InhibitState.IsForceLogoff ? LogoffReason.InhibitShiftChangeLogoff : LogoffReason.LogonTimeoutShiftLogoff;

                                // The driver is offered a printed summary only when printing at
                                // logoff is configured, a printer is connected, the report is
                                // enabled or undefined, and a layout exists; otherwise logoff
                                // starts directly.
                                if (AppState.ConfigModules.VehicleSettings.JobSettings.PrintJobSummaryUponLogoff
                                    && AppState.Devices.IsPrinterConnected
                                    && AppState.Vehicle.IsEndOfShiftReportNotDefinedOrEnabled
                                    && !string.IsNullOrWhiteSpace(AppState.CityFleetSettings.EndOfShiftReportLayoutXml))
                                {
                                    // The logoff task is discarded here, because these local
                                    // functions run as notification button actions.
                                    void performLogoff() => _ = AppState.Vehicle.TryInitiateLogOffAsync(logoffReason);
                                    void printReportAndLogoff() => AppState.Devices.PrintEndOfShiftReport(() => {
                                            performLogoff();
                                        });
                                    var messages = new[] { new MessageResponse(AppState.Language.Print_Summary_Report, Color_AlertMajor, printReportAndLogoff),
                                        new MessageResponse(AppState.Language.Log_Off, Color_AlertCritical, performLogoff) };

                                    // printReportAndLogoff is passed both as the first button's
                                    // action and as the final argument, so that path prints the
                                    // report before logging off.
                                    AppState.Messages.DisplayImmediateNotification(AppState.Language.Do_you_want_to_log_off, "", messages,
                                        10,
                                        printReportAndLogoff);
                                }
                                else
                                {
                                    // Without the prompt, logoff is awaited inside the tick.
                                    await AppState.Vehicle.TryInitiateLogOffAsync(logoffReason);
                                }
                            }
                        }
                        else
                        {
                            // The manual pool loses rejected jobs, recalled jobs and jobs that
                            // RefreshActions marks for discard; any removal or action change sets
                            // manualCoversUpdated.
                            bool manualCoversUpdated = false;
                            if (AppState.ConfigModules.VehicleSettings.DispatchSettings.RemoveRejectJobsFromManualCover)
                            {
                                foreach (CoverJobResponse coverJob in _ManualCoverJobs.Values)
                                {
                                    if (_RejectedJobIndexes.Contains(coverJob.JobIndex))
                                    {
                                        manualCoversUpdated |= _ManualCoverJobs.TryRemove(coverJob.JobIndex);
                                    }
                                }
                            }

                            if (AppState.ConfigModules.VehicleSettings.DispatchSettings.RemoveRecalledJobsFromManualCover)
                            {
                                foreach (CoverJobResponse coverJob in _ManualCoverJobs.Values)
                                {
                                    if (_RecalledJobIndexes.Contains(coverJob.JobIndex))
                                    {
                                        manualCoversUpdated |= _ManualCoverJobs.TryRemove(coverJob.JobIndex);
                                    }
                                }
                            }

                            foreach (CoverJobResponse coverJob in _ManualCoverJobs.Values)
                            {
                                manualCoversUpdated |= coverJob.RefreshActions();
                                if (coverJob.DiscardCoverJob)
                                {
                                    manualCoversUpdated |= _ManualCoverJobs.TryRemove(coverJob.JobIndex);
                                }
                            }

                            // Because && binds tighter than ||, a pool change alone forces a
                            // refresh. Otherwise it needs both the current and previous fixes
                            // geo-accurate and more than 10 metres apart.
                            if (manualCoversUpdated ||
                                AppState.Location.Current.GpsLocation.IsGeoAccurate && _LastJobAndMessageQueuesCheckLocation.HasValue && _LastJobAndMessageQueuesCheckLocation.Value.IsGeoAccurate && LatLon.GetDistanceMeters(AppState.Location.Current.GpsLocation.LatLong, _LastJobAndMessageQueuesCheckLocation.Value.LatLong) > 10)   // moved more than 10 metres since last refresh?
                            {
                                RefreshVisibleManualCoverJobsAsync();
                            }

                            // Auto cover pruning and bidding run only when a GPS ring response is
                            // permitted.
                            if (AppState.Location.Current.IsGpsRingResponsePermitted)
                            {
                                if (AppState.ConfigModules.VehicleSettings.DispatchSettings.RemoveRejectJobsFromAutoCover)
                                {
                                    foreach (CoverJobResponse coverJob in _AutoCoverJobs.Values)
                                    {
                                        if (_RejectedJobIndexes.Contains(coverJob.JobIndex))
                                        {
                                            _AutoCoverJobs.TryRemove(coverJob.JobIndex);
                                        }
                                    }
                                }

                                if (AppState.ConfigModules.VehicleSettings.DispatchSettings.RemoveRecalledJobsFromAutoCover)
                                {
                                    foreach (CoverJobResponse coverJob in _AutoCoverJobs.Values)
                                    {
                                        if (_RecalledJobIndexes.Contains(coverJob.JobIndex))
                                        {
                                            _AutoCoverJobs.TryRemove(coverJob.JobIndex);
                                        }
                                    }
                                }

                                foreach (CoverJobResponse coverJob in _AutoCoverJobs.Values)
                                {
                                    coverJob.RefreshActions();
                                    if (coverJob.DiscardCoverJob)
                                    {
                                        _AutoCoverJobs.TryRemove(coverJob.JobIndex);
                                    }

                                    // Jobs already pending, active or completed on this vehicle
                                    // are also dropped from the auto pool.
                                    if (IsPendingOrActiveOrCompletedJob(coverJob.JobIndex))
                                    {
                                        _AutoCoverJobs.TryRemove(coverJob.JobIndex);
                                    }
                                }

                                CoverJobResponse? autoCoverJobBid = null;
                                lock (_JobLock)
                                {
                                    // The DisableAutoCover load management flag skips bidding
                                    // entirely while leaving the pruned pool in place.
                                    if (!AppState.Vehicle.LoadManagementControlFlags.DisableAutoCover)
                                    {
                                        // The first ordered job that CanAutoRequestJobs allows and
                                        // that is still in the pool becomes the bid. The loop
                                        // stops there, so one bid is made per call, and the wait
                                        // set here is released by RemoveCoverJob.
                                        foreach (CoverJobResponse coverJob in GetOrderedAvailableAutoCoverJobs())
                                        {
                                            if (CanAutoRequestJobs)
                                            {
                                                if (_AutoCoverJobs.TryRemove(coverJob.JobIndex, out autoCoverJobBid))
                                                {
                                                    SetCoverJobWait(autoCoverJobBid.JobIndex);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                if (autoCoverJobBid is not null)
                                {
                                    int timeToPickupSeconds = 0;

                                    // With advanced route calculation, the awaited route time to
                                    // the job's Mif location is sent with the bid; otherwise 0
                                    // seconds is sent.
                                    if (AppState.CityFleetSettings.UseAdvancedNavigationRouteCalulation)
                                    {
                                        // Copying what happens in JobDetailsRequest
                                        var directions = await GMapV2Direction.GetDirectionsAsync(AppState.Location.Current.GpsLocation.LatLong, autoCoverJobBid.Mif.ToLatLon(), true);
                                        timeToPickupSeconds = directions.Time_s;
                                    }
                                    AppState.CommsUdp.SendAutoCoverRequest(autoCoverJobBid.JobIndex, timeToPickupSeconds);

                                }
                            }
                        }
                    }
                }
            }
            // The location is recorded on every call, including the early-out paths, and is the
            // reference for the next call's 10-metre movement check.
            _LastJobAndMessageQueuesCheckLocation = AppState.Location.Current.GpsLocation;
        }
    };
}
