/*
 * Sorts each incoming job offer, handles the driver's or timer's answer to the offer on screen,
 * and keeps the ordered queue of onboard jobs, where the front entry is the one
 * AddOnboardJobAsCurrent sets as current. TryEnqueueJobOffer checks the offer under _JobLock and
 * either rejects it, sending a not-suitable reason over UDP, or puts it on _UnacknowledgedJobQueue
 * for background processing. AcknowledgeJobOffer clears the offer on screen. An accepted job moves
 * into the onboard queue through TryEnqueueOnboardJob, and a rejected one is recorded as
 * abandoned. The accept or reject message is sent only after the lock is released. The offer
 * countdown timer drives spoken reminders and, when it runs out, an automatic acknowledgement.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DataMeshGroup.Fusion.Model;
using Microsoft.VisualStudio.Threading;
using Newtonsoft.Json;
using QRCoder;
using Serilog.Events;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Timers;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Shared;
using VehicleLocationReporting.Client;
using VehicleLocationReporting.Messages;
using Verifone.Vim.Api;
using Microsoft.Maui.Storage;
using Microsoft.Maui.ApplicationModel;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Channels;
using System.Net.Mime;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.JobNotSuitableRequest;

namespace TaxiTabletUniversal.Core.State
{
    public sealed partial class JobState
    {
        /// <summary>
        /// Returns the status given to the offer and also writes it to jobData and
        /// LastDispatchedJob. The checks run in a fixed order and the first match wins, so moving a
        /// branch changes which reject reason the server receives.
        /// </summary>
        public JobStatusType TryEnqueueJobOffer(JobData jobData)
        {
            JobStatusType status;

            lock (_JobLock)
            {
                // The penalty check comes before everything else, even assigned bookings. Its
                // early return skips the shared status update at the end of the lock and the
                // CheckJobAndMessageQueuesAsync call, so it sets LastDispatchedJob itself.
                if (_isOnMaliciousOfflinePenalty)
                {
                    status = JobStatusType.Rejected;
                    AppState.CommsUdp.SendJobNotSuitableRequest(jobData.JobIndex, _isOnMaliciousOfflinePenaltyReason);

                    // Update this job's status
                    jobData.JobStatus = status;

                    // Update the Last Dispatch Job's JobIndex and Status for MDT update request
                    LastDispatchedJob.JobIndex = jobData.JobIndex;
                    LastDispatchedJob.JobStatus = status;

                    Logger.LogWarning(EventName, $"Rejecting job offer #{jobData.JobNumber} while on malicious offline penalty.");
                    return status;
                }

                // Check if it's an assigned booking
                if (jobData.IsAssignedBooking)
                {
                    // Reject if on an onboard job
                    if (IsOnExternalJob)
                    {
                        // Assigned bookings skip every requirement check below. The only way they
                        // are refused is when an external job is onboard.
                        status = JobStatusType.Rejected;
                        AppState.CommsUdp.SendJobNotSuitableRequest(jobData.JobIndex, NotSuitableReasonType.JobOfferOnboard);
                    }
                    else
                    {
                        // There is no check here for an offer already pending, so an assigned
                        // booking can be queued behind another offer.
                        status = JobStatusType.OnOffer;

                        // added to process in the background
                        _UnacknowledgedJobQueue.Enqueue(jobData);
                    }
                }
                else
                {
                    # region Requirements Checks
                    // These three duplicate checks send nothing to the server. An index that is
                    // already on screen or already queued reports OnOffer again without a second
                    // enqueue. An index that is already onboard reports Accepted.
                    if (IsOnJobOffer(out var onJobOffer) && onJobOffer.JobIndex == jobData.JobIndex)
                    {
                        status = JobStatusType.OnOffer;
                    }
                    else if (_UnacknowledgedJobQueue.FirstOrDefault(x => x.JobIndex == jobData.JobIndex) is JobData)
                    {
                        status = JobStatusType.OnOffer;
                    }
                    else if (_OnboardJobs.FirstOrDefault(x => x.JobIndex == jobData.JobIndex) is JobData)
                    {
                        status = JobStatusType.Accepted;
                    }
                    else if (IsOnJobOffer() || !_UnacknowledgedJobQueue.IsEmpty)
                    {
                        status = JobStatusType.Rejected;

                        AppState.CommsUdp.SendJobNotSuitableRequest(jobData.JobIndex, NotSuitableReasonType.JobOfferOnboard);
                    }
                    else if (_AwaitingWonCoverJobState.IsUnexpectedJobOffer(jobData.JobIndex))
                    {
                        status = JobStatusType.Rejected;

                        AppState.CommsUdp.SendJobNotSuitableRequest(jobData.JobIndex, NotSuitableReasonType.ExpectingAJob);
                    }
                    else if (_ManualCoverJobState.IsUnexpectedJobOffer(jobData.JobIndex))
                    {
                        status = JobStatusType.Rejected;

                        AppState.CommsUdp.SendJobNotSuitableRequest(jobData.JobIndex, NotSuitableReasonType.ExpectingAJob);
                    }
                    else if (AppState.Vehicle.IsDriverDestinationSet &&
                        !IsCoverJobWaitSet((int)jobData.JobIndex) &&
                        _LastRequestedDispatchRingJobIndex != jobData.JobIndex &&
                        (!jobData.JobPacket.HasLastDestinationMIF ||
                        !AppState.Vehicle.DriverDestination_IsInsideAndCloser(jobData.JobPacket.LastDestinationMIF)))
                    {
                        status = JobStatusType.Rejected;
                        AppState.CommsUdp.SendJobNotSuitableRequest(jobData.JobIndex, NotSuitableReasonType.OutsideDriverDestination);
                    }
                    else if (AppState.Vehicle.IsLocalDestinationSet &&
                        !IsCoverJobWaitSet((int)jobData.JobIndex) &&
                        _LastRequestedDispatchRingJobIndex != jobData.JobIndex &&
                        (!jobData.JobPacket.HasLastDestinationMIF ||
                        !AppState.Vehicle.IsInsideLocalDestinationRing(jobData.JobPacket.LastDestinationMIF)))
                    {
                        status = JobStatusType.Rejected;
                        AppState.CommsUdp.SendJobNotSuitableRequest(jobData.JobIndex, NotSuitableReasonType.OutsideDriverDestination);
                    }
                    else if (WillOfferBreachOnboardJobLimit(jobData.JobPacket))
                    {
                        status = JobStatusType.Rejected;
                        AppState.CommsUdp.SendJobNotSuitableRequest(jobData.JobIndex, NotSuitableReasonType.OnboardJobLimitBreached);
                    }
                    else if (TryGetCurrentJob(out var currentJob))
                    {
                        // Example: the current job was accepted at 10:00 and a manual cover for
                        // this index was set at 10:05, so the offer is queued. If the cover had
                        // been set at 09:55, it would be refused unless a permission flag is on.
                        if ((_ManualCoverJobState.JobIndex == jobData.JobIndex && _ManualCoverJobState.SetTime_Utc > currentJob.JobAcceptedDateTime_Utc) ||
                            IsStandardPlotPermittedForAllOnboardJobs || IsCoverPermittedForAllOnboardJobs)
                        {
                            status = JobStatusType.OnOffer;

                            _UnacknowledgedJobQueue.Enqueue(jobData);
                        }
                        else
                        {
                            status = JobStatusType.Rejected;
                            AppState.CommsUdp.SendJobNotSuitableRequest(jobData.JobIndex, NotSuitableReasonType.JobOnboardWithDisableCover);
                        }
                    }
                    else if (AppState.Vehicle.IsOffDuty && _ManualCoverJobState.IsUnexpectedJobOffer(jobData.JobIndex))
                    {
                        status = JobStatusType.Rejected;
                        AppState.CommsUdp.SendJobNotSuitableRequest(jobData.JobIndex, NotSuitableReasonType.None);
                    }
                    #endregion
                    else
                    {
                        // This is the default acceptance path. Resetting both wait-with states to
                        // default means a later unrelated offer is no longer checked against an
                        // old cover expectation.
                        status = JobStatusType.OnOffer;

                        // added to process in the background
                        _UnacknowledgedJobQueue.Enqueue(jobData);

                        // Cancel any pending Wait-With of any type
                        _ManualCoverJobState = default;
                        _AwaitingWonCoverJobState = default;
                    }
                }
                // Every branch except the penalty return reaches this point, so jobData and
                // LastDispatchedJob always reflect the chosen status.
                jobData.JobStatus = status;

                // Update the Last Dispatch Job's JobIndex and Status for MDT update request
                LastDispatchedJob.JobIndex = jobData.JobIndex;
                LastDispatchedJob.JobStatus = status;
            }

            // This runs outside the lock for every outcome, including rejections, so queued work
            // is picked up without holding _JobLock.
            CheckJobAndMessageQueuesAsync();

            return status;
        }

        /// <summary>
        /// Acknowledges the offer on screen by index. State is changed under _JobLock, and network
        /// messages, speech and events follow after the lock is released.
        /// </summary>
        public void AcknowledgeJobOffer(ushort jobIndex, JobAcknowledgeType jobAcknowledgeType)
        {
            //End the Job Alert Effects
            _JobOfferTimer.Stop();

            // Only Accept_Keyboard and Accept_TimeExpiry count as acceptance. Every other
            // acknowledge type, including any added later, is treated as a rejection.
            var jobAccepted = jobAcknowledgeType switch
            {
                JobAcknowledgeType.Accept_Keyboard or JobAcknowledgeType.Accept_TimeExpiry => true,
                _ => false
            };

            JobData? candidateJobOffer;
            bool hasAlteredOffer;

            lock (_JobLock)
            {
                // If the index does not match the offer on screen, nothing changes and no message
                // is sent, but JobOfferChanged is still raised at the end.
                if (IsOnJobOffer(out candidateJobOffer) && candidateJobOffer.JobIndex == jobIndex)
                {
                    if (jobAccepted)
                    {
                        AppState.Vehicle.CancelPendingDriverFixedPrice();

                        // Fully reset Hold Time Remaining if the driver has explicitly accepted
                        // the job
                        if (jobAcknowledgeType == JobAcknowledgeType.Accept_Keyboard)
                        {
                            // An acceptance by timer expiry keeps the current hold time. Only an
                            // explicit keyboard accept zeroes it.
                            AppState.Vehicle.HoldTimeRemaining = 0;
                        }

                        candidateJobOffer.JobStatus = JobStatusType.Accepted;

                        // The status is set to Accepted before the call so the onboard queue
                        // stores an accepted job. The nested lock in TryEnqueueOnboardJob is
                        // allowed because C# locks are re-entrant on the same thread. The bool
                        // result is ignored, so a job that is already onboard is not added twice.
                        TryEnqueueOnboardJob(candidateJobOffer);

                        _driverAlertsManager.StopAlerts("MeterOff");
                        _driverAlertsManager.StopAlerts("MeterOffHail");
                        _driverAlertsManager.StopAlerts("MeterOffBooking");

                        _driverAlertsManager.StartAlerts("JobAccept", candidateJobOffer.JobPacket.FleetSequenceNumber, candidateJobOffer.JobPacket.JobConditions);
                    }
                    else
                    {
                        candidateJobOffer.JobStatus = JobStatusType.Rejected;

                        // The reject penalties below apply to every rejection except
                        // Reject_ByMeterOn. For that type they apply only when the setting to
                        // penalise rejects after the meter is started is enabled.
                        if ((jobAcknowledgeType != JobAcknowledgeType.Reject_ByMeterOn) || AppState.ConfigModules.VehicleSettings.PlotSettings.IsEnableRejectPenaltyIfMeterIsStartedUponJobOffer)
                        {
                            if (candidateJobOffer.JobPacket.IsZeroTimeOnReject)
                            {
                                AppState.Vehicle.VacantTimeSet_Utc = DateTime.UtcNow;
                                AppState.Vehicle.PreviousVacantTimeSet_Utc = DateTime.UtcNow;
                            }

                            var secondsPenalty = candidateJobOffer.RejectPenaltySeconds;
                            // The plot is cleared when the packet asks for a deplot on reject, or
                            // when any positive penalty applies.
                            if (candidateJobOffer.JobPacket.IsDeplotOnReject || secondsPenalty > 0)
                            {
                                AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotAndGps, "job offer reject");
                                AppState.Vehicle.ClearStreetHailTimer();
                            }

                            if (secondsPenalty > 0)
                            {
                                // Penalties stack from the later of the current expiry and now.
                                // Example: with an expiry 30 s ahead and a 60 s penalty, the new
                                // expiry is 90 s from now. If the old expiry has already passed,
                                // it is 60 s from now.
                                AppState.Vehicle.PenaltyExpiry_Utc = new DateTime(Math.Max(AppState.Vehicle.PenaltyExpiry_Utc.Ticks, DateTime.UtcNow.Ticks) + secondsPenalty * TimeSpan.TicksPerSecond);
                            }
                        }

                        _ManualCoverJobState = default;
                        _AwaitingWonCoverJobState = default;

                        // The rejected index is remembered. The abandoned queue is written to
                        // storage so a warm start can restore it.
                        _RejectedJobIndexes.Add(candidateJobOffer.JobIndex);

                        _AbandonedJobs.Enqueue(candidateJobOffer);

                        // Allow warm starts to restore this abandoned job
                        AppState.Storage.AbandonedJobs = _AbandonedJobs;
                    }
                    // LastDispatchedJob is only updated while it still refers to this offer, so a
                    // newer dispatch record is not overwritten.
                    if (LastDispatchedJob.JobIndex == candidateJobOffer.JobIndex)
                    {
                        LastDispatchedJob.JobStatus = candidateJobOffer.JobStatus;
                    }

                    // The offer is cleared both in memory and in storage, so a restart does not
                    // bring back an offer that has already been answered.
                    _JobOffer.SetData(null);
                    AppState.Storage.JobOffer = null;

                    hasAlteredOffer = true;
                }
                else
                {
                    hasAlteredOffer = false;
                }
            }

            if (hasAlteredOffer && candidateJobOffer is not null)
            {
                // A rejection caused by starting the meter sends a not-suitable request instead of
                // JobReject. The reason depends on the penalty setting, and no distance is
                // reported.
                if (jobAcknowledgeType == JobAcknowledgeType.Reject_ByMeterOn)
                {
                    var reason = AppState.ConfigModules.VehicleSettings.PlotSettings.IsEnableRejectPenaltyIfMeterIsStartedUponJobOffer
                        ? NotSuitableReasonType.RejectedAfterStartingMeter
                        : NotSuitableReasonType.ProceedingInProgress;
                    AppState.CommsUdp.SendJobNotSuitableRequest(candidateJobOffer.JobIndex, reason);
                }
                else
                {
                    DistanceCalculationMethod distanceCalculationMethod = DistanceCalculationMethod.TurnByTurn;
                    // A turn-by-turn distance of 0 is treated as a failed route calculation. The
                    // code then falls back to the straight-line distance from the current location
                    // to the first pickup and reports that method with it.
                    int distanceToFullJourney = candidateJobOffer.TurnByTurnDistanceToFirstPickup_m;
                    if (distanceToFullJourney == 0)
                    {
                        // If calculations fail then fall back to estimation
                        distanceCalculationMethod = DistanceCalculationMethod.StraightLine;
                        distanceToFullJourney = (int)AppState.Location.GetDistanceMeters(candidateJobOffer.FirstPickupLocation.LocationMIF);
                    }

                    if (jobAccepted)
                    {
                        // The meter button is suspended without awaiting, and with no wait for a
                        // street-hail ack, so the finger that accepted the job does not also press
                        // the meter.
                        _ = SuspendMeterButtonAsync(false);

                        AppState.CommsUdp.SendJobAccept(candidateJobOffer.JobIndex, distanceToFullJourney, distanceCalculationMethod, candidateJobOffer.TurnByTurnETAFirstPickupUtc);
                        // This flag records that JobAccept has been sent for the job.
                        candidateJobOffer.AcceptSent = true;

                        if (candidateJobOffer.IsMissingAccountDetails)
                        {
                            candidateJobOffer.AddAccountSwipeData(candidateJobOffer.AccountNumber, candidateJobOffer.AccountUserId);
                        }

                        CheckForOnApproachMessages(candidateJobOffer);
                    }
                    else
                    {
                        if (!AppState.ConfigModules.VehicleSettings.AudioSettings.DisableRejectedJobOfferAnnouncement)
                        {
                            AppState.Devices.SpeakText(AppState.Language.TTS_You_have_rejected_a_job);
                        }

                        if (jobAcknowledgeType == JobAcknowledgeType.Reject_TimeExpiry)
                        {
                            // Only a rejection by timer expiry shows a notification. A manual
                            // rejection relies on speech alone, and speech can be turned off in
                            // the audio settings.
                            AppState.Messages.DisplayImmediateNotification(AppState.Language.You_have_rejected_a_job, "");
                        }

                        _ = AppState.Vehicle.AddRejectedJobToCurrentShiftAsync();

                        // The final argument tells the server whether the reject came from the
                        // offer timing out.
                        AppState.CommsUdp.SendJobReject(candidateJobOffer.JobIndex, distanceToFullJourney, distanceCalculationMethod, jobAcknowledgeType == JobAcknowledgeType.Reject_TimeExpiry);
                    }
                }
                // Listeners receive true only when the acknowledged offer ended up Accepted.
                JobOfferAcknowledged?.Invoke(this, candidateJobOffer.JobStatus == JobStatusType.Accepted);
                AppState.AppAnalytics.Report(Analytics.Enums.AppAnalyticsEvent.JobOffer, candidateJobOffer, jobAcknowledgeType);
            }

            // This is raised on every call, matching or not, with whatever offer remains, so the
            // UI always gets refreshed.
            _JobOffer.HasData(out var remainingJob);
            JobOfferChanged?.Invoke(this, remainingJob);
        }

        /// <summary>
        /// Raises the tick event, then speaks a reminder at every multiple of five of
        /// secondsRemaining + 1, skipping the first few seconds. Example: with JobAcceptSeconds 20,
        /// the last announce tick is 17. At 19 remaining the value 20 is skipped because 19 is not
        /// below 17, and 15, 10 and 5 are spoken at 14, 9 and 4 remaining.
        /// </summary>
        private void JobOfferTimerTick(int secondsRemaining)
        {
            var elapsedSeconds = _JobOfferTimer.MaxTicks - secondsRemaining;

            JobOfferTimerTicked?.Invoke(this, (elapsedSeconds, secondsRemaining));

            // If remaining seconds are 5, 10, and so on, then announce
            if (_JobOffer.HasData(out var jobOffer) && !jobOffer.IsAutoAcceptBooking)
            {
                var announceAtSeconds = secondsRemaining + 1;

                // An extended offer uses JobConfirmTime minutes converted to seconds. Example: 2
                // minutes gives 120, so at 89 remaining the value 90 is spoken as "1 minute 30
                // seconds".
                var jobConfirmTime = jobOffer.JobOfferExtended
                    ? AppState.ConfigModules.VehicleSettings.JobSettings.JobConfirmTime * 60
                    : AppState.ConfigModules.JobAcceptSeconds;
                var lastAnnounceTick = jobConfirmTime - 3;

                // Auto-accept bookings never reach this check, so they are never announced.
                if (secondsRemaining < lastAnnounceTick && announceAtSeconds >= 5 && (announceAtSeconds % 5 == 0))
                {
                    if (announceAtSeconds < 60)
                    {
                        AppState.Devices.SpeakText(string.Format(AppState.Language.You_have_n_seconds_to_accept, announceAtSeconds.ToString()));
                    }
                    else
                    {
                        var minutes = announceAtSeconds / 60;
                        var seconds = announceAtSeconds % 60;
                        AppState.Devices.SpeakText(string.Format(AppState.Language.You_have_x_minute_n_seconds_to_accept, minutes.ToString(), seconds.ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// When the countdown ends, an auto-accept booking is accepted and any other offer is
        /// rejected, both through AcknowledgeJobOffer. With no offer present, listeners are still
        /// told through JobOfferChanged.
        /// </summary>
        private void JobOfferTimerEnd()
        {
            if (_JobOffer.HasData(out var jobOffer))
            {
                var jobAcknowledgeType = jobOffer.IsAutoAcceptBooking ? JobAcknowledgeType.Accept_TimeExpiry : JobAcknowledgeType.Reject_TimeExpiry;
                AppState.Jobs.AcknowledgeJobOffer(jobOffer.JobIndex, jobAcknowledgeType);
            }
            else
            {
                JobOfferChanged?.Invoke(this, jobOffer);
            }
        }

        /// <summary>
        /// Does nothing if there is no offer. Otherwise it raises the timer limit to JobConfirmTime
        /// minutes in seconds and moves the background reject time by the same amount, for example
        /// 3 minutes gives 180 ticks. Setting JobOfferExtended changes how the tick handler works
        /// out its last announcement.
        /// </summary>
        public void ExtendJobOffer()
        {
            if (_JobOffer.HasData(out var jobOffer))
            {
                var tickLimit = AppState.ConfigModules.VehicleSettings.JobSettings.JobConfirmTime * 60;
                _JobOfferTimer.MaxTicks = tickLimit;
                jobOffer.JobOfferBackgroundReject_Utc = DateTime.UtcNow.AddSeconds(tickLimit);
                jobOffer.JobOfferExtended = true;
            }
        }

        /// <summary>
        /// Suspends the meter button for at least 2 seconds. With awaitStreetHailAck and a current
        /// job, it then polls once a second, for up to 8 more seconds, while the job still awaits
        /// its street-hail ack. That makes 10 seconds at most in total. The event is raised when
        /// the suspension starts and again when it ends.
        /// </summary>
        public async Task SuspendMeterButtonAsync(bool awaitStreetHailAck)
        {
            int minDelay_s = 2;
            int streetHailTimeout_s = 10;

            IsMeterButtonSuspended = true;
            MeterButtonSuspended?.Invoke(this, IsMeterButtonSuspended);

            // Do an initial delay - driver should be able to move their finger with some haste
            await Task.Delay(minDelay_s * 1000);

            // Now, if required, start to wait on StreetHail ACK
            if (awaitStreetHailAck && TryGetCurrentJob(out var currentJob))
            {
                var waitTime_s = streetHailTimeout_s - minDelay_s;
                for (int i = 0; i < waitTime_s && currentJob.IsAwaitingStreetHailAck; i++)
                {
                    await Task.Delay(1000);
                }
            }

            IsMeterButtonSuspended = false;
            MeterButtonSuspended?.Invoke(this, IsMeterButtonSuspended);
        }

        /// <summary>
        /// The job is only promoted and the change only raised if it is found onboard. Removing it
        /// first means the prepend inside AddOnboardJobAsCurrent does not create a duplicate entry.
        /// </summary>
        public void PromoteOnboardJobToCurrentJob(int jobIndex)
        {
            lock (_JobLock)
            {
                if (TryRemoveOnboardJob(jobIndex, out var onboardJob, out _))
                {
                    AddOnboardJobAsCurrent(onboardJob);
                    RaiseCurrentJobChanged(JobChangeReason.JobPromotedToCurrent);
                }
            }
        }

        /// <summary>
        /// Passing null clears the selection without raising QueryOnActiveTripRaised. The event is
        /// raised while _JobLock is held.
        /// </summary>
        public void SetQueryActiveJobCommand(JobData job)
        {
            lock (_JobLock)
            {
                _SelectedActiveJob = job;
                if (_SelectedActiveJob is not null)
                {
                    QueryOnActiveTripRaised?.Invoke(this, new());
                }
            }
        }

        /// <summary>
        /// Rebuilds the queue with the new job at the front and every other job in its existing
        /// order.
        /// </summary>
        private void AddOnboardJobAsCurrent(JobData newCurrentJob)
        {
            lock (_JobLock)
            {
                // This approach will also ensure the old current job continues to be processed for audio etc
                _OnboardJobs = new ConcurrentQueue<JobData>(_OnboardJobs.Prepend(newCurrentJob));
            }

            // Only restart the timer when setting a Job.  This will make the Arrival Time follow the Job
            if (newCurrentJob.JobRequestDateTime > DateTime.Now)
            {
                _JobArrivalTimeTimer.Period_ms = (int)(newCurrentJob.JobRequestDateTime - DateTime.Now).TotalMilliseconds;
                _JobArrivalTimeTimer.Restart(start: true);
            }
        }

        /// <summary>
        /// Returns false without any side effects when the index is already onboard. Otherwise it
        /// inserts the job, updates plot and work availability, raises current-job changes if the
        /// new job is now in front, and persists the queue.
        /// </summary>
        public bool TryEnqueueOnboardJob(JobData newJob)
        {
            var isAdded = false;
            lock (_JobLock)
            {
                if (!OnboardJobsContainsJob(newJob.JobIndex))
                {
                    if (newJob.IsStreetHail)
                    {
                        // Street hails are usually added as the current job, but not always, for example if the autoallocated trip occurs while a driver selected
                        // trip is still onboard and the driver selected trip has not yet been picked up. In this case we'll let the driver selected trip remain the
                        // current job.  When it picks up or cancels the auto allocated trip will become the current job.
                        AddOnboardJobAsCurrent(newJob);
                    }
                    else
                    {
                        // Enqueue the job in the correct position - based on the waiting time
                        var currentJobs = _OnboardJobs.ToList();
                        // Counts the leading jobs that are either picked up or requested no later
                        // than the new job, and inserts the new job after them. Example: in [A
                        // picked up, B 10:00, C 10:30], a job for 10:15 gets count 2 and gives [A,
                        // B, new, C]. Equal times keep the older job first.
                        var pickedUpCount = currentJobs.TakeWhile(x => x.IsPickedUp || x.JobRequestDateTime <= newJob.JobRequestDateTime).Count();
                        // A count of 0 means the first job is not picked up and is requested later
                        // than the new job, so the new job takes the front.
                        if (pickedUpCount == 0)
                        {
                            AddOnboardJobAsCurrent(newJob);
                        }
                        else
                        {
                            currentJobs.Insert(pickedUpCount, newJob);

                            _OnboardJobs = new ConcurrentQueue<JobData>(currentJobs);
                        }
                    }


                    isAdded = true;
                }
            }

            if (isAdded)
            {
                // A street hail starts the street-hail timer only while GPS work is available and
                // the timer is enabled. Every other added job clears the forward plot and then
                // handles the current plot.
                if (AppState.Vehicle.IsGpsWorkAvailable && newJob.IsStreetHail && AppState.ConfigModules.VehicleSettings.MeterSettings.IsStreetHailTimerEnabled)
                {
                    AppState.Vehicle.StartStreetHailTimer();
                }
                else
                {
                    AppState.Vehicle.ClearForwardPlot();
                    if (AppState.Vehicle.TryGetCurrentPlot(out var currentPlot))
                    {
                        // A deplot request is sent unless the plot is about to clear anyway, or
                        // the new job is a street hail and plotting with a street hail onboard is
                        // allowed.
                        if (!currentPlot.IsSoonToClear && !(newJob.IsStreetHail && AppState.ConfigModules.VehicleSettings.PlotSettings.IsPlotAllowedWithStreetHailOnBoard))
                        {
                            AppState.CommsUdp.SendDeplotRequest(DeplotType.JobOnBoard);
                            AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotAndGps, "TryEnqueueOnboardJob: clearing plot");
                        }
                    }
                    else
                    {
                        AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotAndGps, "TryEnqueueOnboardJob: no plot");
                    }
                }

                // The following steps run only when the added job ended up as the current job.
                if (TryGetCurrentJob(out var currentJob) && currentJob.JobIndex == newJob.JobIndex)
                {
                    // If the dispatcher has just selected a trip for the driver, then assume that the tablet will then
                    // send back JobAccept on this job.  In that case, set the IsDigitallyConnected flag to true
                    // because we'll expect the dispatcher to be able to this driver progress the job all the way to
                    // payment completion
                    if (currentJob.IsDispatchedBooking)
                    {
                        // This flag is only ever set to true here, never cleared.
                        IsDigitallyConnected = true;
                    }

                    AppState.Devices.ResetPaymentScreen();

                    RaiseCurrentJobChanged(currentJob.IsDispatchedBooking ? JobChangeReason.JobDispatched : JobChangeReason.JobAdded);

                    AppState.Vehicle.SetRoofLight();

                    // The job page is opened without awaiting, and only when dispatch is enabled
                    // and CanDisplayJobToDriver allows it.
                    if (!AppState.CityFleetSettings.IsDispatchDisabled)
                    {
                        // Do not bring the app up from the background if it's not required. Previously for Deter Job,
                        // the app would be brought to foreground, the Play Job page would load while it is in
                        // background, and the Full Job page would be displayed here
                        if (CanDisplayJobToDriver(currentJob))
                        {
                            AppState.PageNav.NavigateAsync<JobViewModel>(false);
                        }
                    }
                }

                // The queue is persisted for every added job, whether or not it became the current
                // job.
                PersistOnboardJobs();

                // now catch up asynchronously on an abbreviated form of job data
                newJob.CheckAbbreviatedJobDataAsync();

                RefreshVisibleManualCoverJobsAsync();
            }
            return isAdded;
        }



        /// <summary>
        /// Returns false without changing anything when the index cannot be parsed, the job is not
        /// onboard, or its meter is finished. Otherwise it applies the new packet, persists the
        /// queue and alerts the driver.
        /// </summary>
        public bool TryUpdateOnboardJob(byte[] jobPacketData)
        {
            if (!PacketFactory.Instance.CreatePacket<JobPacket>().TryParseJobIndex(jobPacketData, out ushort jobIndex))
            {
                Logger.LogWarning("Job", $"Unable to update onboard job: Failed to parse Job Packet data");
                return false;
            }

            JobData? onboardJob;
            if ((onboardJob = _OnboardJobs.FirstOrDefault(x => x.JobIndex == jobIndex)) is null)
            {
                Logger.LogWarning("Job", $"Unable to update Onboard Job: Failed to find an onboard job with Job Index {jobIndex}");
                return false;
            }

            if (onboardJob.IsMeterFinished)
            {
                Logger.LogWarning("Job", $"Unable to update Onboard Job: Meter is already finished for Job Index {jobIndex}");
                return false;
            }

            onboardJob.UpdateJobPacket(jobPacketData);

            // An updated packet can drop the account details, so they are put back from the job's
            // stored account number and user ID.
            if (onboardJob.IsMissingAccountDetails)
            {
                onboardJob.AddAccountSwipeData(onboardJob.AccountNumber, onboardJob.AccountUserId);
            }

            // The queue is saved right after the packet update and again if the tariff changes, so
            // storage holds the final tariff.
            PersistOnboardJobs();

            if (TryGetCurrentJob(out var currentJob) && currentJob.JobIndex == jobIndex)
            {
                // The soft meter tariff is replaced when either the tariff id or the tariff
                // number differs from the current ones.
                if (PacketFactory.Instance.CreatePacket<JobPacket>().TryParseSoftMeterTariff(jobPacketData, out var updatedSoftMeterTariff) &&
                    (currentJob.TariffId != updatedSoftMeterTariff.TariffId || currentJob.TariffNumber != updatedSoftMeterTariff.TariffNumber))
                {
                    var oldTariff = $"Id: {currentJob.TariffId}, Number: {currentJob.TariffNumber}";
                    var newTariff = $"Id: {updatedSoftMeterTariff.TariffId}, Number: {updatedSoftMeterTariff.TariffNumber}";

                    Logger.LogInformation("JobModified", "Tariff changed from " + oldTariff + " >> " + newTariff);

                    currentJob.JobPacket.SoftMeterTariff = updatedSoftMeterTariff;
                    TryUpdateCurrentJobSoftMeterTariff(currentJob);

                    PersistOnboardJobs();
                }

                RaiseCurrentJobChanged(JobChangeReason.JobModified);

                if (!AppState.CityFleetSettings.IsDispatchDisabled && CanDisplayJobToDriver(currentJob))
                {
                    _ = AppState.PageNav.NavigateAsync<JobViewModel>(false);
                }
            }

            // The speech, the foreground request and the message happen for any updated onboard
            // job, not only the current one.
            AppState.Devices.SpeakText(AppState.Language.Trip_Has_Been_Modified);

            if (!AppState.PageNav.IsAppInForeground)
            {
                AppState.PageNav.TryBringAppToForeground(null);
            }

            PlayJobUpdateSound = true;
            AppState.Messages.EnqueueGenericMessage("", AppState.Language.Trip + " #" + onboardJob.JobNumber + AppState.Language.has_been_updated);

            return true;
        }

        /// <summary>
        /// Only the current job is updated, and only its ETA, and only when the update carries one.
        /// Updates for any other index are ignored.
        /// </summary>
        public void UpdateJobInformation(JobInfoUpdate jobInfoUpdate)
        {
            if (TryGetCurrentJob(out var currentJob) && currentJob.JobIndex == jobInfoUpdate.JobIndex)
            {
                if (jobInfoUpdate.HasETA)
                {
                    currentJob.TurnByTurnETAFirstPickupUtc = jobInfoUpdate.ETA;
                    AppState.Jobs.RaiseCurrentJobChanged(JobChangeReason.JobModified);
                }
            }
        }

        /// <summary>
        /// Clears the completed jobs and then saves the now empty list, so they stay gone after a
        /// restart.
        /// </summary>
        public void DeleteCompletedJobs()
        {
            CompletedJobs.Clear();
            PersistCompletedJobs();
        }

        /// <summary>
        /// Pairs each job with its position. When nothing matches, FirstOrDefault gives a default
        /// tuple with null and 0, so the position is reset to -1. The rebuild drops every entry
        /// with the index.
        /// </summary>
        private bool TryRemoveOnboardJob(int jobIndex, [NotNullWhen(true)] out JobData? jobData, out int jobPosition)
        {
            lock (_JobLock)
            {
                (jobData, jobPosition) = _OnboardJobs.Select((v, i) => (v, i)).FirstOrDefault(x => x.v.JobIndex == jobIndex);
                if (jobData is not null)
                {
                    _OnboardJobs = new ConcurrentQueue<JobData>(_OnboardJobs.Where(x => x.JobIndex != jobIndex));
                }
                else
                {
                    jobPosition = -1;
                }
            }

            return jobData is not null;
        }
    }
}
