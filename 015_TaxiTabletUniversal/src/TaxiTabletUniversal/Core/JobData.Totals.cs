/*
 * Derives read-only totals, display text and status flags for a job from its payment lists, meter
 * data, job packet and the shared app state. Payment totals are summed again on each read from the
 * finalized account, card, special and cash payment lists. Remainders, pending payments and tips
 * build on one another: PresetTip depends on PendingPayment, which depends on the share and total
 * remainders. Tariff, customer and payment text each take the first available source from a fixed
 * priority order. Apart from one settable flag, every property recomputes on each read, including
 * the cents conversions, which use the current culture.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Text;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.Regionalization;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Core.ViewModels;
using System.Linq;
using System.Collections.Generic;
using System.Security.Cryptography;
using VehicleLocationReporting.Messages;
using Microsoft.CSharp.RuntimeBinder;


namespace TaxiTabletUniversal.Core
{
    public partial class JobData
    {
        /// <summary>
        /// Sums each finalized card's authorized amount excluding card fee;
        /// AmountPaidExTipExCardFee uses a different per-card figure that also leaves out tips.
        /// </summary>
        public decimal TotalPaidByCreditCard
        {
            get
            {
                return FinalizedCreditCards.Sum(x => x.AuthorizedPaymentExCardFee);
            }
        }
        /// <summary>
        /// Clamped to at least one, so a job with no recorded ride shares still counts as one
        /// rider; IsSharedRide therefore needs two or more entries.
        /// </summary>
        public int OnboardRideShareCount => Math.Max(OnboardRideShares.Count, 1);

        public bool IsSharedRide => OnboardRideShareCount > 1;

        public decimal RemainderDue_Total => GetTotalRemainderDue();

        public decimal RemainderDue_Share
        {
            get
            {
                // For a shared ride, only the paying share's remainder is returned; when the ride
                // is not shared, or PayingRideShareId has no entry in OnboardRideShares, the whole
                // job's remainder is used instead.
                if (IsSharedRide && OnboardRideShares.TryGetValue(PayingRideShareId, out var paying))
                {
                    return paying.RemainderDue;
                }
                else
                {
                    return RemainderDue_Total;
                }
            }
        }

        /// <summary>
        /// Adds four sources: account payments without tip, card payments without tip or fee,
        /// non-card special payments in full, and cash without tip. Example: 10 account + 15 card +
        /// 0 special + 5 cash gives 30, whatever the tips or surcharges.
        /// </summary>
        public decimal AmountPaidExTipExCardFee
        {
            get
            {
                var amountPaidByAccounts = FinalizedAccounts.Sum(x => x.AuthorizedPaymentExTip);
                var amountPaidByCreditCards = FinalizedCreditCards.Sum(x => x.AuthorizedPaymentExTipExCardFee);
                var amountPaidBySpecialPaymentTypes = NonCardSpecialPayments.Sum(x => x.AuthorizedPayment);
                var amountPaidByCash = CashPayments.Sum(x => x.AuthorizedPaymentExTip);
                var amountPaidExTipExCardFee = amountPaidByAccounts + amountPaidByCreditCards + amountPaidBySpecialPaymentTypes + amountPaidByCash;

                return amountPaidExTipExCardFee;

            }
        }

        /// <summary>
        /// Adds TipTotal back onto the net figure; AmountPaidTotal goes one step further and also
        /// adds CardFeeTotal.
        /// </summary>
        public decimal AmountPaidExCardFee
        {
            get
            {
                return AmountPaidExTipExCardFee + TipTotal;
            }
        }

        /// <summary>
        /// Example: 30 net, 3 tip and 0.45 card fee give 33.45.
        /// </summary>
        public decimal AmountPaidTotal
        {
            get
            {
                return AmountPaidExTipExCardFee + TipTotal + CardFeeTotal;
            }
        }

        /// <summary>
        /// Leaves cash out. Unlike AmountPaidExTipExCardFee, it takes each account's and special
        /// payment's full AuthorizedPayment and each card's amount excluding only the card fee.
        /// </summary>
        public decimal NonCashAmountPaidExCardFee
        {
            get
            {
                var payment_accounts = FinalizedAccounts.Sum(x => x.AuthorizedPayment);
                var payment_cards = FinalizedCreditCards.Sum(x => x.AuthorizedPaymentExCardFee);
                var payment_special = NonCardSpecialPayments.Sum(x => x.AuthorizedPayment);

                return payment_accounts + payment_cards + payment_special;

            }
        }

        /// <summary>
        /// True when there are no finalized accounts, cards or non-card special payments, whether
        /// or not any cash was recorded, so a job with no payments at all also counts as paid by
        /// cash.
        /// </summary>
        public bool IsPaidByCash => FinalizedAccounts.Count == 0 && FinalizedCreditCards.Count == 0 && NonCardSpecialPayments.Count == 0;

        public decimal RemainderDueAfterPendingAccountPayment
        {
            get
            {
                // Clamped at zero, so an account payment larger than the share yields 0 rather
                // than a negative amount: share 30 with pending 35 gives 0, and share 30 with
                // pending 12 gives 18.
                return Math.Max(RemainderDue_Share - PendingAccountPaymentExTip, 0.0M);
            }
        }

        /// <summary>
        /// Each cents property converts its decimal on every read with DecimalToCents under
        /// AppState.CurrentCulture, so a change of culture affects later reads.
        /// </summary>
        public int FixedPriceCents => FixedPrice.DecimalToCents(AppState.CurrentCulture);

        public int AmountPaidExTipExCardFeeCents => AmountPaidExTipExCardFee.DecimalToCents(AppState.CurrentCulture);

        public int CardFeesTotalCents => CardFeeTotal.DecimalToCents(AppState.CurrentCulture);

        public int FlagFallCents => FlagFall.DecimalToCents(AppState.CurrentCulture);
        public int FareCents => Fare.DecimalToCents(AppState.CurrentCulture);
        public int ActualFareCents => ActualFare.DecimalToCents(AppState.CurrentCulture);
        public int ExtrasCents => Extras.DecimalToCents(AppState.CurrentCulture);
        public int TaxCents => Tax.DecimalToCents(AppState.CurrentCulture);
        public int TollCents => Toll.DecimalToCents(AppState.CurrentCulture);
        public int LeviesCents => Levies.DecimalToCents(AppState.CurrentCulture);
        public int DiscountCents => Discount.DecimalToCents(AppState.CurrentCulture);
        public int PromotionCents => Promotion.DecimalToCents(AppState.CurrentCulture);
        public int TipTotalCents => TipTotal.DecimalToCents(AppState.CurrentCulture);
        public int TotalCents => Total.DecimalToCents(AppState.CurrentCulture);

        public List<LevyInfo> ItemisedLevies
        {
            get
            {
                // Automated levies take priority whenever that list holds any entry. Otherwise the
                // meter's itemised levies are used, and with no meter data a new empty list is
                // returned, so adding to that fallback list changes nothing on the job.
                if (AutomatedLeviesList.Any())
                    return AutomatedLeviesList;

                var meterFares = MeterFareData;
                if (meterFares != null)
                    return meterFares.ItemisedLevies;

                return new List<LevyInfo>();
            }
        }
        /// <summary>
        /// Each of these returns a new empty list when MeterFareData is null, or when the meter's
        /// own list is null.
        /// </summary>
        public List<ExtraInfo> ItemisedCharges => MeterFareData?.ItemisedCharges ?? new List<ExtraInfo>();
        public List<ExtraInfo> ItemisedExtras => MeterFareData?.ItemisedExtras ?? new List<ExtraInfo>();
        public List<TollInfo> ItemisedTolls => MeterFareData?.ItemisedTolls ?? new List<TollInfo>();

        public ReadOnlyCollection<int> ItemizedExtrasCents
        {
            get
            {
                // Collects up to four named extras from the POC template in fixed order, skipping
                // names the template lacks, so positions are not stable: if extra2 is missing,
                // extra3's cents land at index 1. Without a template the collection is empty.
                var l = new List<int>();
                if (HasPOCTemplate)
                {
                    if (POCTemplate.TryGetValueByName("extra1", out decimal v1))
                    {
                        l.Add(v1.DecimalToCents(AppState.CurrentCulture));
                    }
                    if (POCTemplate.TryGetValueByName("extra2", out decimal v2))
                    {
                        l.Add(v2.DecimalToCents(AppState.CurrentCulture));
                    }
                    if (POCTemplate.TryGetValueByName("extra3", out decimal v3))
                    {
                        l.Add(v3.DecimalToCents(AppState.CurrentCulture));
                    }
                    if (POCTemplate.TryGetValueByName("extra4", out decimal v4))
                    {
                        l.Add(v4.DecimalToCents(AppState.CurrentCulture));
                    }
                }
                return new ReadOnlyCollection<int>(l);
            }
        }

        public string CurrencySymbol => AppState.CurrentCulture.NumberFormat.CurrencySymbol;

        public string TotalText
        {
            get
            {
                // When card fees are hidden by fleet setting, or the fee is zero, only the amount
                // paid excluding card fees is shown. Otherwise the fee follows in parentheses,
                // e.g. 33.00 with a 0.45 fee shows both amounts.
                var fee = CardFeeTotal;
                if (AppState.CityFleetSettings.HideCardFees)
                {
                    return AmountPaidExCardFee.ToCurrencyString();
                }

                return fee == 0.0M ? AmountPaidExCardFee.ToCurrencyString() : $"{AmountPaidExCardFee.ToCurrencyString()} ( + {fee.ToCurrencyString()} Fee)";
            }
        }

        public int TariffNumber
        {
            get
            {
                // Takes the first source that applies: a positive meter-supplied tariff, the job
                // packet's tariff number, the soft meter config's tariff, the driver-set-fare
                // tariff, and then, for fixed-price jobs, the configured fixed-price rate number.
                // A result of 0 means no source applied.
                if (MeterSuppliedTariff > 0)
                    return MeterSuppliedTariff;

                if (JobPacket.IsTariffNumberPresent)
                    return JobPacket.TariffNumber;

                if (JobPacket.IsSoftMeterConfigPresent)
                {
                    // Both the soft meter tariff object and its number must be present; otherwise
                    // the chain carries on to the driver-set-fare check.
                    if (JobPacket.SoftMeterTariff != null && JobPacket.SoftMeterTariff.IsTariffNumberPresent)
                        return JobPacket.SoftMeterTariff.TariffNumber;
                }

                if (IsDriverSetFare) // Note that this occurs after the meter is started as the driver can set the fare on the soft meter
                    return AppState.Jobs.DRIVER_SET_FARE_TARIFF_NO;

                if (IsFixedPrice)
                {
                    // A configured rate number of zero or less means unset, so the shared fixed
                    // tariff number is used instead.
                    if (AppState.ConfigModules.VehicleSettings.MeterSettings.CentrodyneFixedPriceRateNumber <= 0)
                        return AppState.Jobs.FIXED_TARIFF_NO;
                    else
                        return AppState.ConfigModules.VehicleSettings.MeterSettings.CentrodyneFixedPriceRateNumber;
                }

                return 0;
            }
        }

        public int TariffId
        {
            get
            {
                // Follows the same order of sources as TariffNumber, but starts from the
                // meter-supplied tariff ID.
                if (MeterSuppliedTariffId > 0)
                    return MeterSuppliedTariffId;

                if (JobPacket.IsTariffNumberPresent)
                    return JobPacket.TariffNumber;

                if (JobPacket.IsSoftMeterConfigPresent)
                {
                    // When the soft meter tariff has no positive ID, this falls back to
                    // TariffNumber, which runs its own chain from the top and can therefore return
                    // the meter-supplied tariff instead.
                    if (JobPacket.SoftMeterTariff != null && JobPacket.SoftMeterTariff.IsTariffNumberPresent)
                        return JobPacket.SoftMeterTariff.TariffId > 0 ? JobPacket.SoftMeterTariff.TariffId : TariffNumber;
                }

                if (IsDriverSetFare) // Note that this occurs after the meter is started as the driver can set the fare on the soft meter
                    return AppState.Jobs.DRIVER_SET_FARE_TARIFF_NO;

                if (IsFixedPrice)
                {
                    if (AppState.ConfigModules.VehicleSettings.MeterSettings.CentrodyneFixedPriceRateNumber <= 0)
                        return AppState.Jobs.FIXED_TARIFF_NO;
                    else
                        return AppState.ConfigModules.VehicleSettings.MeterSettings.CentrodyneFixedPriceRateNumber;
                }

                return 0;
            }
        }

        public List<PaymentDetails> FinalizedPayments
        {
            get
            {
                // Builds a new list on each read, in the order accounts, cards, non-card special
                // payments, then cash. FinalizedPaymentsCount and the digital-receipt checks
                // rebuild it every time they run.
                var l = new List<PaymentDetails>();
                foreach (AccountPaymentDetails account in FinalizedAccounts)
                {
                    l.Add(account);
                }
                foreach (CreditCardPaymentDetails card in FinalizedCreditCards)
                {
                    l.Add(card);
                }
                foreach (SpecialPaymentDetails special in NonCardSpecialPayments)
                {
                    l.Add(special);
                }
                foreach (CashPaymentDetails cash in CashPayments)
                {
                    l.Add(cash);
                }

                return l;
            }
        }

        public int FinalizedPaymentsCount => FinalizedPayments.Count;

        public bool HasFinalizedAccounts => FinalizedAccounts.Any();

        public bool IsOfflineStatusTextVisible => !string.IsNullOrWhiteSpace(OfflineStatusText);

        public string OfflineStatusText
        {
            get
            {
                // Lists each outstanding acknowledgement or upload in fixed order. With the
                // meter-off and price acks outstanding, the result is "Awaiting: Meter Off Ack,
                // Price Ack". An empty string means nothing is pending, which
                // IsOfflineStatusTextVisible relies on.
                var awaiting = new List<string>();
                if (IsAwaitingMeterOnAck)
                    awaiting.Add("Meter On Ack");
                if (IsAwaitingMeterOffAck)
                    awaiting.Add("Meter Off Ack");
                if (IsAwaitingPriceAck)
                    awaiting.Add("Price Ack");
                if (IsAwaitingDigitalReceiptUpload)
                    awaiting.Add("Digital Receipt Upload");
                if (IsAwaitingDigitalReceiptRecipients)
                    awaiting.Add("Digital Receipt Recipients");
                if (!awaiting.Any())
                    return "";
                return "Awaiting: " + string.Join(", ", awaiting);
            }
        }

        public string SetActiveText => AppState.Language.Set_Active;

        public string ActiveTripQueryText
        {
            get
            {
                // An outstanding vehicle query shows a waiting message, worded either for a
                // customer call or for the operator. Without a query, jobs with location event
                // messages offer a query and all others offer trip issues.
                if (AppState.Vehicle.HasOutstandingQuery)
                {
                    if (AppState.Vehicle.HasOutstandingCustomerCall)
                        return AppState.Language.Waiting_for_connection;
                    else
                        return AppState.Language.Waiting_on_Operator_short;
                }
                else
                {
                    if (HasLocationEventMessages)
                        return AppState.Language.Query;
                    else
                        return AppState.Language.Trip_Issues;
                }
            }
        }

        public string TripNumberText => AppState.Language.Trip + " #";

        public bool IsCurrentJob
        {
            get
            {
                // Compares by job number, so it is false when there is no current job, and a
                // different JobData object with the same number still counts as current.
                return AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.JobNumber == JobNumber;
            }
        }

        public bool CanBePromotedToCurrentJob
        {
            get
            {
                // Needs an existing current job that is a different job and was not started from
                // an external meter, and a soft meter that is not running. With no current job it
                // is false.
                return AppState.Jobs.TryGetCurrentJob(out JobData currentJob)
                    && currentJob.JobNumber != JobNumber
                    && currentJob.MeterStartMethod != MeterStartType.ExternalMeter
                    && !AppState.SoftMeter.IsRunning;
            }
        }

        public bool IsAutoAcceptBooking { get => JobPacket.IsAutoAcceptBooking; }

        public bool IsNotAutoAcceptBooking => !IsAutoAcceptBooking;

        public bool IsGIROBooking => JobPacket.IsGIROBooking;

        public bool IsKELABooking => JobPacket.IsKELABooking;

        public bool IsBELBENIABooking => JobPacket.IsBELBENIABooking;

        public bool IsTAXA435Booking => JobPacket.IsTAXA435Booking;

        public bool IsManualRideSharePending
        {
            get
            {
                // Reads the paying ride share's manual-allocation flag. A missing
                // PayingRideShareId entry counts as not manual, and ManualRideShareAllocation
                // likewise returns 0 in that case.
                return OnboardRideShares.TryGetValue(PayingRideShareId, out var rideShare) ? rideShare.IsManualAllocation : false;
            }
        }

        public decimal ManualRideShareAllocation
        {
            get
            {
                return OnboardRideShares.TryGetValue(PayingRideShareId, out var rideShare) ? rideShare.ExplicitShare : 0.0M;
            }
        }

        /// <summary>
        /// Due to meter &amp; shared fares, we can be looking at two different payment values
        /// </summary>
        public decimal PendingPayment
        {
            // A finished multi-hire job with any total remainder returns that whole remainder.
            // Otherwise the next split payment is peeked without being removed, so repeated reads
            // return the same amount until it is taken off elsewhere. With no split payments, the
            // paying share's remainder is used.
            get
            {
                // Where we have paid for all shares upfront
                if (IsMultiHire && IsMeterFinished && RemainderDue_Total > 0.0M)
                    return RemainderDue_Total;

                // Where a meter is off i.e. the remainder amount is our pending payment e.g. we have already paid
                if (!SplitPayments.TryPeek(out decimal payment))
                    payment = RemainderDue_Share;

                return payment;
            }
        }

        public decimal PresetTip
        {
            get
            {
                // A fixed tip wins over a percentage tip. A percentage tip scales PendingPayment,
                // so a pending 40.00 with a ratio of 0.10 gives 4.00. With neither present, the
                // tip is 0.
                decimal amt = 0;
                if (JobPacket.IsFixedTipPresent)
                {
                    amt = JobPacket.FixedTip;
                }
                else if (JobPacket.IsPercentageTipPresent)
                {
                    amt = PendingPayment * JobPacket.PercentageTipRatio;
                }
                return amt;
            }
        }

        /// <summary>
        /// Tip entry is blocked when the pending account forbids tips or when a preset fixed or
        /// percentage tip applies. With no pending account, only the preset tips matter.
        /// </summary>
        public bool IsTipEntryAllowed => !(PendingAccount?.ForbidTips ?? false) && !JobPacket.IsFixedTipPresent && !JobPacket.IsPercentageTipPresent;

        public bool IsOnOffer => JobStatus == JobStatusType.OnOffer;

        public bool IsAcceptedButNotPickedUp => JobStatus == JobStatusType.Accepted;

        public bool IsPickedUp => JobStatus == JobStatusType.PickedUp;

        public bool IsPerformingJob => JobStatus == JobStatusType.Accepted || JobStatus == JobStatusType.PickedUp;

        /// <summary>
        /// Null fares and no-charge jobs also count as complete, so the meter-off, price and
        /// trip-detail acknowledgement checks apply to them too.
        /// </summary>
        public bool IsComplete => JobStatus == JobStatusType.Completed
            || JobStatus == JobStatusType.NullFare
            || JobStatus == JobStatusType.NoJobCharge;

        public bool IsNullFare => JobStatus == JobStatusType.NullFare;

        /// <summary>
        /// The meter-on acknowledgement is awaited from meter start, while the meter-off and price
        /// acknowledgements are only awaited once the job is complete; the price ack also needs a
        /// POC template.
        /// </summary>
        public bool IsAwaitingMeterOnAck => IsMeterStarted && !IsMeterOnAckReceived;

        public bool IsAwaitingMeterOffAck => IsComplete && !IsMeterOffAckReceived;

        public bool IsAwaitingPriceAck => IsComplete && HasPOCTemplate && !IsPriceAckReceived;

        public bool IsAwaitingDigitalReceiptUpload
        {
            get
            {
                // Both digital receipt checks return false whenever digital receipting is disabled
                // for the fleet. Otherwise this one is true if any finalized payment still lacks a
                // receipt ID.
                if (!AppState.CityFleetSettings.IsDigitalReceiptingEnabled)
                    return false;

                return FinalizedPayments.Any(x => string.IsNullOrWhiteSpace(x.DigitalReceipt.ReceiptID));
            }
        }

        public bool IsAwaitingDigitalReceiptRecipients
        {
            get
            {
                if (!AppState.CityFleetSettings.IsDigitalReceiptingEnabled)
                    return false;

                return FinalizedPayments.Any(x => x.IsAwaitingDigitalReceiptRecipientConfirmation);
            }
        }

        /// <summary>
        /// Not part of OfflineStatusText; it requires a completed job whose meter trip details
        /// exist and are not yet uploaded.
        /// </summary>
        public bool IsAwaitingMeterTripDetailsAck => IsComplete && HasMeterTripDetails && !IsMeterTripDetailsUploaded;

        /// <summary>
        /// Covers offered, accepted and picked-up jobs, while IsPerformingJob leaves out the
        /// offered state.
        /// </summary>
        public bool IsThisJobOnBoard => IsOnOffer || IsAcceptedButNotPickedUp || IsPickedUp;

        public bool IsSoftMeterVisible => AppState.SoftMeter.IsVisible;

        /// <summary>
        /// Hidden while the soft meter is visible, and for recalled or rejected jobs.
        /// </summary>
        public bool IsHistoryDetailVisible => AppState.SoftMeter.IsInvisible
            && JobStatus != JobStatusType.Recalled
            && JobStatus != JobStatusType.Rejected;

        public string JobStatusText => Language.CamelStringLookup(JobStatus.ToString());

        public Color JobStatusColor
        {
            get
            {
                // Completed is the only status with the confirm colour. Recalled, rejected and
                // null fares are critical; no-job, cancelled and no-charge are major; every other
                // status is white.
                switch (JobStatus)
                {
                    case JobStatusType.Completed:
                        return BaseViewModel.Color_Confirm;
                    case JobStatusType.Recalled:
                    case JobStatusType.Rejected:
                    case JobStatusType.NullFare:
                        return BaseViewModel.Color_AlertCritical;
                    case JobStatusType.NoJob:
                    case JobStatusType.Cancelled:
                    case JobStatusType.NoJobCharge:
                        return BaseViewModel.Color_AlertMajor;
                    default:
                        return BaseViewModel.Color_White;
                }
            }
        }


        /// <summary>
        /// Needs more than one queued split payment, so a single remaining split is not reported as
        /// pending splits.
        /// </summary>
        public bool HasSplitPaymentsPending => SplitPayments.Count > 1;

        public string CustomerName
        {
            get
            {
                // Dispatched bookings with location event messages show the programme name
                // followed by the trip word. Otherwise the order is the pickup's customer name,
                // then the street hail label for street hails, then an empty string, which hides
                // the name through ShowCustomerName.
                if (IsDispatchedBooking && JobPacket.HasLocationEventMessages)
                    return $"{AppState.CityFleetSettings.LocationEventsProgrammeName} {AppState.Language.Trip}";

                if (!string.IsNullOrWhiteSpace(FirstPickupLocation.CustomerName))
                    return FirstPickupLocation.CustomerName;

                if (IsStreetHail)
                    return AppState.Language.Street_Hail;

                return "";
            }
        }

        public string CustomerName2Lines
        {
            get
            {
                // Breaks the name at each " (" and strips trailing closing brackets, so a name of
                // the form "Name (Group)" becomes Name and Group on two lines.
                if (!string.IsNullOrWhiteSpace(FirstPickupLocation.CustomerName))
                    return FirstPickupLocation.CustomerName.Replace(" (", Environment.NewLine).TrimEnd(')');

                return "";
            }
        }

        public bool ShowCustomerName
        {
            get
            {
                return JobStatus != JobStatusType.Rejected && JobStatus != JobStatusType.Recalled && !string.IsNullOrWhiteSpace(CustomerName);
            }
        }

        public bool ShowPickupRemarks
        {
            get
            {
                // Unlike ShowCustomerName, this also hides remarks for cancelled jobs.
                return JobStatus != JobStatusType.Rejected
                    && JobStatus != JobStatusType.Recalled
                    && JobStatus != JobStatusType.Cancelled
                    && FirstPickupLocation.HasRemarks;
            }
        }

        public bool IsPendingAccountOrCardPaymentVisible => !string.IsNullOrWhiteSpace(PendingAccountOrCardPaymentText);

        public string PendingAccountOrCardPaymentText
        {
            get
            {
                // Builds a multi-line summary in one of two modes, chosen by the
                // NoAdvancedAccounts fleet setting. An empty result hides it through
                // IsPendingAccountOrCardPaymentVisible.
                var sb = new StringBuilder();
                // Simple mode uses the job's own account number, name and order number. The number
                // is left out when the setting hides it, and the name then carries the account
                // label itself.
                if (AppState.CityFleetSettings.NoAdvancedAccounts)
                {
                    if (!String.IsNullOrWhiteSpace(AccountNumber)
                        && !AppState.CityFleetSettings.HideAccountNumber)
                    {
                        sb.Append($"{AppState.Language.Acct} #{AccountNumber}");
                    }

                    if (!String.IsNullOrWhiteSpace(AccountName))
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append($": {AccountName}");
                        }
                        else
                        {
                            sb.Append($"{AppState.Language.Acct}: {AccountName}");
                        }
                    }

                    if (!String.IsNullOrWhiteSpace(OrderNumber))
                    {
                        if (sb.Length > 0)
                            sb.Append(Environment.NewLine);

                        sb.Append($"{AppState.Language.Order} #{OrderNumber}");
                    }
                }
                else
                {
                    // With advanced accounts, a pending account with a card type shows its terse
                    // card type and number. Otherwise it shows the account label, or only the name
                    // when the number is hidden and base-assigned, followed by any order number on
                    // a new line.
                    if (PendingAccount is AccountPaymentDetails payment)
                    {
                        if (!String.IsNullOrEmpty(payment.CardType))
                        {
                            sb.Append($"{PendingAccount.CardTypeTerse} #{AccountNumberTerse}");
                        }
                        else
                        {
                            if (AppState.CityFleetSettings.HideAccountNumber && IsBaseAssignedAccountNumberPresent)
                            {
                                sb.Append($"{AppState.Language.Acct}: {AccountName}");
                            }
                            else
                            {
                                sb.Append($"{AppState.Language.Acct} #{AccountNumberTerse}: {AccountNameTerse}");
                            }

                            if (!String.IsNullOrWhiteSpace(OrderNumber))
                            {
                                sb.Append(Environment.NewLine);
                                sb.Append($"{AppState.Language.Order} #{OrderNumber}");
                            }
                        }
                    }

                    // A pending card is added on its own line. A known available balance is shown
                    // below it; if none is known but the card requires a balance check, a querying
                    // note is appended directly after the mask.
                    if (PendingCreditCard is CreditCardPaymentDetails card)
                    {
                        if (sb.Length > 0)
                            sb.Append(Environment.NewLine);

                        sb.Append($"{AppState.Language.Card} {card.CardNumberMask}");

                        if (!String.IsNullOrEmpty(card.AvailableBalance))
                        {
                            sb.Append(Environment.NewLine);
                            sb.Append($"({card.AvailableBalance})");
                        }
                        else if (AuthorizationService.IsBalanceCheckRequiredOnCard(card.CardNumber, card.EntryMethod))
                        {
                            sb.Append("(Querying Balance...)");
                        }
                    }

                }
                return sb.ToString();
            }
        }

        public string AccountDriverPickupInfo => PendingAccount?.DriverPickupInfo ?? "";

        /// <summary>
        /// Gives distinct display names, one per line, in FinalizedPayments order.
        /// </summary>
        public string PaymentSummaryText => String.Join(Environment.NewLine, FinalizedPayments.Select(x => x.PaymentTypeDisplay).Distinct());

        public List<string> PaymentTypes => FinalizedPayments.Select(x => x.PaymentType).Distinct().ToList();

        public int TimeToPickup_Seconds
        {
            get
            {
                // Zero until the meter starts. After that, whole seconds from JobStartDateTime to
                // meter on, truncated by the int cast, and negative when the meter went on before
                // JobStartDateTime.
                if (!IsMeterStarted)
                    return 0;

                return (int)(MeterOnDateTime - JobStartDateTime).TotalSeconds;
            }
        }

        public int WaitTimeWithMeterOff_Seconds
        {
            get
            {
                if (!IsMeterStarted)
                    return 0;

                // Measured from arrival to meter on. Like TimeToPickup_Seconds, it is 0 before the
                // meter starts and truncates to whole seconds.
                return (int)(MeterOnDateTime - JobArriveDateTime).TotalSeconds;
            }
        }

        public int WaitTimeWithMeterOn_Seconds
        {
            get
            {
                int wait = 0;

                // A positive pickup time reported by the meter wins. Otherwise, once departed, it
                // is the seconds from meter on to departure; otherwise it is 0.
                if (MeterFareData != null && MeterFareData.PickupTimeSeconds > 0.0M)
                    wait = (int)MeterFareData.PickupTimeSeconds;
                else if (IsDeparted)
                    wait = (int)(JobDepartDateTime - MeterOnDateTime).TotalSeconds;

                return wait;
            }
        }

        public ulong JobNumber { get => JobPacket.JobNumber; }

        public ushort JobIndex { get => JobPacket.JobIndex; }

        /// <summary>
        /// A job number of zero marks the job as invalid.
        /// </summary>
        public bool IsValid => JobNumber != 0;

        public bool IsInvalid => JobNumber == 0;

        /// <summary>
        /// A positive StreetHailRef makes the job a street hail; every other job counts as a
        /// dispatched booking.
        /// </summary>
        public bool IsStreetHail => StreetHailRef > 0;

        /// <summary>
        /// Stays true while StreetHailRef still equals this job's own number, compared after
        /// casting the number to long.
        /// </summary>
        public bool IsAwaitingStreetHailAck => StreetHailRef == (long)JobNumber;

        public bool IsDispatchedBooking => !IsStreetHail;

        /// <summary>
        /// Dispatched bookings always have a valid number; street hails have one only after the
        /// meter-on acknowledgement arrives.
        /// </summary>
        public bool HasValidJobNumber => IsDispatchedBooking || IsMeterOnAckReceived;

        /// <summary>
        /// Card details are treated as absent once three verification attempts have failed, which
        /// also clears the awaiting and ready flags below.
        /// </summary>
        public bool IsRcciPresent => JobPacket.IsRcciPresent && RcciFailedVerificationAttempts < 3;

        public bool IsRcciAwaitingVerification => IsRcciPresent && !IsRcciReadyForAuthorization;

        /// <summary>
        /// A security code of exactly "0" counts as verified without driver input.
        /// </summary>
        public bool IsRcciVerifiedAutomatically => JobPacket.RCCISecurityCode == "0";

        public bool IsRcciVerifiedBeforeMeterOn => JobPacket.VerifyPinBeforeMeterOn;

        /// <summary>
        /// Ready when the card details are present and verified by any one of: the user, the
        /// automatic code, or the packet's verify-before-meter-on flag.
        /// </summary>
        public bool IsRcciReadyForAuthorization => IsRcciPresent && (IsRcciSecurityCodeVerifiedByUser || IsRcciVerifiedAutomatically || IsRcciVerifiedBeforeMeterOn);

        public bool DisplayCnpSuccessfulMessage { get; set; }

        public bool IsBaseAssignedAccountPresent => IsAccountPending && IsBaseAssignedAccountNumberPresent;

        /// <summary>
        /// Needs a pending base-assigned account, a packet demanding verification before
        /// authorization, and a code not yet entered correctly.
        /// </summary>
        public bool IsAccountAwaitingVerification => IsBaseAssignedAccountPresent && JobPacket.VerifyPinBeforePaymentAuthorization && !IsAccountVerificationCodeVerifiedByUser;

        public bool IsPaymentAwaitingVerification => IsAccountAwaitingVerification || IsRcciAwaitingVerification;

        public bool IsMidTripPaymentSupported => false;

        /// <summary>
        /// Needs the meter finished; a total remainder of zero or below, as with overpayment,
        /// counts as paid.
        /// </summary>
        public bool IsPaidInFull => IsMeterFinished && RemainderDue_Total <= 0.0M;

        // Only use Fare split for a Jobs dialog
        public bool IsJobOrManualRideSharePaidInFull
        {
            // For a pending manual ride share, only that share's remainder matters; otherwise the
            // whole job must be paid in full.
            get
            {
                return (IsManualRideSharePending && RemainderDue_Share <= 0.0M) || (!IsManualRideSharePending && IsPaidInFull);
            }
        }

        /// <summary>
        /// True when the second element of PendingSpecialPaymentByCard is positive, which lets a
        /// new payment start even while an account payment is pending.
        /// </summary>
        public bool AllowPreAccountPayment => PendingSpecialPaymentByCard.Item2 > 0.0M;

        /// <summary>
        /// No new payment or cash out is allowed while a card is pending. A pending account payment
        /// also blocks it unless AllowPreAccountPayment holds.
        /// </summary>
        public bool IsNewPaymentOrCashOutAllowed => ((!IsAccountPaymentPending) || AllowPreAccountPayment) && !IsCreditCardPending;

        public bool IsReadyToAcceptCardSwipe
        {
            get
            {
                // When new payments are blocked, a pending card that supports a multi-swipe flow
                // can still take another swipe. With no pending card the answer is false.
                if (IsNewPaymentOrCashOutAllowed)
                    return true;
                else
                    return PendingCreditCard?.HasMultiSwipePaymentFlow ?? false;
            }
        }

        public DateTime JobRequestDateTime
        {
            get
            {
                // Uses the requested arrival time only when the pickup has one, falling back to
                // the time the job was received.
                if (FirstPickupLocation.HasRequestedArrivalTime)
                    return FirstPickupLocation.RequestedArrivalTime_local;
                else
                    return JobReceivedDateTime;
            }
        }

        public DateTime JobStartDateTime
        {
            get
            {
                // Compares the requested arrival time directly with the received time and takes
                // the later one. A job received 20 minutes before its requested arrival starts at
                // the requested time, while one received late starts when it was received.
                if (FirstPickupLocation.RequestedArrivalTime_local > JobReceivedDateTime)
                    return FirstPickupLocation.RequestedArrivalTime_local;
                else
                    return JobReceivedDateTime;
            }
        }
    }
}
