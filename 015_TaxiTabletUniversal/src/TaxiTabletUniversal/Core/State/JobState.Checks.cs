/*
 * Runs the recurring checks on job state: choosing auto cover jobs in range, sending pending base
 * notifications one packet at a time under a retry throttle, uploading digital receipts,
 * authorizing card payments, raising trip breach alerts, detecting service area crossings and
 * starting TAXA meter charging. The base notification check starts the receipt pass without
 * awaiting it. A semaphore keeps two receipt passes from running at once, and a failure count
 * stretches the gap between passes. Card authorization picks a service from the kind of card, then
 * reports the outcome through PaymentStatusUpdated, device calls, spoken text, logs and UDP sends.
 * Shared state includes _OfflineJobs, _OnboardJobs, the two throttle timestamps and each area
 * vector's last trigger point.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Shared;

#nullable enable

namespace TaxiTabletUniversal.Core.State
{
    public sealed partial class JobState
    {
        #region Private declarations

        /// <summary>
        /// Keeps each auto cover job the driver can get and that lies strictly closer than its own
        /// AutoCoverToleranceMeters. The straight line from the current position to the job must
        /// not cross a fence, and the vehicle must meet the job's destination requirements. The
        /// result is ordered with CoverJobComparer. Distance is worked out once per job and carried
        /// in an anonymous pair. Example: with a tolerance of 500, a job 499 m away is kept and one
        /// 500 m away is dropped.
        /// </summary>
        private CoverJobResponse[] GetOrderedAvailableAutoCoverJobs()
        {
            return _AutoCoverJobs.Values
                .Where(x => AppState.Jobs.CanDriverGetCoverJob(x))
                .Select(x => new { distanceMeters = AppState.Location.GetDistanceMeters(x.Mif), value = x })
                .Where(x => x.distanceMeters < x.value.AutoCoverToleranceMeters)
                .Where(x => !AppState.ConfigModules.FenceFile.IntesectsFence(AppState.Location.Current.MifXY, x.value.Mif.ToPointI()))
                .Where(x => AppState.Vehicle.MeetsDriverDestinationRequirements(x.value))
                .Select(x => x.value)
                .OrderBy(x => x, new CoverJobComparer())
                .ToArray();
        }

        /// <summary>
        /// Sends at most one base packet per pass. The head of the offline queue always comes
        /// first, and onboard jobs are looked at only when that queue is empty. Within a job the
        /// order is meter-on, job info update, meter-off, then price. After a send, no further
        /// packet goes out until the retry expiry has passed, unless a caller resets the throttle.
        /// That reset is the default.
        /// </summary>
        private void CheckPendingBaseNotifications(bool resetNotificationExpiry = true)
        {
            if (resetNotificationExpiry)
            {
                // DateTime.MinValue makes the UtcNow comparison below pass, so a default call can
                // send at once even inside a retry window.
                _BaseNotificationThrottle_UTC = DateTime.MinValue;
            }

            // Nothing is sent, and no receipt pass starts, while disconnected, while logged on
            // offline, or while the throttle window is still open.
            if (AppState.CommsUdp.IsConnectedToBase && !AppState.Vehicle.IsOfflineLoggedOn && DateTime.UtcNow > _BaseNotificationThrottle_UTC)
            {
                bool sentPacket;
                // TryPeek leaves the job queued, so later offline jobs wait until the head job has
                // nothing left to send.
                if (_OfflineJobs.TryPeek(out var firstOfflineJob))
                {
                    if (firstOfflineJob.IsAwaitingMeterOnAck)
                    {
                        if (firstOfflineJob.IsStreetHail)
                        {
                            AppState.CommsUdp.SendMeterOnStreetHail(firstOfflineJob);
                        }
                        else
                        {
                            AppState.CommsUdp.SendMeterOnDispatch(firstOfflineJob);
                        }

                        sentPacket = true;
                    }
                    else if (firstOfflineJob.InboundJobInfoUpdates.TryPeek(out var jobInfoUpdate))
                    {
                        // The update is peeked, not dequeued, and is stamped with the owning job's
                        // index and number before it is sent. It goes out again on each throttled
                        // pass for as long as it stays at the head.
                        jobInfoUpdate.JobIndex = firstOfflineJob.JobIndex;
                        jobInfoUpdate.BookingID = firstOfflineJob.JobNumber;
                        AppState.CommsUdp.SendJobInfoUpdate(jobInfoUpdate);
                        sentPacket = true;
                    }
                    else if (firstOfflineJob.IsAwaitingMeterOffAck)
                    {
                        AppState.CommsUdp.SendMeterOffRequest(firstOfflineJob);
                        sentPacket = true;
                    }
                    else if (firstOfflineJob.IsAwaitingPriceAck)
                    {
                        AppState.CommsUdp.SendPriceOnCompletion(firstOfflineJob);
                        sentPacket = true;
                    }
                    else
                    {
                        // The head job has nothing pending, so it is handed to
                        // MoveOfflineJobToCompleted. No packet counts as sent, and the method then
                        // calls itself again with the throttle left as it is.
                        MoveOfflineJobToCompleted(firstOfflineJob.JobIndex);
                        sentPacket = false;
                    }
                }
                else
                {
                    // Across onboard jobs, any meter-on acknowledgement takes priority over every
                    // job info update.
                    var firstMeterOnWaitingJob = _OnboardJobs.FirstOrDefault(x => x.IsAwaitingMeterOnAck);
                    if (firstMeterOnWaitingJob != null)
                    {
                        if (firstMeterOnWaitingJob.IsStreetHail)
                        {
                            AppState.CommsUdp.SendMeterOnStreetHail(firstMeterOnWaitingJob);
                        }
                        else
                        {
                            AppState.CommsUdp.SendMeterOnDispatch(firstMeterOnWaitingJob);
                        }

                        sentPacket = true;
                    }
                    else
                    {
                        var firstPendingJob = _OnboardJobs.FirstOrDefault(x => !x.InboundJobInfoUpdates.IsEmpty);
                        // The IsEmpty filter and the TryPeek are separate reads. If the queue
                        // empties in between, TryPeek returns false and no packet is sent.
                        if (firstPendingJob != null && firstPendingJob.InboundJobInfoUpdates.TryPeek(out var jobInfoUpdate))
                        {
                            jobInfoUpdate.JobIndex = firstPendingJob.JobIndex;
                            jobInfoUpdate.BookingID = firstPendingJob.JobNumber;
                            AppState.CommsUdp.SendJobInfoUpdate(jobInfoUpdate);
                            sentPacket = true;
                        }
                        else
                        {
                            sentPacket = false;
                        }
                    }
                }

                if (sentPacket)
                {
                    // Example: a retry expiry of 5 seconds blocks the next base packet for 5 s,
                    // unless a later call resets the throttle.
                    _BaseNotificationThrottle_UTC = DateTime.UtcNow.AddSeconds(AppState.CommsUdp.ImportantMessageRetryExpiryTime_s);
                }
                else if (_OfflineJobs.Any())
                {
                    // Cycle until we clear the pending offline jobs queue
                    CheckPendingBaseNotifications(false);
                }

                // Consider sending digital receipting actions
                _ = CheckPendingDigitalReceiptActionsAsync();
            }
        }

        /// <summary>
        /// Is started without being awaited, so its failures do not reach the base notification
        /// check. WaitAsync(0) returns false at once when another pass holds the semaphore, so
        /// overlapping passes are skipped rather than queued. The release in finally keeps a thrown
        /// upload from leaving the semaphore held.
        /// </summary>
        private async Task CheckPendingDigitalReceiptActionsAsync()
        {
            // The throttle timestamp is set by earlier passes of this method and is checked before
            // the semaphore.
            var checkDigitalReceiptUpload = AppState.CityFleetSettings.IsDigitalReceiptingEnabled && DateTime.UtcNow > _DigitialReceiptUploadThrottle_UTC;
            if (checkDigitalReceiptUpload)
            {
                checkDigitalReceiptUpload = await _DigitalReceiptSemaphore.WaitAsync(0);
            }
            if (checkDigitalReceiptUpload)
            {
                try
                {
                    // Concat is deferred, so each loop and the Any check below enumerate both
                    // sources afresh. The final check therefore sees the state left by the
                    // uploads.
                    var jobs = _OfflineJobs.Concat(CompletedJobs.Values);

                    // Check for receipt uploads
                    foreach (var jobData in jobs.Where(x => x.IsAwaitingDigitalReceiptUpload))
                    {
                        await CheckDigitalReceiptUploadAsync(jobData);
                    }

                    // Check for receipt recipients
                    foreach (var jobData in jobs.Where(x => x.IsAwaitingDigitalReceiptRecipients))
                    {
                        await CheckDigitalReceiptRecipientsAsync(jobData);
                    }

                    // Determine throttling for continual api failures
                    if (jobs.Any(x => x.IsAwaitingDigitalReceiptUpload || x.IsAwaitingDigitalReceiptRecipients))
                    {
                        // Every pass that ends with any job still awaiting an upload or recipients
                        // adds one to the count.
                        _DigitalReceiptUploadFailureCount++;
                    }
                    else
                    {
                        _DigitalReceiptUploadFailureCount = 0;
                    }

                    // The wait grows by one minute per failing pass in a row. Example: after the
                    // third failing pass the next check waits 3 minutes. A clean pass sets the
                    // count to 0, so the throttle time is now and the next call is eligible at
                    // once.
                    _DigitialReceiptUploadThrottle_UTC = DateTime.UtcNow.AddMinutes(_DigitalReceiptUploadFailureCount);
                }
                finally
                {
                    _DigitalReceiptSemaphore.Release();
                }
            }
        }

        /// <summary>
        /// Fills the payment data from the job if it is not set yet. A zero or negative amount is
        /// declined locally without calling any service. Otherwise the branch order decides the
        /// service: ride card, then RCCI, then keyed manual entry, then the general card service.
        /// An approval counts only when its job number matches this job. onAuthorizedAction is run
        /// directly, except for EMV, where it is handed to FinalizeEmvAsync.
        /// </summary>
        private async Task TryAuthorizeCreditCardAsync(JobData job, CreditCardPaymentDetails creditCardPaymentDetails, Action onAuthorizedAction)
        {
            DateTime start_UTC = DateTime.UtcNow;

            if (!creditCardPaymentDetails.IsPaymentDataSet)
            {
                creditCardPaymentDetails.SetPaymentData(job);
            }

            AuthorizationResult authorizationResult;

            // Example: a requested amount of 0 builds a declined result from the language strings
            // and the culture's currency symbol. It then follows the normal decline path below.
            if (creditCardPaymentDetails.RequestedPaymentExTipExCardFee <= 0)
            {
                authorizationResult = new AuthorizationResult
                {
                    IsAuthorized = false,
                    DeclinedReason = AppState.Language.Cannot_authorize_a +
                        AppState.CurrentCulture.NumberFormat.CurrencySymbol +
                         AppState.Language.Zero_payment,
                };
            }
            else if (creditCardPaymentDetails.IsRideCard)
            {
                authorizationResult = await AppState.CityFleetSettings.RideCardAuthorizationService.TryAuthorizeCardAsync(job, creditCardPaymentDetails);
            }
            else if (creditCardPaymentDetails.IsRcci)
            {
                authorizationResult = await AppState.CityFleetSettings.RcciAuthorizationService.TryAuthorizeCardAsync(job, creditCardPaymentDetails);
            }
            else if (creditCardPaymentDetails.EntryMethod == CreditCardPaymentDetails.EntryMethodType.Keyed)
            {
                // Only the keyed path copies the job's pending tip into the request before
                // authorizing.
                creditCardPaymentDetails.RequestedTip = job.PendingRequestedTip;

                authorizationResult = await AppState.CityFleetSettings.ManualAuthorizationService.TryAuthorizeCardAsync(job, creditCardPaymentDetails);
            }
            else
            {
                authorizationResult = await AppState.CityFleetSettings.CardAuthorizationService.TryAuthorizeCardAsync(job, creditCardPaymentDetails);
            }


            if (authorizationResult.IsAuthorized)
            {
                // A different job number means the gateway tied the approval to another trip. It
                // is reported as a duplicate, the result is not stored and onAuthorizedAction is
                // not run.
                if (authorizationResult.JobNumber == job.JobNumber)
                {
                    creditCardPaymentDetails.AuthorizationResult = authorizationResult;
                    creditCardPaymentDetails.AvailableBalance = authorizationResult.BalanceRemaining;

                    if (creditCardPaymentDetails.EntryMethod == CreditCardPaymentDetails.EntryMethodType.EMVContact ||
                       creditCardPaymentDetails.EntryMethod == CreditCardPaymentDetails.EntryMethodType.EMVContactless)
                    {
                        await AppState.Devices.FinalizeEmvAsync(authorizationResult, onAuthorizedAction);
                    }
                    else
                    {
                        onAuthorizedAction();
                    }
                }
                else
                {
                    var duplicateMessage = AppState.Language.Duplicate_transaction_Card_used_for_trip + authorizationResult.JobNumber;
                    PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.CardPaymentDuplicate, null, duplicateMessage));
                    AppState.Devices.SetDeclinedResult("DUPLICATE", authorizationResult);
                    Logger.LogError(PaymentErrorEventName, $"DUPLICATE TRANSACTION: Payment TripID = {authorizationResult.JobNumber}, Active TripID = {job.JobNumber}");
                    AppState.Devices.SpeakText(duplicateMessage);
                }
            }
            else
            {
                if (authorizationResult.IsError)
                {
                    // The base is notified only for errors, not for plain declines. A null reason
                    // is sent as "Unspecified".
                    AppState.CommsUdp.SendCreditCardAuthorizationFailureNotification(job.JobIndex, job.JobNumber, authorizationResult.DeclinedReason ?? "Unspecified");
                }

                PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.CardPaymentDeclined, null, authorizationResult.DeclinedReason));

                Logger.LogError(PaymentErrorEventName, "CARD DECLINED. Message From Server: " + authorizationResult.DeclinedReason);
                AppState.Devices.SetDeclinedResult("DECLINED", authorizationResult);
                AppState.Devices.SpeakText(AppState.Language.Card_Declined);
            }

            var elapsed = DateTime.UtcNow - start_UTC;
            // Example: an authorization that takes 12.4 s logs a performance warning with the
            // result, job number and card type. One that takes 9 s logs nothing.
            if (elapsed.TotalSeconds > 10)
            {
                string data = elapsed.TotalSeconds +
                                " s\nAuthorized: " + authorizationResult.IsAuthorized +
                                " " + authorizationResult.AuthorisationCode +
                                " " + authorizationResult.DeclinedReason +
                                "\n Job #" + job.JobNumber +
                                "\n CardType: " + creditCardPaymentDetails.CardType;
                Logger.LogWarning("Performance", "Take too long on authorize card transaction", data: new Dictionary<string, object?>() { { "Data", data } });
            }
        }

        /// <summary>
        /// Authorizes a card-not-present app booking, always through the RCCI service. On a
        /// matching approval the card is added to the job. If that succeeds, the jobs are
        /// persisted, the CNP success flag and event are raised and the job is finalized. Any other
        /// non-approval goes to Handle13cabsAppPaymentResults.
        /// </summary>
        private async Task TryAuthorize13cabsAppBookingAsync(JobData job, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            DateTime start_UTC = DateTime.UtcNow;

            if (!creditCardPaymentDetails.IsPaymentDataSet)
            {
                // When the fare display is hidden and the base set a fixed price, only FixedPrice
                // is charged. Example: a FixedPrice of 45 gives a TotalPaymentDueExTipExCardFee of
                // 45, and the job's metered amounts are ignored.
                if (job.IsHideSoftmeterFareDisplay && job.IsBaseFixedPrice)
                {
                    creditCardPaymentDetails.SetPaymentData(new PaymentData
                    {
                        TotalPaymentDueExTipExCardFee = job.FixedPrice,
                    });
                }
                else
                {
                    creditCardPaymentDetails.SetPaymentData(job);
                }
            }

            AuthorizationResult authorizationResult;

            if (creditCardPaymentDetails.RequestedPaymentExTipExCardFee <= 0)
            {
                authorizationResult = new AuthorizationResult
                {
                    IsAuthorized = false,
                    DeclinedReason = AppState.Language.Cannot_authorize_a +
                        AppState.CurrentCulture.NumberFormat.CurrencySymbol +
                         AppState.Language.Zero_payment
                };

                // Logs the amount in cents so the rejected value can be seen. The gateway is not
                // called.
                Logger.LogError(PaymentErrorEventName, $"Invalid amount {creditCardPaymentDetails.RequestedPaymentExTipExCardFeeCents} - do not send to payment gateway");
            }
            else
            {
                Logger.LogInformation("Payment", $"Processing CNP... ");
                authorizationResult = await AppState.CityFleetSettings.RcciAuthorizationService.TryAuthorizeCardAsync(job, creditCardPaymentDetails);
            }

            if (authorizationResult.IsAuthorized)
            {
                if (authorizationResult.JobNumber == job.JobNumber)
                {
                    // Success
                    creditCardPaymentDetails.AuthorizationResult = authorizationResult;
                    creditCardPaymentDetails.AvailableBalance = authorizationResult.BalanceRemaining;

                    // A rejected add is only logged. No status event is raised and the job is not
                    // finalized.
                    if (job.TryAddApprovedCreditCard(creditCardPaymentDetails, out var addErrorMessage))
                    {
                        PersistOnboardJobs();

                        // Send Paid notification
                        job.DisplayCnpSuccessfulMessage = true;
                        PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.CnpPaymentSuccessful, creditCardPaymentDetails, null));

                        // Finalize whether or not still needing cash
                        TryFinalizeJobOrShare(job, false);
                    }
                    else
                    {
                        Logger.LogError(PaymentErrorEventName, "TryAuthorizeCreditCard Failure. Error message: " + addErrorMessage);
                    }

                    // Spoken after every matching approval, even when TryAddApprovedCreditCard
                    // rejected the card.
                    AppState.Devices.SpeakText(AppState.Language.Payment_Approved);
                }
                else
                {
                    var duplicateMessage = AppState.Language.Duplicate_transaction_Card_used_for_trip + authorizationResult.JobNumber;
                    PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.CnpPaymentDuplicate, null, duplicateMessage));
                    AppState.Devices.SetDeclinedResult("DUPLICATE", authorizationResult);
                    Logger.LogError(PaymentErrorEventName, $"DUPLICATE TRANSACTION: Payment TripID = {authorizationResult.JobNumber}, Active TripID = {job.JobNumber}");
                    AppState.Devices.SpeakText(duplicateMessage);
                }
            }
            else
            {
                if (authorizationResult.IsError)
                {
                    AppState.CommsUdp.SendCreditCardAuthorizationFailureNotification(job.JobIndex, job.JobNumber, authorizationResult.DeclinedReason ?? "Unspecified");
                }

                Handle13cabsAppPaymentResults(job, authorizationResult, creditCardPaymentDetails);
            }

            var elapsed = DateTime.UtcNow - start_UTC;
            if (elapsed.TotalSeconds > 10)
            {
                string data = elapsed.TotalSeconds +
                                " s\nAuthorized: " + authorizationResult.IsAuthorized +
                                " " + authorizationResult.AuthorisationCode +
                                " " + authorizationResult.DeclinedReason +
                                "\n Job #" + job.JobNumber +
                                "\n CardType: " + creditCardPaymentDetails.CardType;
                Logger.LogWarning("Performance", "Take too long on authorize syvenor app booking card transaction", data: new Dictionary<string, object?>() { { "Data", data } });
            }
        }

        /// <summary>
        /// Sorts the failure by a substring of ErrorDetails. A null value becomes "UNKNOWN", which
        /// matches neither case and falls through to other issues. SYSTEM_ERROR is tested first, so
        /// text containing both markers counts as a system error. Every path ends with a declined
        /// device result and the Card_Declined announcement, including the system error path that
        /// records the payment.
        /// </summary>
        private void Handle13cabsAppPaymentResults(JobData job, AuthorizationResult authorizationResult, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            string paymentResult = authorizationResult.ErrorDetails ?? "UNKNOWN";
            Logger.LogError(PaymentErrorEventName, "SYVENOR AUTH ISSUE: " + paymentResult + " " + authorizationResult.DeclinedReason);

            if (paymentResult.Contains("SYSTEM_ERROR"))
            {
                //save transaction and flag with Payment Error and move on to next. has to be asap
                Handle13cabsCnpSystemError(job, authorizationResult, creditCardPaymentDetails);
            }
            else if (paymentResult.Contains("PAYMENT_DECLINED"))
            {
                PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.CnpPaymentDeclined, creditCardPaymentDetails, authorizationResult.DeclinedReason));
            }
            else
            {
                PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.CnpPaymentOtherIssues, null, authorizationResult.DeclinedReason));
            }

            AppState.Devices.SetDeclinedResult("DECLINED", authorizationResult);
            AppState.Devices.SpeakText(AppState.Language.Card_Declined);
        }

        /// <summary>
        /// Records a failed CNP authorization as an approved card entry. The available balance is
        /// "0", the transacted amount is the requested payment and the card type is "CNP Error". If
        /// the job accepts the entry, the jobs are persisted, CnpPaymentSystemError is raised with
        /// the declined reason and the job is finalized. If the job rejects it, the rejection
        /// message is reported as a duplicate, logged with the transaction key and spoken.
        /// </summary>
        public void Handle13cabsCnpSystemError(JobData job, AuthorizationResult authorizationResult, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            // Authriso Bank has experienced an issue therefore record into RCCI transaction as a cash transaction
            // All the details will be updated in RCCI, cash recorded in driver settlement cash and flagged as a System error.

            creditCardPaymentDetails.AuthorizationResult = authorizationResult;
            creditCardPaymentDetails.AvailableBalance = "0";
            creditCardPaymentDetails.AuthorizationResult.TransactedCardAmount = creditCardPaymentDetails.RequestedPayment;
            creditCardPaymentDetails.AuthorizationResult.CardType = "CNP Error";
            creditCardPaymentDetails.AuthorizationResult.TransactionKey = authorizationResult.TransactionKey;

            if (job.TryAddApprovedCreditCard(creditCardPaymentDetails, out var addErrorMessage))
            {
                PersistOnboardJobs();

                PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.CnpPaymentSystemError, creditCardPaymentDetails, creditCardPaymentDetails.AuthorizationResult.DeclinedReason));

                // Finalize
                TryFinalizeJobOrShare(job, false);
            }
            else
            {
                PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.CnpPaymentDuplicate, null, addErrorMessage));
                AppState.Devices.SetDeclinedResult("DUPLICATE", authorizationResult);
                Logger.LogError(PaymentErrorEventName, "Error message: " + addErrorMessage + " TxnKey = " + creditCardPaymentDetails.AuthorizationResult.TransactionKey);

                AppState.Devices.SpeakText(addErrorMessage);
            }
        }

        /// <summary>
        /// True only when the offered job counts toward the onboard total and the limit has already
        /// been reached.
        /// </summary>
        private bool WillOfferBreachOnboardJobLimit(JobPacket jobPacket)
        {
            return jobPacket.IncludeInOnboardJobCount && IsOnboardJobLimitReached;
        }

        /// <summary>
        /// Acts only while the current job is accepted but not picked up. Missing accept time,
        /// odometer or location are backfilled from current readings. Each breach alert is
        /// evaluated once per job, because its Sent flag is set after the first check, whether or
        /// not an alert went out.
        /// </summary>
        private void CheckForJobBreaches(JobData? currentJob)
        {
            if (currentJob != null && currentJob.IsAcceptedButNotPickedUp)
            {
                // If these properties weren't successfully set on accept, set them now
                // The are set again on accept and pickup. This covers the case when there is a momentary set-back to accepted.
                if (currentJob.JobAcceptedDateTime_Utc == DateTime.MinValue)
                {
                    currentJob.JobAcceptedDateTime_Utc = DateTime.UtcNow;
                }

                if (currentJob.JobAcceptedOdometer <= 0)
                {
                    currentJob.JobAcceptedOdometer = AppState.Location.OdometerMeters;
                }

                if (!currentJob.JobAcceptedLocation.IsGeoAccurate)
                {
                    currentJob.JobAcceptedLocation = AppState.Location.Current.GpsLocation;
                }

                // If the accept time was backfilled just now, the elapsed time is about 0. Both
                // breach checks then wait for later calls.
                var jobAcceptElapsedTimeSec = (DateTime.UtcNow - currentJob.JobAcceptedDateTime_Utc).TotalSeconds;

                if (!currentJob.SentJobAcceptBreach &&
                    AppState.ConfigModules.VehicleSettings.JobSettings.SendJobAcceptBreach &&
                    jobAcceptElapsedTimeSec > AppState.ConfigModules.VehicleSettings.JobSettings.JobAcceptBreachTimeSeconds)
                {
                    // Example: with a breach time of 60 s and a breach distance of 100 m, a
                    // vehicle that has moved 40 m by 61 s sends an alert of (61, 40). One that has
                    // moved 150 m sends nothing, and the flag still stops any recheck.
                    var jobAcceptDistanceMeters = Math.Abs(currentJob.JobAcceptedOdometer - AppState.Location.OdometerMeters);
                    if (jobAcceptDistanceMeters < AppState.ConfigModules.VehicleSettings.JobSettings.JobAcceptBreachDistanceMeters)
                    {
                        AppState.CommsUdp.SendTripAlert(currentJob, TripAlert.TripAlertReason.JobAcceptBreach, (short)jobAcceptElapsedTimeSec, (short)jobAcceptDistanceMeters);
                    }

                    currentJob.SentJobAcceptBreach = true;   // only check once
                }

                if (!currentJob.SentJobApproachBreach &&
                    AppState.ConfigModules.VehicleSettings.JobSettings.SendJobApproachBreach &&
                    jobAcceptElapsedTimeSec > AppState.ConfigModules.VehicleSettings.JobSettings.JobApproachBreachTimeSeconds)
                {
                    var gpsLocation = AppState.Location.Current.GpsLocation;

                    // Without an accurate accept location the approach flag stays unset, so the
                    // check runs again on later calls.
                    if (currentJob.JobAcceptedLocation.IsGeoAccurate)
                    {
                        var pickupLocation = currentJob.FirstPickupLocation.LocationMIF.ToLatLon();

                        var initialPickupDistanceMeters = LatLon.GetDistanceMeters(
                            currentJob.JobAcceptedLocation.Latitude, currentJob.JobAcceptedLocation.Longitude,
                            pickupLocation.Lat, pickupLocation.Lon);

                        var gpsPickupDistanceMeters = LatLon.GetDistanceMeters(
                            gpsLocation.Latitude, gpsLocation.Longitude,
                            pickupLocation.Lat, pickupLocation.Lon);

                        // Example: an initial distance of 2000 m and a percentage of 25 require
                        // being under 1500 m. A current distance of 1600 m sends an alert carrying
                        // 1500.
                        var approachMustBeLessThanMeters = initialPickupDistanceMeters * (100 - AppState.ConfigModules.VehicleSettings.JobSettings.JobApproachBreachDistancePercentage) / 100.0;
                        if (approachMustBeLessThanMeters < gpsPickupDistanceMeters)
                        {
                            AppState.CommsUdp.SendTripAlert(currentJob, TripAlert.TripAlertReason.JobAppoachBreach, (short)jobAcceptElapsedTimeSec, (short)approachMustBeLessThanMeters);
                        }

                        currentJob.SentJobApproachBreach = true;    // only check once
                    }
                }
            }
        }

        private bool OnboardJobsContainsJob(int jobIndex)
        {
            // True when any onboard job has this index.
            var existingJobData = _OnboardJobs.FirstOrDefault(job => job.JobIndex == jobIndex);
            return existingJobData != null;
        }

        /// <summary>
        /// Visits the area vectors in BackToFrontAreas order and tests the move from the old to the
        /// new MIF point. A polyline reports a crossing by direction. A polygon reports entrance or
        /// exit. A detected action is sent to the service area and/or sensor dynamics channels,
        /// depending on the vector's flags.
        /// </summary>
        private void CheckServiceAreas(LocationData oldLocation, LocationData newLocation)
        {
            var oldPoint = oldLocation.MifXY;
            var newPoint = newLocation.MifXY;

            foreach (ServiceAreaVector vector in AppState.ConfigModules.ServiceAreaManager.BackToFrontAreas)
            {
                // This vector (or its points) has been recently triggered (within hysteresis range).
                // We are still within hysteresis range but we should not trigger the event until we exit this range.
                if (vector.LastTriggerPointValid)
                {
                    var distSq = Vector.DistanceSqrd(newPoint, vector.LastTriggerPoint);
                    // Distances are compared squared to avoid a square root. Example: a hysteresis
                    // of 50 gives 2500. A new point 40 away (1600) is skipped, while one 60 away
                    // (3600) clears the trigger.
                    var maxSq = Math.Pow(vector.DistanceHysteresis, 2);

                    if (distSq < maxSq)
                    {
                        continue;
                    }
                    else
                    {
                        // Reset the last trigger
                        vector.LastTriggerPointValid = false;
                    }
                }

                var actionType = EventNotification.ActionType.Undefined;

                if (vector.IsPolyline)
                {
                    // For service area check, we will ignore crossing distance which is over 100m (= 10000 MIFs or sqrt(10000))
                    if (Vector.DistanceSqrd(oldPoint, newPoint) < 10000)
                    {
                        // An angle in [0, 180) counts as a forward crossing and one of 180 or more
                        // as backward. Each direction is reported only if the vector enables it.
                        if (vector.HasCrossedPolyline(oldPoint, newPoint, out int polylineAngleDeg))
                        {
                            if (vector.BaseSendEventOnPolylineForwardCrossing && polylineAngleDeg >= 0 && polylineAngleDeg < 180)
                            {
                                actionType = EventNotification.ActionType.Crossing;
                            }
                            else if (vector.BaseSendEventOnPolylineBackwardCrossing && polylineAngleDeg >= 180)
                            {
                                actionType = EventNotification.ActionType.Crossing;
                            }
                        }
                    }
                }
                else
                {
                    ServiceAreaVector.CrossingType crossingType = vector.Crossed(oldPoint, newPoint);

                    if (crossingType == ServiceAreaVector.CrossingType.Inbound && vector.BaseSendEventOnPolygonTriggerEntrance)
                    {
                        actionType = EventNotification.ActionType.Entrance;
                    }
                    else if (crossingType == ServiceAreaVector.CrossingType.Outbound && vector.BaseSendEventOnPolygonTriggerExit)
                    {
                        actionType = EventNotification.ActionType.Exit;
                    }

                    if (vector.IsTaxiServiceBoundary)
                    {
                        // Raised for every taxi service boundary vector on every call, with
                        // whatever Crossed returned. This does not depend on the entrance or exit
                        // flags.
                        ServiceAreaBoundaryCrossed?.Invoke(this, crossingType);
                    }
                }

                if (actionType != EventNotification.ActionType.Undefined)
                {
                    if (vector.IsServiceAreaEventTrigger)
                    {
                        AppState.CommsUdp.SendServiceAreaTrigger(vector.Number, actionType);
                    }

                    if (vector.IsSensorDynamicsEventTrigger)
                    {
                        AppState.CommsUdp.SendSensorDynamicsTrigger(vector.Number, actionType);
                    }

                    // Only need to track the last trigger for range polygons (= distance hysteresis greater than zero)
                    if (vector.DistanceHysteresis > 0)
                    {
                        vector.LastTriggerPoint = newPoint;
                        vector.LastTriggerPointValid = true;
                    }
                }
            }
        }

        // SoftMeter: Audio announcement of SOV fares
        private void PlaySoftMeterStartOfFareAnnouncement()
        {
            // Announces only for the current job's running, non-fixed-price meter that was started
            // in the app. The text from audio settings is filled in by ProcessMeterAnnouncement.
            if (TryGetCurrentJob(out var jobData) && jobData.IsMeterRunning && jobData.MeterStartMethod == MeterStartType.InApp && !jobData.IsFixedPrice)
            {
                string announcementText = ProcessMeterAnnouncement(AppState.ConfigModules.VehicleSettings.AudioSettings.StartOfMeteredFareAnnouncementText, jobData, null);
                AppState.Devices.SpeakText(announcementText);
            }
        }

        /// <summary>
        /// Starts charging once for the current TAXA435 job's first access-valid pickup, while its
        /// meter is running. The trigger is any of: the pickup has been performed, the meter fare
        /// is not null by distance, or the request time (local clock) has been reached. Stopping
        /// the arrival timer after SendCharging prevents a repeat from that timer.
        /// </summary>
        public void TAXA_CheckIfNeedToStartChargingMeterFare()
        {
            if (TryGetCurrentJob(out var jobData) && jobData.IsTAXA435Booking && jobData.IsMeterRunning)
            {
                JobLocation? jobLocation = jobData.FirstAccessJobValidPickupLocation;

                if (jobLocation != null && jobLocation.ChargingSent == false &&   // not sent yet
                    (jobLocation.IsPerformed || !jobData.IsMeterFareNullOrNullByDistance || jobData.JobRequestDateTime <= DateTime.Now))
                {
                    if (!jobData.IsFixedPrice && jobData.IsMeterFareNullOrNullByPrice)
                    {
                        // The packet's tariff is preferred over the default meter tariff. A result
                        // of zero or less leaves the device tariff unchanged.
                        int tariff = jobData.JobPacket.IsTariffNumberPresent ? jobData.JobPacket.TariffNumber : AppState.ConfigModules.VehicleSettings.MeterSettings.DefaultMeterTariff;
                        if (tariff > 0)
                        {
                            AppState.Devices.SetTariff(tariff);
                        }
                    }

                    jobLocation.SendCharging();
                    _JobArrivalTimeTimer.Stop();
                }
            }
        }

        private void JobArrivalTimeHasCome()
        {
            // The charging check runs before CurrentJobChanged is raised, so listeners see the
            // updated charging state.
            TAXA_CheckIfNeedToStartChargingMeterFare();
            RaiseCurrentJobChanged(JobChangeReason.ArrivalTime);
        }

        #endregion
    }
}
