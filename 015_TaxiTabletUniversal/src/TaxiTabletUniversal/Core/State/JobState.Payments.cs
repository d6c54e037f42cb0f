/*
 * Runs the payment side of the current job and the handling of base acknowledgements. Card, cash
 * and account payments all pass through a shared payment lock.
 * SetPendingCreditCardOnCurrentJobAsync takes the lock and may then call
 * ExecutePendingPaymentAsync with isReEntrant set, so the inner call neither takes nor releases
 * the lock and the outer finally releases it once. Approved, reversed and cashed-out payments are
 * written to the job data, persisted with PersistOnboardJobs or PersistOfflineJobs, and announced
 * through PaymentStatusUpdated. The acknowledgement handlers set flags or queues on onboard or
 * offline jobs and then call CheckPendingBaseNotifications. Digital receipts are uploaded, given a
 * QR code and sent to recipients for finalized payments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataMeshGroup.Fusion;
using DataMeshGroup.Fusion.Model;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using QRCoder;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.State
{
    public sealed partial class JobState
    {
        /// <summary>
        /// Returns true only when the card was left pending on a job with a payment due and payment
        /// was requested at once; every other branch stores the card, runs a balance inquiry or
        /// only shows a message, and returns false.
        /// </summary>
        public async Task<bool> SetPendingCreditCardOnCurrentJobAsync(CreditCardPaymentDetails creditCardPaymentDetails, bool executePaymentImmediately)
        {
            bool attemptPayment;

            // The null check runs first, so no lock is taken for a null card. If the lock is
            // already held, the card is dropped and nothing is shown to the driver.
            if (creditCardPaymentDetails is not null && TryGetPaymentLock())
            {
                try
                {
                    if (TryGetCurrentJob(out var jobData))
                    {
                        //active job
                        if (jobData.IsPaymentPending)
                        {
                            //pending payment
                            var cardSupportsBalanceCheck = AuthorizationService.IsBalanceCheckRequiredOnCard(creditCardPaymentDetails.CardNumber, creditCardPaymentDetails.EntryMethod);
                            // With no pending card, the null-conditional gives null, so any
                            // non-null card number counts as new. With pending card "X" and
                            // incoming "X", the value is false and the inquiry is skipped.
                            var isNewCardNumber = (creditCardPaymentDetails.CardNumber != jobData.PendingCreditCard?.CardNumber);
                            // The inquiry runs only when the card needs a balance check and
                            // differs from the pending one. Re-entering the same card goes to the
                            // else branch and replaces the card without another inquiry.
                            if (cardSupportsBalanceCheck && isNewCardNumber)
                            {
                                //new pending card number requires a balance inquiry
                                PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.BalanceInquiryStarted, null, null));
                                var balanceInquiryResult = await ProcessBalanceInquiryThenReleaseLockAsync(jobData.JobNumber, jobData, creditCardPaymentDetails);
                                if (balanceInquiryResult.IsAuthorized)
                                {
                                    // IsPaymentPending is read again after the await, because the
                                    // job may have changed while the inquiry was in flight.
                                    attemptPayment = jobData.IsPaymentPending && executePaymentImmediately;
                                    // The balance is stored on the details before they become the
                                    // job's pending card, so the job sees the inquired balance.
                                    creditCardPaymentDetails.AvailableBalance = balanceInquiryResult.CardBalance;
                                    jobData.SetPendingCreditCard(creditCardPaymentDetails);
                                    AppState.Devices.SetBalanceInquiryResult(PaymentResult.BalanceInquiry);
                                    PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.BalanceInquirySuccess, null, null));
                                }
                                else
                                {
                                    //unable to process balance inquiry, so do nothing
                                    attemptPayment = false;
                                    // A missing decline reason is replaced by a fixed text. The -1
                                    // and PriorityMessageType.Cross arguments are passed to the
                                    // notification as they are.
                                    AppState.Messages.DisplayImmediateNotification(
                                        AppState.Language.Card_Declined,
                                        balanceInquiryResult.DeclinedReason ?? "No decline reason was provided", -1, PriorityMessageType.Cross);
                                    AppState.Devices.SetBalanceInquiryResult(PaymentResult.Declined);
                                    PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.BalanceInquiryFailure, null, null));
                                }
                            }
                            else
                            {
                                //known card number, just replace the new pending card, and process immediately if desired
                                attemptPayment = executePaymentImmediately;
                                jobData.SetPendingCreditCard(creditCardPaymentDetails);
                            }
                        }
                        else if (jobData.IsMeterFinished)
                        {
                            //meter finished, i.e. still allow a new credit card to be added before late cash out is performed
                            attemptPayment = false; //no immediate payment after payment selection post-meter finish

                            // After meter finish the card is not stored. The driver is only told
                            // why: a zero or negative total cannot be charged, otherwise payment
                            // must start from the payment page.
                            if (jobData.Total <= 0)
                            {
                                AppState.Messages.DisplayImmediateNotification("", $"{AppState.Language.Cannot_process_a_payment_amount_of}{AppState.CurrentCulture.NumberFormat.CurrencySymbol}0.");
                            }
                            else
                            {
                                AppState.Messages.DisplayImmediateNotification("", AppState.Language.Please_proceed_to_the_payment_page_before_attempting_to_make_a_payment);
                            }
                        }
                        else if (AuthorizationService.IsBalanceCheckSupportedOnCard(creditCardPaymentDetails.CardNumber, creditCardPaymentDetails.EntryMethod))
                        {
                            //card supports balance check, but no payment is pending
                            attemptPayment = false; //no immediate payment after payment selection
                            // Unlike the pending-payment branch, no BalanceInquiryStarted status
                            // is raised before this inquiry.
                            var balanceInquiryResult = await ProcessBalanceInquiryThenReleaseLockAsync(jobData.JobNumber, jobData, creditCardPaymentDetails);
                            if (balanceInquiryResult.IsAuthorized)
                            {
                                creditCardPaymentDetails.AvailableBalance = balanceInquiryResult.CardBalance;
                                jobData.SetPendingCreditCard(creditCardPaymentDetails);
                                AppState.Devices.SetBalanceInquiryResult(PaymentResult.BalanceInquiry);
                                PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.BalanceInquirySuccess, null, null));
                            }
                            else
                            {
                                AppState.Messages.DisplayImmediateNotification(
                                    AppState.Language.Card_Declined,
                                    balanceInquiryResult.DeclinedReason ?? "No decline reason was provided", -1, PriorityMessageType.Cross);
                                AppState.Devices.SetBalanceInquiryResult(PaymentResult.Declined);
                                PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.BalanceInquiryFailure, null, null));
                            }
                        }
                        else
                        {
                            //active job without pending payment, such as a cash payment - most likely impossible on an account or cnp job
                            attemptPayment = false;  //no payment can be immediately processed
                            // Cards that need no balance check are rejected on a job that has no
                            // payment pending.
                            AppState.Messages.DisplayImmediateNotification("", $"Please complete the trip before making a payment");
                        }
                    }
                    else
                    {
                        //no active job
                        attemptPayment = false; //no payment can be immediately processed
                        if (AuthorizationService.IsBalanceCheckSupportedOnCard(creditCardPaymentDetails.CardNumber, creditCardPaymentDetails.EntryMethod))
                        {
                            //balance check supported by card (not including street cards)
                            const int staticJobNumberForPreJobBalanceCheck = 0;

                            // With no job yet, the inquiry uses job number 0 and null job data. An
                            // approved result is kept only in _PreJobCardBalanceCheck, together
                            // with the UTC time of the check.
                            var balanceInquiryResult = await ProcessBalanceInquiryThenReleaseLockAsync(staticJobNumberForPreJobBalanceCheck, null, creditCardPaymentDetails);
                            if (balanceInquiryResult.IsAuthorized)
                            {
                                creditCardPaymentDetails.AvailableBalance = balanceInquiryResult.CardBalance;
                                _PreJobCardBalanceCheck = (DateTime.UtcNow, creditCardPaymentDetails);

                                AppState.Devices.SetBalanceInquiryResult(PaymentResult.BalanceInquiry);
                                PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.BalanceInquirySuccess, null, null));
                            }
                            else
                            {
                                AppState.Messages.DisplayImmediateNotification(
                                    AppState.Language.Card_Declined,
                                    balanceInquiryResult.DeclinedReason ?? "No decline reason was provided", -1, PriorityMessageType.Cross);
                                AppState.Devices.SetBalanceInquiryResult(PaymentResult.Declined);
                                PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.BalanceInquiryFailure, null, null));
                            }
                        }
                        else
                        {
                            AppState.Messages.DisplayImmediateNotification("", AppState.Language.You_must_be_on_a_job_to_add_a_payment_card);
                        }
                    }

                    // attemptPayment can only be true from the pending-payment branch, and only
                    // when executePaymentImmediately was set.
                    if (attemptPayment)
                    {
                        // isReEntrant is true because this method already holds the payment lock.
                        // The finally below releases it after the payment completes.
                        await ExecutePendingPaymentAsync(isReEntrant: true);
                    }
                }
                finally
                {
                    // Releases the lock taken in the condition above on every exit from the try,
                    // including exceptions.
                    ReleasePaymentLock();
                }
            }
            else
            {
                attemptPayment = false; //already processing another payment, or no valid card details
            }

            return attemptPayment;
        }

        /// <summary>
        /// Applies a card approval to the job named by its AuthorizationResult.JobNumber. It
        /// returns true only when that job is the current job and the card was accepted. Both the
        /// details and their AuthorizationResult must be non-null, since they are dereferenced
        /// without checks. errorMessage is assigned on every path.
        /// </summary>
        public bool TrySetApprovedCreditCardOnJob(CreditCardPaymentDetails creditCardPaymentDetails, out string errorMessage, bool printReceipt = false, bool canReversePayment = false, bool canPaymentStatusUpdate = true)
        {
            // Local logging helper. It serializes the card details for the log entry and passes
            // any serialization exception along with the reason.
            void log(string reason)
            {
                string data;
                Exception deserializeEx;
                if (!JsonSerializer.TrySerialize(creditCardPaymentDetails, out data, out deserializeEx))
                {
                    // Reading the exception here has no effect of its own. The exception still
                    // reaches the log through the LogException call below.
                    var _ = deserializeEx.ToString(); //invalid data, log the deserializeEx so we know what is wrong
                }

                Logger.LogException(PaymentErrorEventName, "Failed to set approved credit card, reason: " + reason, deserializeEx, data: new Dictionary<string, object> { { "Data", data } });
            }

            // A job-number mismatch with the current job falls through to the lookup of another
            // job, so an approval is never applied to the wrong current job.
            if (TryGetCurrentJob(out var jobData) && creditCardPaymentDetails.AuthorizationResult.JobNumber == jobData.JobNumber)
            {
                //on job without error
                if (jobData.TryAddApprovedCreditCard(creditCardPaymentDetails, out errorMessage))
                {
                    //persist transaction id after local payment success
                    PersistOnboardJobs();

                    //update payments in multihire or tow truck scenario (also checks for fare fully paid by default, i.e. for pre-booked jobs)
                    TryFinalizeJobOrShare(jobData, canReversePayment);

                    //register the approved credit card as a payment; however please note that that finalizing the payment has not been performed by anyone at this stage
                    if (printReceipt)
                    {
                        // Printing happens after persisting and finalizing, so the receipt
                        // reflects the job as updated by TryFinalizeJobOrShare.
                        AppState.Devices.PrintReceipt(jobData, creditCardPaymentDetails);
                    }

                    // Callers can suppress the CardPaymentAccepted event while still applying and
                    // persisting the card.
                    if (canPaymentStatusUpdate)
                    {
                        PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.CardPaymentAccepted, creditCardPaymentDetails, null));
                    }

                    return true;

                }

                //log on error condition
                log("Could not apply received CreditCardPaymentDetails to current job: " + errorMessage);
                // The job-level error message is returned to the caller and also logged with the
                // serialized details.
                return false;
            }
            else if (TryGetJob(creditCardPaymentDetails.AuthorizationResult.JobNumber, true, out var nonCurrentJobData))
            {
                // This message is set before the attempt, so the caller gets the same errorMessage
                // whether or not the other job accepted the card.
                errorMessage = AppState.Language.Cannot_apply_card_payment_to_current_job;
                if (nonCurrentJobData.TryAddApprovedCreditCard(creditCardPaymentDetails, out var nonCurrentJobDataErrorMessage))
                {
                    //persist transaction id after local payment success
                    PersistOnboardJobs();

                    log("Received CreditCardPaymentDetails that belong to a non-current job. Applied payment to Job #" + nonCurrentJobData.JobNumber + " (status = " + nonCurrentJobData.JobStatus + ")");
                }
                else
                {
                    log("Received CreditCardPaymentDetails that belong to a non-current job. (Job #" + nonCurrentJobData.JobNumber + ", status = " + nonCurrentJobData.JobStatus + ")");
                }

                return false;
            }

            //no matching job
            errorMessage = AppState.Language.Cannot_apply_card_payment_to_current_job;
            log("No job found to apply CreditCardPaymentDetails.");
            return false;
        }

        /// <summary>
        /// Removes a reversed card transaction from the current job. A null or empty id, no current
        /// job, or no matching transaction returns false with nothing persisted.
        /// </summary>
        public bool TryRemoveReversedCreditCardFromCurrentJob(string transactionId)
        {
            if (!string.IsNullOrEmpty(transactionId) && TryGetCurrentJob(out var jobData))
            {
                if (jobData.RemoveReversedApprovedCreditCardTransaction(transactionId))
                {
                    PersistOnboardJobs();
                    //Reset Payment Split, make sure calculation is working as expected for reversal event
                    jobData.ResetPaymentSplits();
                    PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.CardPaymentReversed, null, null));
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Does nothing without a current job, so neither the status nor IsPinpadPaymentStarted
        /// changes then.
        /// </summary>
        public void NotifyPaymentStatusMessage(PaymentStatusTypes paymentStatus, string message = null)
        {
            if (TryGetCurrentJob(out var jobData))
            {
                // The pinpad counts as started for any status except Unspecified and
                // PaymentProcessComplete, and only when the app can show payment status. For
                // example, PaymentProcessEnding with display available sets it to true.
                IsPinpadPaymentStarted = paymentStatus != PaymentStatusTypes.Unspecified &&
                                         paymentStatus != PaymentStatusTypes.PaymentProcessComplete &&
                                         AppState.IsDisplayingPaymentStatusAvailable;
                PaymentStatus = paymentStatus;
                PaymentStatusUpdated?.Invoke(this, (paymentStatus, null, message));
            }
        }

        public void NotifyPaymentProcessEnding()
        {
            // Routes through AppState.Jobs, so the current-job check and flag update in
            // NotifyPaymentStatusMessage apply.
            AppState.Jobs.NotifyPaymentStatusMessage(PaymentStatusTypes.PaymentProcessEnding);
        }

        /// <summary>
        /// Chooses the status text shown when a payment ends. The default is the ending-trip text,
        /// and the first matching case below overrides it. With no current job the default is kept.
        /// </summary>
        public string GetPaymentProcessEndingStatus(bool addNextLine = false)
        {
            var endingtripmessage = AppState.Language.Ending_Trip;

            if (AppState.Jobs.TryGetCurrentJob(out var currentJob))
            {
                if (currentJob?.IsAccountPaymentPending == true && currentJob.IsPaidInFull == false)
                {
                    endingtripmessage = AppState.Language.Accounts_CoPayment_Trip;
                }
                else if (currentJob?.IsMultiHire == true && currentJob.IsMeterFinished == false)
                {
                    endingtripmessage = AppState.Language.Continue_Trip;
                }
                else if (currentJob?.IsPrepaidDriverFixedPrice == true && currentJob.IsPaidInFull == false)
                {
                    endingtripmessage = AppState.Language.Starting_Trip;
                }
                else if (currentJob?.OnboardRideShares.TryGetValue(currentJob.PayingRideShareId, out var rideshare) == true && rideshare != null)
                {
                    endingtripmessage = AppState.Language.Continue_Trip;
                }
            }

            if (!addNextLine)
            {
                return endingtripmessage;
            }

            // Every space becomes a line break, so a two-word text "A B" is returned as "A\nB".
            return endingtripmessage.Replace(' ', '\n');
        }

        /// <summary>
        /// Runs the job's pending payment in one of three forms: an account, an app-booking RCCI
        /// authorization, or a pending card with cash-out as the fallback. With isReEntrant the
        /// caller must already hold the payment lock. Otherwise the lock is taken here and, if
        /// busy, the payment is skipped.
        /// </summary>
        public async Task ExecutePendingPaymentAsync(bool isReEntrant = false)
        {
            if (TryGetCurrentJob(out var currentJob))
            {
                if (isReEntrant || TryGetPaymentLock())
                {
                    try
                    {
                        if (currentJob.IsAccountPaymentPending && currentJob.PendingAccount is { } pendingAccount)
                        {
                            // The account is authorized for the pending amount. A tip already
                            // requested on the account is kept, and the job's requested tip fills
                            // it only when none is set.
                            pendingAccount.AuthorizedPaymentExTip = currentJob.PendingPayment;
                            if (pendingAccount.RequestedTip == null)
                            {
                                pendingAccount.RequestedTip = currentJob.PendingRequestedTip;
                            }

                            if (pendingAccount.RequiresSignature && AppState.CityFleetSettings.AutoPrintAccountDriverReceiptIfSignatureRequired)
                            {
                                AppState.Devices.PrintReceipt(currentJob, pendingAccount);
                            }
                            // AccountPaymentAccepted is raised only when finalizing the account
                            // succeeds. TryFinalizeJobOrShare runs in either case.
                            if (currentJob.TryFinalizePendingAccount(out var accountPaymentDetails))
                            {
                                PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.AccountPaymentAccepted, accountPaymentDetails, null));
                            }
                          
                            TryFinalizeJobOrShare(currentJob);
                        }
                        else if (currentJob.IsRcciReadyForAuthorization && AppState.CityFleetSettings.BookVia13cabsAppSupported)
                        {
                            //blank-out card number, populate name, etc. based on RCCI and process immediately
                            var pendingCreditCard = new CreditCardPaymentDetails
                            {
                                RcciToken = currentJob.JobPacket.RCCIToken
                            };
                            // Authorization uses the card as held by the job after
                            // SetPendingCreditCard, read back through PendingCreditCard.
                            currentJob.SetPendingCreditCard(pendingCreditCard);
                            if (currentJob.PendingCreditCard is { } card)
                            {
                                await TryAuthorize13cabsAppBookingAsync(currentJob, card);
                            }

                            //by default we remove the card after authorization
                            currentJob.RemovePendingCreditCard();
                        }
                        else
                        {
                            // Outside the app-booking path, an RCCI token still becomes the
                            // pending card. It is then authorized through the ordinary card path
                            // below.
                            if (currentJob.IsRcciReadyForAuthorization)
                            {
                                //blank-out card number, populate name (if avail) and process balance inquiry first
                                var pendingCreditCard = new CreditCardPaymentDetails
                                {
                                    RcciToken = currentJob.JobPacket.RCCIToken,
                                };
                                currentJob.SetPendingCreditCard(pendingCreditCard);
                            }
                            // An existing pending card takes priority over cash-out. Cash-out runs
                            // only when there is no pending card and a new payment or cash-out is
                            // allowed.
                            if (currentJob.PendingCreditCard is { } creditCard)
                            {
                                // An approval puts the card on the job, which finalises once paid in full.
                                await TryAuthorizeCreditCardAsync(currentJob, creditCard, new Action(() => TrySetApprovedCreditCardOnJob(creditCard, out _)));
                                // The pending card is removed after the attempt whatever its
                                // outcome. Retrying therefore needs a card to be set again.
                                currentJob.RemovePendingCreditCard();
                            }
                            else if (currentJob.IsNewPaymentOrCashOutAllowed)
                            {
                                //proceed with cash-out
                                TryAuthorizeCashPayment(currentJob, true);
                            }
                        }
                    }
                    finally
                    {
                        // Only a call that took the lock itself releases it. A re-entrant call
                        // leaves release to its caller.
                        if (!isReEntrant)
                            ReleasePaymentLock();
                    }
                }

                // The receipt upload is started without being awaited, and it runs whenever there
                // is a current job, even if the payment lock was busy.
                _ = CheckDigitalReceiptUploadAsync(currentJob);
            }
        }

        /// <summary>
        /// Cashes out the job's pending payment and then tries to finalize the job or share. A
        /// positive tipAmount selects the overload that adds the tip; zero or negative cashes out
        /// without a tip. The lock rules match ExecutePendingPaymentAsync.
        /// </summary>
        public void TryAuthorizeCashPayment(JobData currentJob, bool isReEntrant = false, decimal tipAmount = 0m, object[] terminalPaymentInfos = null)
        {
            if (currentJob != null)
            {
                if (isReEntrant || TryGetPaymentLock())
                {
                    try
                    {
                        if (tipAmount > 0 ? currentJob.TryCashOutPendingPayment(tipAmount, out var cashPaymentDetails) : currentJob.TryCashOutPendingPayment(out cashPaymentDetails))
                        {
                            //Set the cash details to the same paymentTerminalData as cashPaymentDetails are passed here by reference not as a clone
                            if (cashPaymentDetails != null)
                            {
                                // Terminal data is copied only when exactly three items are given,
                                // in the order terminal, message header, response. Any other
                                // length leaves the cash details without terminal data.
                                if (terminalPaymentInfos != null && terminalPaymentInfos.Length == 3)
                                {
                                    cashPaymentDetails.IsUseTerminal = true;
                                    cashPaymentDetails.PaymentTerminal = terminalPaymentInfos[0];
                                    cashPaymentDetails.PaymentTerminalMessageHeader = terminalPaymentInfos[1];
                                    cashPaymentDetails.PaymentTerminalResponse = terminalPaymentInfos[2];
                                    // If the third item is not a Fusion PaymentResponse, or any
                                    // part of the POI chain is null, the transaction id and time
                                    // are left null. The id is trimmed of surrounding whitespace.
                                    var response = terminalPaymentInfos[2] as DataMeshGroup.Fusion.Model.PaymentResponse;
                                    cashPaymentDetails.PaymentTerminalTransactionId = response?.POIData?.POITransactionID?.TransactionID?.Trim();
                                    cashPaymentDetails.PaymentTerminalTransactionTime = response?.POIData?.POITransactionID?.TimeStamp;
                                }

                                // Only non-null details are persisted. CashPaymentAdded is still
                                // raised whenever the cash-out succeeds, even with null details.
                                PersistOnboardJobs();
                            }

                            PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.CashPaymentAdded, cashPaymentDetails, null));
                        }

                        //if the pending payment succeeded we can try to finalize the current job right now
                        TryFinalizeJobOrShare(currentJob);
                    }
                    finally
                    {
                        if (!isReEntrant)
                            ReleasePaymentLock();
                    }
                }
            }
        }

        /// <summary>
        /// Only raises AccountTipAdded, with the tip formatted by decimal.ToString. No job data is
        /// changed here.
        /// </summary>
        public void SetAccountTipOnCurrentJob(decimal requestedTip)
        {
            PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.AccountTipAdded, null, requestedTip.ToString()));
        }

        /// <summary>
        /// Only raises AccountPaymentReady with an empty message. The job itself is left unchanged.
        /// </summary>
        public void SetAccountReadyOnCurrentJob()
        {
            PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.AccountPaymentReady, null, ""));
        }

        /// <summary>
        /// Only raises CnpPaymentReady with an empty message. The job itself is left unchanged.
        /// </summary>
        public void SetCnpReadyOnCurrentJob()
        {
            PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.CnpPaymentReady, null, ""));
        }

        #region ======================================= ON-AIR JOB OPERATIONS ========================================

        /// <summary>
        /// Applies a street-hail acknowledgement to the matching onboard job, or else to the
        /// matching offline job. CheckPendingBaseNotifications runs even when neither matches.
        /// </summary>
        public void HandleStreetHailAckResponse(byte[] payload)
        {
            // Parsing depends on the configured compression codes, so the same payload may read
            // differently under other configuration.
            var streetHailAck = new StreetHailAckResponse(AppState.ConfigModules.CompressionCodes);
            streetHailAck.Parse(payload);

            if (TryGetOnboardStreetHail(streetHailAck.StreetHailRef, out var jobData))
            {
                jobData.UpdateStreetHail(streetHailAck);
                if (jobData.IsCurrentJob && !jobData.IsMeterFinished)
                {
                    // The trip-start beacon check is started without being awaited.
                    _ = CheckTripStartBeaconAsync();
                }

                if (jobData.IsCurrentJob && !jobData.IsMeterFinished)
                {
                    //a stealth meter for start of fare soft meter starts with announcement, + stealth config is received in StreetHailAck
                    if (AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled && jobData.MeterStartMethod == MeterStartType.InApp)
                    {
                        // The soft meter is switched on with the tariff from the job packet, but
                        // only when that configuration is present in it.
                        if (jobData.JobPacket.IsSoftMeterConfigPresent)
                        {
                            AppState.SoftMeter.MeterOn(jobData.JobPacket.SoftMeterTariff, false, null);
                        }

                        // The start-of-fare announcement timer is stopped here unless a tariff was
                        // chosen manually. The announcement then plays now, if the vehicle and
                        // audio settings allow it.
                        if (!AppState.SoftMeter.IsManualTariffSelected && _SoftMeterStartOfFareAnnouncementTimer.IsRunning)
                        {
                            _SoftMeterStartOfFareAnnouncementTimer.Stop();
                            if (AppState.Vehicle.EnableMeterAnnouncements && AppState.ConfigModules.VehicleSettings.AudioSettings.IsStartOfFareAnnouncementEnabled)
                            {
                                PlaySoftMeterStartOfFareAnnouncement();
                            }
                        }

                        AppState.Vehicle.SetRoofLight();
                    }

                    //update poc total, to use the latest toll cost
                    var lastEnabledTollEvent = jobData.TollEvents.LastOrDefault(x => x.IsEnabled);
                    // The POC toll field is updated from the last enabled toll event only if the
                    // template already has a "toll" field. TryGetSpecialFieldValue serves purely
                    // as an existence check.
                    if (lastEnabledTollEvent != null && jobData.HasPOCTemplate)
                    {
                        if (jobData.POCTemplate.TryGetSpecialFieldValue("toll", out decimal _)) //check field exist
                        {
                            jobData.POCTemplate.TrySetSpecialFieldValue("toll", Money.DecimalFromCents(lastEnabledTollEvent.TotalPriceCents, AppState.CurrentCulture)); //update to latest toll cost
                        }
                    }

                    //notify ui of a change to the current job
                    RaiseCurrentJobChanged(JobChangeReason.StreetHailAck);
                }
                // Each toll event not yet sent is sent once and marked, whether or not the job is
                // current. Marking inside the loop is safe because only a property changes, not
                // the collection. A later acknowledgement therefore does not resend it.
                var tollEventsToSend = jobData.TollEvents.Where(x => !x.SendToBase);
                foreach (var tollEvent in tollEventsToSend)
                {
                    AppState.CommsUdp.SendTollEvent(tollEvent, jobData.JobIndex);
                    tollEvent.SendToBase = true;
                }
                // Persisting after the loop stores the SendToBase flags along with the street-hail
                // update.
                PersistOnboardJobs();
            }
            else if (TryGetOfflineStreetHail(streetHailAck.StreetHailRef, out jobData))
            {
                jobData.UpdateStreetHail(streetHailAck);
                PersistOfflineJobs();

                //notify listeners of a change to job history
                JobHistoryChanged?.Invoke(this, new());
            }

            CheckPendingBaseNotifications();
        }

        /// <summary>
        /// Applies a base job update to the current job only. An update for any other job is parsed
        /// and dropped.
        /// </summary>
        public void HandleJobUpdate(byte[] payload)
        {
            var jobUpdate = new JobUpdate();
            jobUpdate.Parse(payload);

            //should only be for current job
            if (TryGetCurrentJob(out var jobData))
            {
                // Matches by job index when the update carries no job number, and by job number
                // otherwise.
                if ((!jobUpdate.IsJobNumberPresent && jobUpdate.JobIndex == jobData.JobIndex) || (jobUpdate.JobNumber == jobData.JobNumber))
                {
                    jobData.UpdateJob(jobUpdate);
                    // The soft meter tariff is refreshed after the update so it follows any tariff
                    // change in the update.
                    TryUpdateCurrentJobSoftMeterTariff(jobData);

                    //notify ui of a change to the current job
                    RaiseCurrentJobChanged(JobChangeReason.JobUpdate);

                    PersistOnboardJobs();
                }
            }
        }

        /// <summary>
        /// A jobIndex of 0 or less is ignored entirely, including the pending-notification check.
        /// </summary>
        public void HandleMeterOnResponse(int jobIndex)
        {
            if (jobIndex > 0)
            {
                // A repeated acknowledgement for an onboard job is not reapplied, so it causes no
                // persist or UI event. Control then falls through to the offline lookup with the
                // same index.
                if (TryGetOnboardJob(jobIndex, out var jobData) && jobData.IsMeterOnAckReceived == false)
                {
                    jobData.IsMeterOnAckReceived = true;
                    PersistOnboardJobs();
                    if (jobData.IsCurrentJob)
                    {
                        RaiseCurrentJobChanged(JobChangeReason.Unspecified);
                    }
                }
                else if (TryGetOfflineJob(jobIndex, out jobData) && !jobData.IsMeterOnAckReceived)
                {
                    jobData.IsMeterOnAckReceived = true;
                    PersistOfflineJobs();

                    //notify listeners of a change to job history
                    JobHistoryChanged?.Invoke(this, new());
                }
                
                CheckPendingBaseNotifications();
            }
        }

        public void HandleMeterOffResponse(int jobIndex)
        {
            // Meter-off acknowledgements are recorded only for offline jobs. Onboard jobs and
            // indexes of 0 or less are ignored, and no notification check is made then.
            if (jobIndex > 0 && TryGetOfflineJob(jobIndex, out var jobData))
            {
                jobData.IsMeterOffAckReceived = true;
                PersistOfflineJobs();

                CheckPendingBaseNotifications();
            }
        }

        public void HandlePriceOnCompletionResponse(int jobIndex)
        {
            // Price acknowledgements are recorded only for offline jobs, with the same index rule
            // as meter-off.
            if (jobIndex > 0 && TryGetOfflineJob(jobIndex, out var jobData))
            {
                jobData.IsPriceAckReceived = true;
                PersistOfflineJobs();

                CheckPendingBaseNotifications();
            }
        }

        public void EnqueueInboundJobInfoUpdate(JobData jobData, JobInfoUpdate jobInfoUpdate)
        {
            // The update is persisted before the notification check, so a queued update survives a
            // restart. The false argument is passed to CheckPendingBaseNotifications as it is.
            jobData.InboundJobInfoUpdates.Enqueue(jobInfoUpdate);
            PersistOnboardJobs();
            CheckPendingBaseNotifications(false);
        }

        /// <summary>
        /// Each acknowledgement dequeues one update from the onboard job and also from the offline
        /// job with that index. The queue's own rule decides which entry is removed. Persisting
        /// happens only when a dequeue succeeds.
        /// </summary>
        public void HandleJobInfoUpdateAcknowledgement(int jobIndex)
        {
            if (jobIndex > 0)
            {
                if (TryGetOnboardJob(jobIndex, out var jobData))
                {
                    if (jobData.InboundJobInfoUpdates.TryDequeue())
                        PersistOnboardJobs();
                }
                
                if (TryGetOfflineJob(jobIndex, out jobData))
                {
                    if (jobData.InboundJobInfoUpdates.TryDequeue())
                        PersistOfflineJobs();
                }

                CheckPendingBaseNotifications();
            }
        }

        /// <summary>
        /// Payments with no receipt ID are uploaded one at a time. A failed upload leaves the ID
        /// empty, so the payment is retried on the next call.
        /// </summary>
        public async Task CheckDigitalReceiptUploadAsync(JobData jobData)
        {
            if (AppState.CityFleetSettings.IsDigitalReceiptingEnabled)
            {
                bool newDigitalReceiptCreated = false;
                var finalizedPaymentsWithoutReceipts = jobData.FinalizedPayments.Where(x => string.IsNullOrWhiteSpace(x.DigitalReceipt.ReceiptID));
                foreach (var payment in finalizedPaymentsWithoutReceipts)
                {
                    var (success, digitalReceiptData) = await AppState.CommsWeb.TryUploadDigitalReceiptAsync(jobData, payment);
                    if (success)
                    {
                        payment.DigitalReceipt = digitalReceiptData;
                        // The QR code encodes the receipt's SAS URL and is stored on the payment
                        // with the receipt data.
                        payment.DigitalReceiptQRCode = GenerateDigitalReceiptQRCode(digitalReceiptData.ReceiptSASUrl);
                        newDigitalReceiptCreated = true;
                    }
                }

                // The UI event and persist happen once, and only if at least one upload succeeded.
                if (newDigitalReceiptCreated)
                {
                    RaiseCurrentJobChanged(JobChangeReason.DigitalReceiptUpdated);
                    PersistJob(jobData.JobNumber);
                }
            }
        }

        /// <summary>
        /// Sends receipts for payments still awaiting recipient confirmation and clears the flag on
        /// success. The job is not persisted here, so a cleared flag is saved only by a later
        /// persist.
        /// </summary>
        public async Task CheckDigitalReceiptRecipientsAsync(JobData jobData)
        {
            if (AppState.CityFleetSettings.IsDigitalReceiptingEnabled)
            {
                var finalizedPaymentsWithoutReceipts = jobData.FinalizedPayments.Where(x => x.IsAwaitingDigitalReceiptRecipientConfirmation);
                foreach (var payment in finalizedPaymentsWithoutReceipts)
                {
                    if (await AppState.CommsWeb.TrySendDigitalReceiptAsync(jobData, payment))
                    {
                        payment.IsAwaitingDigitalReceiptRecipientConfirmation = false;
                    }
                }
            }
        }

        public async Task UpdateDigitalReceiptRecipientsAsync(JobData jobData, PaymentDetails paymentDetails, HashSet<string> phoneNumbers, HashSet<string> emails)
        {
            // SequenceEqual compares in enumeration order, so any difference in content or order
            // counts as an update and triggers a resend.
            bool phoneNumbersUpdated = paymentDetails.DigitalReceiptPhoneNumbers.SequenceEqual(phoneNumbers) == false;
            bool emailsUpdated = paymentDetails.DigitalReceiptEmails.SequenceEqual(emails) == false;
            if (phoneNumbersUpdated || emailsUpdated)
            {
                paymentDetails.DigitalReceiptPhoneNumbers = phoneNumbers;
                paymentDetails.DigitalReceiptEmails = emails;
                paymentDetails.IsAwaitingDigitalReceiptRecipientConfirmation = true;
                // Persisting before sending keeps the new recipients and the awaiting flag even if
                // sending fails.
                PersistJob(jobData.JobNumber);

                await CheckDigitalReceiptRecipientsAsync(jobData);
            }
        }

        public byte[] GenerateDigitalReceiptQRCode(string uri)
        {
            // The QR code uses error-correction level M and 4 pixels per module, and is returned
            // as bitmap bytes.
            return new BitmapByteQRCode(QRCodeGenerator.GenerateQrCode(uri, QRCodeGenerator.ECCLevel.M)).GetGraphic(4);
        }

        public bool SendDigitalReceiptTargets(Entities.Payment.DigitalReceiptTargets targets)
        {
            return false;
        }

        #endregion
    }
}
