/*
 * Records how a job's fare is paid: it adds and finalizes ride shares, keeps a queue of split
 * amounts, takes cash, account, card and special payments, and builds card swipe records for each
 * recorded payment. OnboardRideShares holds the open shares by id, and PayingRideShareId picks the
 * share that the next payment is credited to. SplitPayments is a queue whose head is the amount
 * expected from the next payment. Each payment method adds itself to its finalized list, credits
 * the paying share, dequeues the head and may rebuild the queue through ResetPaymentSplits.
 * Changes to ride shares are saved through AppState.Jobs.PersistOnboardJobs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.Analytics.Extensions;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.CardSwipe;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core
{
    public partial class JobData
    {
        /// <summary>
        /// Does nothing when the soft meter has no current tariff. Otherwise it creates a manual
        /// share whose explicit amount is the meter total times the tariff's multi-hire ratio,
        /// rounded to the culture's allowed decimals. For example, a total of 40.00 at ratio 0.75
        /// gives 30.00. The new share becomes the paying share, the drop count goes up, and the
        /// jobs are saved before the analytics report.
        /// </summary>
        public void AddMultiHirePayment(decimal currentTravelDistance)
        {
            if (AppState.SoftMeter.CurrentTariff is not { } tariff)
                return;

            // The share is keyed by its Id, and the time of creation in HH:mm:ss form is passed to
            // its constructor.
            RideShare multiHireShare = new(DateTime.Now.ToString("HH:mm:ss"), RideShare.AllocationTypeEnum.Manual)
            {
                ExplicitShare = (AppState.SoftMeter.MeterTotals.Total * tariff.MultiHireRatio).RoundToAllowedDecimals(AppState.CurrentCulture)
            };

            OnboardRideShares[multiHireShare.Id] = multiHireShare;
            // Pointing PayingRideShareId at the new share makes AddCashPayment,
            // TryAddApprovedCreditCard and TryFinalizePendingAccount credit their amounts to it.
            PayingRideShareId = multiHireShare.Id;

            // The count is incremented before the report, so the message and the "id" value carry
            // the updated number. The distance is divided by 1000 so it is reported in kilometres.
            MultiHireDropCount++;
            AppState.Jobs.PersistOnboardJobs();
            AppState.AppAnalytics.ReportInfo(
                AppAnalyticsEvent.MultiHire,
                $"Multi hire drop # {MultiHireDropCount} at {currentTravelDistance / 1000m:N2}km with total ${multiHireShare.ExplicitShare:N2} (rate: {tariff.MultiHireRatio:N2})",
                AppAnalyticsExtensions.ToDictionary(
                    new Dictionary<string, object>
                        {
                            { "id", MultiHireDropCount },
                            { "d", currentTravelDistance },
                            { "rt", Math.Round(tariff.MultiHireRatio, 2) },
                            { "amt", multiHireShare.ExplicitShare }
                        },
                    "multihire"
                ));
        }

        /// <summary>
        /// Works like a multi-hire drop, but the share has no explicit amount. It sets
        /// HasMidTripPayments, which FinalizeRideShare and RemovePayingRideShare clear again.
        /// </summary>
        public void AddMidTripPayment()
        {
            RideShare midTripRideShare = new(DateTime.Now.ToString("HH:mm:ss"), RideShare.AllocationTypeEnum.Manual);

            OnboardRideShares[midTripRideShare.Id] = midTripRideShare;
            PayingRideShareId = midTripRideShare.Id;

            HasMidTripPayments = true;
            AppState.Jobs.PersistOnboardJobs();
        }

        /// <summary>
        /// The fare so far is allocated before the new share is inserted, so the newcomer is not
        /// yet in OnboardRideShares during AllocateSharedFare. A share with an existing Id is
        /// overwritten.
        /// </summary>
        public void AddRideShare(RideShare newRideShare, decimal presentFlagFallAndFare_cents, decimal presentTripDistance_meters)
        {
            Logger.LogInformation("RideShare", $"AddRideShares distance: {presentTripDistance_meters}");

            AllocateSharedFare(presentFlagFallAndFare_cents, presentTripDistance_meters);

            OnboardRideShares[newRideShare.Id] = newRideShare;

            // Listeners are told about the state change before the onboard jobs are saved.
            AppState.SoftMeter.RaiseSoftMeterStateChange();
            AppState.Jobs.PersistOnboardJobs();
        }

        public void AddRideShares(IList<RideShare> rideShares, decimal presentFlagFallAndFare_cents, decimal presentTripDistance_meters)
        {
            // A null list does nothing at all: no allocation, no event and no save. An empty list
            // still allocates and saves.
            if (rideShares is not null)
            {
                Logger.LogInformation("RideShare", $"AddRideShares-1 distance: {presentTripDistance_meters}");

                AllocateSharedFare(presentFlagFallAndFare_cents, presentTripDistance_meters);

                foreach (var newRideShare in rideShares)
                    OnboardRideShares[newRideShare.Id] = newRideShare;

                AppState.SoftMeter.RaiseSoftMeterStateChange();
                AppState.Jobs.PersistOnboardJobs();
            }
        }

        /// <summary>
        /// The fare is allocated even when the id is not onboard; in that case nothing else
        /// happens. When payment input may be needed, the share becomes the paying share and the
        /// payment view opens; it is finalized later through FinalizePayingRideShare. Otherwise it
        /// is finalized at once.
        /// </summary>
        public void DropOffRideShare(string rideShareId, decimal presentFlagFallAndFare_cents, decimal presentTripDistance_meters)
        {
            Logger.LogInformation("RideShare", $"DropOffRideShare distance: {presentTripDistance_meters}");

            AllocateSharedFare(presentFlagFallAndFare_cents, presentTripDistance_meters);

            if (OnboardRideShares.TryGetValue(rideShareId, out var rideShare))
            {
                // Input counts as needed when non-cash methods are supported, when the POC
                // template has user-editable fields, or when the fleet requires driver
                // confirmation before finalizing.
                if (SupportsNonCashPaymentMethods ||
                    POCTemplate.IsAnyUserEditableFieldPresent ||
                    AppState.ConfigModules.VehicleSettings.JobSettings.DoNotFinaliseJobWithoutDriverConfirmation)
                {
                    PayingRideShareId = rideShareId;
                    AppState.Jobs.ShowPaymentViewForCurrentJob();
                }
                else
                {
                    FinalizeRideShare(rideShare);
                }
            }
        }

        /// <summary>
        /// Does nothing if PayingRideShareId no longer names an onboard share.
        /// </summary>
        public void FinalizePayingRideShare()
        {
            if (OnboardRideShares.TryGetValue(PayingRideShareId, out var rideShare))
            {
                FinalizeRideShare(rideShare);
            }
        }

        /// <summary>
        /// Throws the paying share away without adding it to FinalizedRideShares, unlike
        /// FinalizeRideShare. It also clears the paying id and the mid-trip flag.
        /// </summary>
        public void RemovePayingRideShare()
        {
            OnboardRideShares.TryRemove(PayingRideShareId);
            PayingRideShareId = "";
            HasMidTripPayments = false;
            AppState.Jobs.PersistOnboardJobs();
        }

        /// <summary>
        /// Moves the share from onboard to finalized, clears the paying id and the mid-trip flag,
        /// and saves, so any later payment credits no share until a new paying share is chosen.
        /// </summary>
        private void FinalizeRideShare(RideShare rideShare)
        {
            PayingRideShareId = "";
            OnboardRideShares.TryRemove(rideShare.Id);
            HasMidTripPayments = false;
            FinalizedRideShares.Add(rideShare);
            AppState.Jobs.PersistOnboardJobs();
        }

        public bool TryGetFinalizedRideShare(string rideShareId, [NotNullWhen(true)] out RideShare rideShare)
        {
            // This is a linear search that takes the first match; the method returns false with
            // null when none is found.
            rideShare = FinalizedRideShares.Where(rs => rs.Id == rideShareId).FirstOrDefault();

            return rideShare != null;
        }

        /// <summary>
        /// Builds the values for the payment screen. When PendingPayment is zero or less, it
        /// returns a PaymentData with every value at its default.
        /// </summary>
        public PaymentData GetPaymentData()
        {
            PaymentData paymentData = new PaymentData();

            decimal remainderDueNoTax = PendingPayment;

            if (remainderDueNoTax > 0)
            {
                paymentData.TotalPaymentDueExTipExCardFee = remainderDueNoTax;
                paymentData.IsTipEntryForbidden = !IsTipEntryAllowed;

                if (IsAccountPaymentPending)
                {
                    paymentData.IsAccountPaymentPending = true;
                }
                else
                {
                    var creditCardFee = CalculateCreditCardFee(remainderDueNoTax);
                    var debitCardFee = CalculateDebitCardFee(remainderDueNoTax);

                    // A card fee is shown only when there is no debit fee or the debit fee equals
                    // the credit fee. When the two differ, CardFee keeps its default value.
                    if (debitCardFee is 0 || debitCardFee == creditCardFee)
                    {
                        paymentData.CardFee = creditCardFee;
                    }
                }

                if (IsTipEntryAllowed)
                {
                    // Skipping a total of zero or less avoids dividing by zero below.
                    var totalIncFees_Cents = TotalExTipExCardFee;

                    if (totalIncFees_Cents > 0)
                    {
                        // The template's tip values are scaled by the share of the total still
                        // pending. For example, with a total of 50 and 25 pending the multiplier
                        // is 0.5, so a template low tip of 5 gives TipLow 2.50 and TipPercentLow
                        // round(100 × 5 / 50) = 10.
                        var tipMultiplier = remainderDueNoTax / totalIncFees_Cents;

                        POCTemplate.GetTipFields(out var tipLowPercent, out var tipMidPercent, out var tipHighPercent);

                        paymentData.TipLow = Math.Round(tipLowPercent * tipMultiplier, 2, MidpointRounding.AwayFromZero);
                        paymentData.TipMid = Math.Round(tipMidPercent * tipMultiplier, 2, MidpointRounding.AwayFromZero);
                        paymentData.TipHigh = Math.Round(tipHighPercent * tipMultiplier, 2, MidpointRounding.AwayFromZero);

                        paymentData.TipPercentLow = (int)Math.Round(100m * tipLowPercent / totalIncFees_Cents, 0, MidpointRounding.AwayFromZero);
                        paymentData.TipPercentMid = (int)Math.Round(100m * tipMidPercent / totalIncFees_Cents, 0, MidpointRounding.AwayFromZero);
                        paymentData.TipPercentHigh = (int)Math.Round(100m * tipHighPercent / totalIncFees_Cents, 0, MidpointRounding.AwayFromZero);
                    }
                }
            }

            return paymentData;
        }

        /// <summary>
        /// Copies the current TipTotal into POCTipTotal.
        /// </summary>
        public void SettlePOCTipField()
        {
            POCTipTotal = TipTotal;
        }

        /// <summary>
        /// Always returns two entries: the part of the remainder the amount covers, then what is
        /// left, never below zero. With a remainder of 30, an amount of 20 gives [20, 10] and an
        /// amount of 40 gives [30, 0].
        /// </summary>
        public decimal[] ComputeManualPaymentSplits(decimal amount)
        {
            return [Math.Min(RemainderDue_Share, amount), Math.Max(RemainderDue_Share - amount, 0)];
        }

        /// <summary>
        /// A divisor below 1 is treated as 1. The split is done in minor units, and each leftover
        /// unit goes to the earliest entries. For example, 10.00 split 3 ways is 1000 units, which
        /// gives 333 each with 1 left over, so the result is [3.34, 3.33, 3.33].
        /// </summary>
        public decimal[] ComputeEvenPaymentSplits(int divisor)
        {
            divisor = Math.Max(1, divisor);

            var totalCents = Money.DecimalToCents(RemainderDue_Share, AppState.CityFleetSettings.CurrencyFieldsDecimalDigits);

            var amountRoundedCents = totalCents / divisor;
            var remainderCents = totalCents - amountRoundedCents * divisor;

            var splitPayments = new decimal[divisor];

            for (var i = 0; i < divisor; i++)
            {
                var splitAmountCents = amountRoundedCents;

                if (remainderCents > 0)
                {
                    splitAmountCents++;
                    remainderCents--;
                }

                splitPayments[i] = Money.DecimalFromCents(splitAmountCents, AppState.CityFleetSettings.CurrencyFieldsDecimalDigits);
            }

            return splitPayments;
        }

        /// <summary>
        /// Rebuilds the queue from scratch. The head is either the pending special card amount
        /// capped at the remainder (in the pre-account case) or the pending account amount.
        /// Whatever of the remainder that head does not cover is added after it. If neither case
        /// applies, the queue stays empty. For example, a remainder of 50 with 30 on account gives
        /// [30, 20].
        /// </summary>
        public void ResetPaymentSplits()
        {
            SplitPayments.Clear();

            if (AllowPreAccountPayment)
            {
                var splitPaymentAmount = Math.Min(PendingSpecialPaymentByCard.Item2, RemainderDue_Share);
                SplitPayments.Enqueue(splitPaymentAmount);
            }
            else if (PendingAccountPaymentExTip > 0)
            {
                SplitPayments.Enqueue(PendingAccountPaymentExTip);
            }

            if (SplitPayments.Any())
            {
                var paymentDifferenceAmount = RemainderDue_Share - SplitPayments.Sum();

                if (paymentDifferenceAmount > 0) // Overpayments ignored for splitting purpose
                {
                    SplitPayments.Enqueue(paymentDifferenceAmount);
                }
            }
        }

        /// <summary>
        /// Cashes out the whole pending payment. The tip is PendingRequestedTip only when the fleet
        /// allows cash tips, otherwise 0. When nothing is pending, it returns false and a null
        /// payment and records nothing.
        /// </summary>
        public bool TryCashOutPendingPayment([NotNullWhen(true)] out CashPaymentDetails cashPayment)
        {
            cashPayment = null;

            if (PendingPayment > 0)
            {
                decimal tipAmount = AppState.CityFleetSettings.AllowCashTips ? PendingRequestedTip : 0;
                cashPayment = new CashPaymentDetails(PendingPayment, tipAmount);

                AddCashPayment(cashPayment);
            }

            return cashPayment is not null;
        }

        /// <summary>
        /// Same as the other overload, but the caller's tip is used without checking whether the
        /// fleet allows cash tips.
        /// </summary>
        public bool TryCashOutPendingPayment(decimal tipAmount, [NotNullWhen(true)] out CashPaymentDetails cashPayment)
        {
            cashPayment = null;

            if (PendingPayment > 0)
            {
                cashPayment = new CashPaymentDetails(PendingPayment, tipAmount);

                AddCashPayment(cashPayment);
            }

            return cashPayment is not null;
        }

        /// <summary>
        /// Records the cash payment and credits its ex-tip amount to the paying share. The tip is
        /// credited to the share only for multi-hire jobs. The split queue is then advanced.
        /// </summary>
        public void AddCashPayment(CashPaymentDetails cashPayment)
        {
            TryUpdatePaymentTransactionNumber(cashPayment);

            CashPayments.Add(cashPayment);

            if (OnboardRideShares.TryGetValue(PayingRideShareId, out var rideShare))
            {
                rideShare.Payments += cashPayment.AuthorizedPaymentExTip;

                if (IsMultiHire)
                {
                    rideShare.TipAllocation += cashPayment.AuthorizedTip;
                }
            }

            if (AllowPreAccountPayment)
            {
                // The head is the amount expected from this payment. An empty queue yields 0,
                // which makes the remainder negative and clears the pending special payment. For
                // example, with a head of 40 and 25 paid in cash, 15 stays pending.
                SplitPayments.TryPeek(out decimal preAuthAmountApplied);
                decimal preAuthAmountRemaining = preAuthAmountApplied - cashPayment.AuthorizedPaymentExTip;

                if (preAuthAmountRemaining > 0)
                {
                    PendingSpecialPaymentByCard = (PendingSpecialPaymentByCard.Item1, preAuthAmountRemaining);
                }
                else
                {
                    PendingSpecialPaymentByCard = (null, 0);
                }

                // The used head is dropped before the rebuild, and the rebuild then bases its new
                // head on the updated pending special amount.
                SplitPayments.TryDequeue(out _);

                ResetPaymentSplits();
            }
            else
            {
                // The queue is rebuilt only after its last entry has been used while some
                // remainder is still due.
                SplitPayments.TryDequeue(out decimal splitAmount);

                if (SplitPayments.IsEmpty && RemainderDue_Share > 0)
                {
                    ResetPaymentSplits();
                }
            }
        }

        /// <summary>
        /// Replaces all finalized account payments with a single payment for the current remainder
        /// on the job's account. When nothing remains, the list is left empty.
        /// </summary>
        public void AddFakeAccountPayment()
        {
            FinalizedAccounts.Clear();

            decimal paymentAmount = RemainderDue_Share;

            if (paymentAmount > 0)
            {
                AccountPaymentDetails fakeAccountPayment = new AccountPaymentDetails(AccountName, AccountNumber)
                {
                    AuthorizedPaymentExTip = paymentAmount
                };
                TryUpdatePaymentTransactionNumber(fakeAccountPayment);
                FinalizedAccounts.Add(fakeAccountPayment);
            }
        }

        /// <summary>
        /// A taxi voucher is recorded at once as a subsidy payment. Prepaid and EFT are only stored
        /// as the pending special card payment, replacing any earlier one. Other types are logged
        /// and reported but not stored. In every case the splits are rebuilt and devices are
        /// notified.
        /// </summary>
        public void AddSpecialPayment(SpecialPaymentMethod paymentMethod, decimal paymentAmount)
        {
            var message = $"Job #{JobNumber}: Added {paymentMethod.Type} payment type with {paymentAmount:c} payment amount";
            Logger.LogInformation("Payment", message);
            AppState.AppAnalytics.Report(AppAnalyticsEvent.CoPayment, message);

            switch (paymentMethod.Type)
            {
                case SpecialPaymentType.TaxiVoucher:
                    var subsidyPayment = new SubsidyPaymentDetails(paymentMethod.Type, paymentAmount, "");
                    TryUpdatePaymentTransactionNumber(subsidyPayment);
                    SubsidyPayments.Add(subsidyPayment);
                    break;

                case SpecialPaymentType.Prepaid:
                case SpecialPaymentType.EFT:
                    PendingSpecialPaymentByCard = (paymentMethod, paymentAmount);
                    break;
            }

            ResetPaymentSplits();
            AppState.Devices.NotifyPaymentModified(this);
        }

        /// <summary>
        /// Clears every subsidy payment and the pending special card payment, then rebuilds the
        /// splits and notifies devices as AddSpecialPayment does.
        /// </summary>
        public void RemoveAllSpecialPayments()
        {
            SubsidyPayments.Clear();
            PendingSpecialPaymentByCard = (null, 0);
            ResetPaymentSplits();
            AppState.Devices.NotifyPaymentModified(this);
        }

        public void RemoveSpecialPayment(SpecialPaymentType paymentType)
        {
            var message = $"Job #{JobNumber}: Removed {paymentType} payment type";
            Logger.LogInformation("Payment", message);
            AppState.AppAnalytics.Report(AppAnalyticsEvent.CoPayment, message);

            switch (paymentType)
            {
                // Removing the voucher type clears all subsidy payments, not only one.
                case SpecialPaymentType.TaxiVoucher:
                    SubsidyPayments.Clear();
                    break;

                case SpecialPaymentType.Prepaid:
                case SpecialPaymentType.EFT:
                    PendingSpecialPaymentByCard = (null, 0);
                    break;
            }

            ResetPaymentSplits();
            AppState.Devices.NotifyPaymentModified(this);
        }

        /// <summary>
        /// Accepts a card payment once per TransactionKey; a repeat returns false with "Duplicate
        /// Transaction" and changes nothing. Because the comparison is null-conditional, a card
        /// whose result or key is null matches an earlier card that also lacks one.
        /// </summary>
        public bool TryAddApprovedCreditCard(CreditCardPaymentDetails creditCardPaymentDetails, out string errorMessage)
        {
            //If transaction hasn't been added, add it
            if (!FinalizedCreditCards.Any(x => x.AuthorizationResult?.TransactionKey == creditCardPaymentDetails.AuthorizationResult?.TransactionKey))
            {
                TryUpdatePaymentTransactionNumber(creditCardPaymentDetails);

                FinalizedCreditCards.Add(creditCardPaymentDetails);

                if (PayingRideShareId is not null && OnboardRideShares.TryGetValue(PayingRideShareId, out var rideShare))
                {
                    // The paying share receives the amount without tip and fee. Multi-hire jobs
                    // also get the tip and card fee allocated to the share.
                    rideShare.Payments += creditCardPaymentDetails.AuthorizedPaymentExTipExCardFee;

                    if (IsMultiHire)
                    {
                        rideShare.TipAllocation += creditCardPaymentDetails.AuthorizedTip;
                        rideShare.FeesAllocation += creditCardPaymentDetails.CardFee;
                    }
                }

                if (AllowPreAccountPayment)
                {
                    SplitPayments.TryPeek(out decimal swipedCreditCardAmount);
                    decimal swipedCreditCardAmountRemaining = swipedCreditCardAmount - creditCardPaymentDetails.AuthorizedPaymentExTipExCardFee;

                    // In the pre-account case, an uncovered part of the head is kept pending only
                    // for EFT. Any other type, or full coverage, clears the pending special
                    // payment before the queue is rebuilt.
                    if (swipedCreditCardAmountRemaining > 0 && PendingSpecialPaymentByCard.Item1?.Type == SpecialPaymentType.EFT)
                    {
                        PendingSpecialPaymentByCard = (PendingSpecialPaymentByCard.Item1, swipedCreditCardAmountRemaining);
                    }
                    else
                    {
                        PendingSpecialPaymentByCard = (null, 0);
                    }

                    SplitPayments.TryDequeue(out _);
                    ResetPaymentSplits();
                }
                else
                {
                    // The head is consumed. For jobs that are not multi-hire, the queue is rebuilt
                    // when the card paid a different amount than expected. For example, if the
                    // head is 30 and the card pays 20, the queue is rebuilt from what remains.
                    SplitPayments.TryDequeue(out decimal splitAmount);
                    if (!IsMultiHire && creditCardPaymentDetails.AuthorizedPaymentExTipExCardFee != splitAmount)
                    {
                        ResetPaymentSplits();
                    }
                }

                errorMessage = "";

                return true;
            }

            errorMessage = "Duplicate Transaction";

            return false;
        }

        /// <summary>
        /// Removes every card whose transaction id matches and returns true if at least one was
        /// removed.
        /// </summary>
        public bool RemoveReversedApprovedCreditCardTransaction(string transactionId)
        {
            return FinalizedCreditCards.RemoveAll(x => x.AuthorizationResult != null && x.AuthorizationResult.TransactionId == transactionId) > 0;
        }

        /// <summary>
        /// Replaces the queue with a two-part manual split only when split payment is enabled. The
        /// analytics report uses 0 for manual with the amount, and 1 for even with the divisor.
        /// </summary>
        public void SplitPaymentManually(decimal amount)
        {
            if (IsSplitPaymentEnabled)
            {
                this.SplitPayments = new ConcurrentQueue<decimal>(ComputeManualPaymentSplits(amount));
                AppState.AppAnalytics.Report(AppAnalyticsEvent.SplitPayment, 0, amount, 0);
            }
        }

        public void SplitPaymentEvenly(int divisor)
        {
            if (IsSplitPaymentEnabled)
            {
                this.SplitPayments = new ConcurrentQueue<decimal>(ComputeEvenPaymentSplits(divisor));
                AppState.AppAnalytics.Report(AppAnalyticsEvent.SplitPayment, 1, 0, divisor);
            }
        }

        /// <summary>
        /// Takes the next expected amount off the queue; it returns false with 0 when the queue is
        /// empty.
        /// </summary>
        public bool RemovePendingPayment(out decimal pendingPayment)
        {
            return SplitPayments.TryDequeue(out pendingPayment);
        }

        /// <summary>
        /// Produces one swipe record for each finalized account that has swipe data, each card with
        /// an authorization result, each non-card special payment and each cash payment, in that
        /// order. On track 0, segment 4 holds the fee and segment 5 the tip, both in minor units.
        /// </summary>
        public List<CardSwipeRecord> GetPaymentCardSwipes()
        {
            var paymentCardSwipes = new List<CardSwipeRecord>();

            foreach (var x in FinalizedAccounts.Where(x => x.CardSwipeRecord is not null))
            {
                var cardSwipeRecord = x.CardSwipeRecord;

                // The account's own stored record gets track 0 with a zero fee and the tip, and
                // its debit amount is set.
                var paymentTrack = cardSwipeRecord.Add(0);
                paymentTrack[4] = "0";
                paymentTrack[5] = Money.DecimalToCents(x.AuthorizedTip, AppState.CurrentCulture).ToString();


                cardSwipeRecord.DebitAmountCents = x.AuthorizedPaymentCents;

                paymentCardSwipes.Add(cardSwipeRecord);
            }


            foreach (var x in FinalizedCreditCards)
            {
                if (x.AuthorizationResult is not null)
                {
                    CardSwipeRecord cardSwipeRecord = new CardSwipeRecord();

                    var feesTrack = cardSwipeRecord.Add(0);
                    var accountTrack = cardSwipeRecord.Add(1);
                    var payTrack = cardSwipeRecord.Add(3);
                    var signatureTrack = cardSwipeRecord.Add(5);

                    string truncatedPAN = x.AuthorizationResult.TruncatedPAN;

                    // Outside the ride-card BIN ranges, the PAN is cut to its last four
                    // characters, so a 16-character value keeps only its final 4. Any value of
                    // exactly four characters is then prefixed with "?".
                    if (truncatedPAN is not null)
                    {
                        if (!AuthorizationService.IsRideCardBINRange(truncatedPAN))
                        {
                            truncatedPAN = truncatedPAN.Substring(Math.Max(0, truncatedPAN.Length - 4));
                        }

                        // A four-character value is prefixed with "?".
                        if (truncatedPAN.Length == 4)
                            truncatedPAN = "?" + truncatedPAN;
                    }

                    //Fees track
                    feesTrack[4] = Money.DecimalToCents(x.CardFee, AppState.CurrentCulture).ToString();
                    feesTrack[5] = Money.DecimalToCents(x.AuthorizedTip, AppState.CurrentCulture).ToString();

                    //Account track
                    accountTrack[0] = truncatedPAN; //Account Number
                    accountTrack[1] = x.AuthorizationResult.ExpiryDate; //Expiry Date

                    //PayTrack
                    payTrack[0] = "EPOS";
                    payTrack[1] = x.AuthorizationResult.CardType; //Card Name
                    payTrack[2] = x.AuthorizationResult.AuthorisationCode; //Authorisation Code
                    payTrack[3] = x.AuthorizationResult.TerminalPaymentBrandId; 
                    // Unlike the minor-unit fee and tip strings, the amount here is a currency
                    // string in invariant culture.
                    payTrack[4] = Money.DecimalToCurrencyString(x.AuthorizedPayment, CultureInfo.InvariantCulture, true); //Amount
                    payTrack[5] = x.AuthorizationResult.TransactionId; //Transaction ID
                    payTrack[6] = x.AuthorizationResult.AuthorisationDate; //Authorisation Date
                    payTrack[7] = x.AuthorizationResult.ResponseType; //Response Type
                    payTrack[8] = x.AuthorizationResult.AcquirerTransactionId;

                    signatureTrack[5] = x.AuthorizationResult.MID;
                    signatureTrack[6] = x.AuthorizationResult.TID;

                    cardSwipeRecord.DebitAmountCents = x.AuthorizedPaymentCents;

                    paymentCardSwipes.Add(cardSwipeRecord);
                }
            }

            foreach (var x in NonCardSpecialPayments)
            {
                paymentCardSwipes.Add(x.GetPaymentData());
            }

            // Cash records carry a zero fee and the tip on track 0, and the marker "CE" on track
            // 1.
            foreach (var c in CashPayments)
            {
                CardSwipeRecord cardSwipeRecord = new CardSwipeRecord();
                var paymentTrack = cardSwipeRecord.Add(0);
                paymentTrack[4] = "0";
                paymentTrack[5] = Money.DecimalToCents(c.AuthorizedTip, AppState.CurrentCulture).ToString();

                var payTrack = cardSwipeRecord.Add(1);
                payTrack.Add("CE");

                cardSwipeRecord.DebitAmountCents = c.AuthorizedPaymentCents;

                paymentCardSwipes.Add(cardSwipeRecord);
            }

            return paymentCardSwipes;
        }

        /// <summary>
        /// Does nothing when the fleet disables advanced accounts. Track 1 starts with "ACNT" and
        /// the trimmed account number, followed by ":" and the user id when one is given. Each
        /// required field is written into its track and segment, and a missing track is created
        /// first.
        /// </summary>
        public void AddAccountSwipeData(string accountNumber, string accountUserId = null, AccountFieldMetaData[] requiredAccountFields = null)
        {
            if (!AppState.CityFleetSettings.NoAdvancedAccounts)
            {
                CardSwipeRecord cardSwipeRecord = new CardSwipeRecord();

                var track2 = cardSwipeRecord.Add(1);

                if (!string.IsNullOrWhiteSpace(accountUserId))
                {
                    track2.Add("ACNT" + accountNumber.Trim() + ":" + accountUserId.Trim());
                }
                else
                {
                    track2.Add("ACNT" + accountNumber.Trim());
                }

                if (requiredAccountFields is not null)
                {
                    foreach (var f in requiredAccountFields)
                    {
                        var track = cardSwipeRecord[f.TrackIndex];

                        if (track == null)
                        {
                            track = cardSwipeRecord.Add(f.TrackIndex);
                        }

                        track[f.SegmentIndex] = f.Value;
                    }
                }

                // The sequence number is one more than the highest stored key, or 0 when no swipes
                // exist yet.
                byte swipeSequenceNumber = !AccountCardSwipes.IsEmpty ? (byte)(AccountCardSwipes.Keys.Max() + 1) : (byte)0;

                AccountCardSwipes[swipeSequenceNumber] = cardSwipeRecord;

                // Only the job's own account becomes the pending account right away. Another
                // number is stored as a driver-added account and reported. In both cases a
                // validate request for the record is sent over UDP.
                if (accountNumber == JobPacket.AccountNumber)
                {
                    SetPendingAccount(new AccountPaymentDetails(JobPacket.AccountName, JobPacket.AccountNumber), swipeSequenceNumber); //Use existing job account
                }
                else
                {
                    DriverAddedAccountNumber = accountNumber;
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.AddAccount, accountNumber, requiredAccountFields);
                }

                CardSwipeValidate cardSwipeValidate = new CardSwipeValidate(JobIndex, JobPacket.JobNumber, swipeSequenceNumber, cardSwipeRecord);

                AppState.CommsUdp.SendCardSwipeValidateRequest(cardSwipeValidate);
            }
        }

        /// <summary>
        /// The account and order numbers on the passed details are overwritten with the job's own
        /// values, whatever they held. A POC template is set only when an id is given.
        /// </summary>
        public void SetPendingAccount(AccountPaymentDetails accountSwipe, byte swipeSequenceNumber, string pocTemplateId = null, bool isDiscountOrPromotionPresent = false, string accountCardType = "")
        {
            accountSwipe.AccountNumber = AccountNumber;
            accountSwipe.OrderNumber = OrderNumber;
            accountSwipe.IsDiscountInformationPresent = isDiscountOrPromotionPresent;
            accountSwipe.CardType = accountCardType;

            if (!string.IsNullOrWhiteSpace(pocTemplateId))
            {
                SetPOCTemplate(pocTemplateId);
            }

            // When a swipe record exists under this sequence number, segment 0 of its track 0 gets
            // the account name (the track is created if missing), and the record is attached to
            // the details.
            if (AccountCardSwipes.TryGetValue(swipeSequenceNumber, out var cardSwipeRecord))
            {
                // Ensures that the account name on POC & synchronised across accounts in card swipe records
                var track = cardSwipeRecord[0] ?? cardSwipeRecord.Add(0);
                track[0] = accountSwipe.AccountName;

                accountSwipe.CardSwipeRecord = cardSwipeRecord;
            }

            // Null remarks are treated as empty. The driver pickup info is put before the remarks
            // unless they already contain it once line breaks are ignored on both sides.
            var remarks = FirstPickupLocation.Remarks ?? "";

            if (!string.IsNullOrEmpty(accountSwipe.DriverPickupInfo) && !remarks
                .Replace("\r", "")
                .Replace("\n", "")
                .Contains(accountSwipe.DriverPickupInfo.Replace("\r", "").Replace("\n", "")))
            {
                FirstPickupLocation.Remarks = accountSwipe.DriverPickupInfo + System.Environment.NewLine + remarks;
            }

            PendingAccount = accountSwipe;

            // The splits are rebuilt only when split payment is off, so a split the driver chose
            // is kept.
            if (!IsSplitPaymentEnabled)
            {
                ResetPaymentSplits();
            }

            AppState.Jobs.RaiseAccountCardSwipesUpdated(accountSwipe);
        }

        public void SetPendingCreditCard(CreditCardPaymentDetails creditCardPaymentDetails)
        {
            PendingCreditCard = creditCardPaymentDetails;
        }

        /// <summary>
        /// A fixed fee takes precedence over the percentage. The percentage is capped only when a
        /// cap is present, and with neither the fee is 0. For example, 100 at ratio 0.03 is 3, and
        /// a cap of 2 gives 2.
        /// </summary>
        public decimal CalculateCreditCardFee(decimal requestedPaymentExTipExCardFee)
        {
            return JobPacket.IsCreditCardProcessingFeePresent
                ? JobPacket.CreditCardProcessingFee
                : JobPacket.IsCreditCardProcessingPercentagePresent
                ? Math.Min(requestedPaymentExTipExCardFee * JobPacket.CreditCardProcessingRatio, JobPacket.IsCreditCardProcessingCapPresent
                                                                                                ? JobPacket.CreditCardProcessingCap
                                                                                                : decimal.MaxValue)
                : 0;
        }

        /// <summary>
        /// Uses the same order as the credit fee, with the debit card fields of the job packet.
        /// </summary>
        public decimal CalculateDebitCardFee(decimal requestedPaymentExTipExCardFee)
        {
            return JobPacket.IsDebitCardProcessingFeePresent
                ? JobPacket.DebitCardProcessingFee
                : JobPacket.IsDebitCardProcessingPercentagePresent
                ? Math.Min(requestedPaymentExTipExCardFee * JobPacket.DebitCardProcessingRatio, JobPacket.IsDebitCardProcessingCapPresent
                                                                                                ? JobPacket.DebitCardProcessingCap
                                                                                                : decimal.MaxValue)
                : 0;
        }

        /// <summary>
        /// Sets the failed attempt count to int.MaxValue and clears the user verification. The
        /// pending card is dropped only if it is an RCCI card.
        /// </summary>
        public void RemoveRcci()
        {
            RcciFailedVerificationAttempts = int.MaxValue;
            IsRcciSecurityCodeVerifiedByUser = false;

            if (PendingCreditCard?.IsRcci ?? false)
            {
                RemovePendingCreditCard();
            }
        }

        public void RemovePendingCreditCard()
        {
            PendingCreditCard = null;
        }

        /// <summary>
        /// Moves the pending account to the finalized list and credits its ex-tip amount to the
        /// paying share; no tip is allocated to the share here. Then it clears the pending account
        /// and consumes the queue head. It returns false and null when no account is pending.
        /// </summary>
        public bool TryFinalizePendingAccount([NotNullWhen(true)] out AccountPaymentDetails pendingAccountPaymentDetails)
        {
            pendingAccountPaymentDetails = PendingAccount;

            if (pendingAccountPaymentDetails is not null)
            {
                TryUpdatePaymentTransactionNumber(pendingAccountPaymentDetails);

                FinalizedAccounts.Add(pendingAccountPaymentDetails);

                if (OnboardRideShares.TryGetValue(PayingRideShareId, out var rideShare))
                {
                    rideShare.Payments += pendingAccountPaymentDetails.AuthorizedPaymentExTip;
                }

                PendingAccount = null;

                SplitPayments.TryDequeue(out decimal accountPaymentAmount);

                // A queue that was already empty yields 0, so any nonzero account payment triggers
                // a rebuild here, as does any amount that differs from the head.
                if (pendingAccountPaymentDetails.AuthorizedPaymentExTip != accountPaymentAmount)
                {
                    ResetPaymentSplits();
                }

                AppState.Jobs.RaiseAccountCardSwipesUpdated(null);

                return true;
            }

            return false;
        }
    }
}
