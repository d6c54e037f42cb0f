/*
 * Drives the payment screen for the current job. Most bindable text, colours and visibility flags
 * are computed on each read from the current JobData in _Job and from AppState settings, with only
 * a few view-local fields such as keypad entries, cash amounts and selection flags. Prepare takes
 * the current job when it is in a payment state and subscribes to job and device events, and
 * ViewDestroy detaches the same handlers and disposes the driver-control countdown, so the two
 * must stay paired. Payment status events arrive in JobState_PaymentStatusUpdated, which updates
 * the status banner, the error panel, prompts and pending tips. Keypads and commands write into
 * the job (tips, splits, cash payments, accounts, cards) and then usually call
 * NotifyPaymentModified and RaiseAllPropertiesChanged, because so many properties derive from
 * shared job state that targeted notifications would miss dependants.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using MvvmCross.Commands;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels;

/// <summary>
/// Holds no job until Prepare assigns _Job, so the job-dependent properties below check _Job for
/// null first and fall back to false, zero, a default object or empty text; bindings evaluated
/// before Prepare therefore read neutral values.
/// </summary>
public class PaymentViewModel : BasePaymentViewModel
{
    #region Notes

    // CBU 728228 Enforce the 20 split payment limit

	public const int MaxSplitCount = 20; // maximum split payments allowed

    #endregion

    #region Callbacks

    /// <summary>
    /// Titles and suffixes fed to ShowPaymentProcessError; the last two are appended to the error
    /// details depending on whether a retry is still being offered to the driver.
    /// </summary>
    const string CONNECTION_TIMEOUT = "Connection Timeout";
    const string PAYMENT_FAILED = "Payment failed";
    const string PAYMENT_ALTERNATIVE_OPTION = "Please use alternative payment.";
    const string PLEASE_TRY_AGAIN = "Please try again.";

    #endregion

    /// <summary>
    /// Backing field for IsTipPadVisible; ShowTipPadCommand reads it directly to toggle the pad.
    /// </summary>
    bool _IsTipPadVisible;

    bool _IsReceiptDialogVisisble;

    /// <summary>
    /// Counts down while the passenger has control: the IsWaitingForPassenger setter starts and
    /// stops it, each tick copies the remaining seconds into DriverControlSeconds, and ViewDestroy
    /// disposes it.
    /// </summary>
    readonly PCLTimer _ReturnDriverControlTimer;

    /// <summary>
    /// Last payment status chosen for display; PaymentStatusText is its only reader, and it is
    /// written by the status event handler, UpdatePaymentStatusMessage and ViewAppeared.
    /// </summary>
    JobState.PaymentStatusTypes _currentPaymentStatus;

    /// <summary>
    /// Job number for which the audio assistance option was last announced successfully, so running
    /// Prepare again for the same job does not repeat the announcement.
    /// </summary>
    ulong _LastJobNumberForAudioAssistanceAnnouncement;

    /// <summary>
    /// Null until Prepare finds a current job in a payment state; the attribute forbids assigning
    /// null, so once set it keeps pointing at a job.
    /// </summary>
    [DisallowNull]
    protected JobData? _Job;

    /// <summary>
    /// Total excluding tip expressed in the selected currency; recomputed only in the
    /// SelectedForeignCurrencyRate setter, and readers fall back to empty text while it is null.
    /// </summary>
    Money? ForeignTotalExTip;

    public string ContinueText => AppState.Language.Continue;

    public string NewTipText => "Tip";

    public string PayText => AppState.Language.Pay;

    public string SubtotalLabel => AppState.Language.Subtotal;

    // e.g. "Subtotal — USD"
	public string ForeignSubtotalLabel => AppState.Language.Subtotal + " — " + SelectedForeignCurrencyRate.Currency.Description;

    public string SplitBillText => AppState.Language.Split_Bill;

    public string AddTipText => AppState.Language.Add_Tip;

    public string EnterTipText => AppState.Language.Enter_Tip + ":  $";

    public string EnterSplitText => AppState.Language.Enter_Split + ":  $";

    public string ClearText => AppState.Language.Clear;

    public string NoSplitText => AppState.Language.No_Split;

    public string PendingSplitsText => AppState.Language.Pending_Splits;

    public string ApprovedPaymentsText => AppState.Language.Approved_Payments;

    public string PendingPaymentsText => AppState.Language.Pending_Payments;

    public string RemainderDueLabel => AppState.Language.Remainder_Due;

    public string ModifyPriceText => AppState.Language.Modify_Price;

    public Color PaymentStatusMessageBackgroundColor { get; set; }

    public string ErrorMessageTitle { get; set; }

    public string ErrorMessageDetails { get; set; }

    public string StartCardPaymentText => AppState.Language.Start_Card_Payment;

    public string RetrieveAccountDetailsText => AppState.Language.Retrieve_Account_Details;

    public string DriverReceiptText => AppState.Language.Driver_Receipt;

    public string CustomerReceiptText => AppState.Language.Customer_Receipt;

    public string CancelTransactionText => AppState.Language.Cancel_Transaction;

    public string AuthorizingText => AppState.Language.Authorizing;

    string _paymentStatusMessage = string.Empty;

    public string PaymentStatusText
    {
        get
        {
            {
                // Because the message is cached in a field, a status with no case here (for
                // example CardPaymentFailed or CardPaymentTimeOut) leaves the previously shown
                // text in place instead of blanking it.
                switch (_currentPaymentStatus)
                {
                    case JobState.PaymentStatusTypes.CardPaymentAcceptedDisplayRequest:
                        _paymentStatusMessage = AppState.Language.Payment_Received;
                        break;
                    case JobState.PaymentStatusTypes.CashPaymentAcceptedDisplayRequest:
                        _paymentStatusMessage = AppState.Language.Cash_Payment_Received;
                        break;
                    case JobState.PaymentStatusTypes.CardPaymentStarted:
                        _paymentStatusMessage = AppState.Language.Payment_Terminal_Ready;
                        break;
                    case JobState.PaymentStatusTypes.CardPaymentFareSent:
                        _paymentStatusMessage = AppState.Language.Payment_Sending_Fare;
                        break;
                    case JobState.PaymentStatusTypes.CardPaymentRemainderFareSent:
                        _paymentStatusMessage = AppState.Language.Remainder_Payment_Sending_Fare;
                        break;
                    case JobState.PaymentStatusTypes.AccountPaymentPortionStartedDisplayRequest:
                        _paymentStatusMessage = AppState.Language.Charge_Account_Portion;
                        break;
                    case JobState.PaymentStatusTypes.AccountPaymentPortionReceivedDisplayRequest:
                        _paymentStatusMessage = AppState.Language.Account_Portion_Charged;
                        break;
                    case JobState.PaymentStatusTypes.AccountPaymentStartedDisplayRequest:
                        _paymentStatusMessage = AppState.Language.Charging_Account;
                        break;
                    case JobState.PaymentStatusTypes.AccountPaymentReceivedDisplayRequest:
                        _paymentStatusMessage = AppState.Language.Account_Charged;
                        break;
                    case JobState.PaymentStatusTypes.PartialPaymentPortionCompleted:
                        _paymentStatusMessage = AppState.Language.Payment_Portion_Completed;
                        break;
                    case JobState.PaymentStatusTypes.PaymentProcessEnding:
                        // This status takes its wording from job state rather than the language
                        // table, so the ending message can vary with how the payment process
                        // ended.
                        _paymentStatusMessage = AppState.Jobs.GetPaymentProcessEndingStatus();
                        break;
                    case JobState.PaymentStatusTypes.CardPaymentDeclined:
                        _paymentStatusMessage = AppState.Language.Card_Declined;
                        break;
                    case JobState.PaymentStatusTypes.CardPaymentInProgress:
                        _paymentStatusMessage = AppState.Language.Payment_Process_In_Progress;
                        break;
                }
                return _paymentStatusMessage;
            }
        }
    }

    public bool IsPinPadPaymentErrorVisible { get; set; }

    public bool IsEndTripButtonVisible { get; set; }

    public string TipText => AppState.Language.Tip_Short;

    /// <summary>
    /// Visible only when manual entry is supported, no RCCI is present and the job is not yet paid.
    /// When a card is already pending, the button turns into a remove button (see CardButtonText),
    /// so it stays visible only if the matching authorization service (ride card or manual) allows
    /// that card to be removed.
    /// </summary>
    public bool IsCardButtonVisible => AppState.CityFleetSettings.IsManualEntrySupported
                                       && _Job != null
                                       && !_Job.IsRcciPresent
                                       && !_Job.IsJobOrManualRideSharePaidInFull
                                       && (_Job.PendingCreditCard == null
                                           // This will hide the button if ride card removal is not allowed when a ride card is present
                                           || (_Job.PendingCreditCard.IsRideCard
                                               ? AppState.CityFleetSettings.RideCardAuthorizationService.IsCardRemovalAllowed
                                               : AppState.CityFleetSettings.ManualAuthorizationService.IsCardRemovalAllowed));

    // Computed properties

    // True if some tip amount has been added to the account total
    public bool IsTipPresent => PendingTip > 0m;

    /// <summary>
    /// Offered only while no tip has been added and the job permits tip entry; once PendingTip is
    /// above zero the add button disappears.
    /// </summary>
    public bool IsTipAddButtonVisible => !IsTipPresent && _Job != null && _Job.IsTipEntryAllowed;

    public bool IsTipPadHidden => !_IsTipPadVisible;

    /// <summary>
    /// Set by ShowReceiptDialogCommand when printing locally and cleared by
    /// HideReceiptDialogCommand; the setter raises its own change notification.
    /// </summary>
    public bool IsReceiptDialogVisisble
    {
        get { return _IsReceiptDialogVisisble; }
        set
        {
            _IsReceiptDialogVisisble = value;
            RaisePropertyChanged(() => IsReceiptDialogVisisble);
        }
    }

    /// <summary>
    /// Closed by the tip-choice commands, by ShowSplitPaymentCommand and when the passenger takes
    /// control, so a half-typed DriverTipEntry is not left open on screen.
    /// </summary>
    public bool IsTipPadVisible
    {
        get { return _IsTipPadVisible; }
        set
        {
            _IsTipPadVisible = value;

            // This also means we need to notify the other bindings of properties named Is[X]Visible or TipButtonText
            RaisePropertyChanged(() => IsTipPresent);
            RaisePropertyChanged(() => IsTipAddButtonVisible);
            RaisePropertyChanged(() => IsTipPadVisible);
            RaisePropertyChanged(() => IsTipPadHidden);
            RaisePropertyChanged(() => TipButtonText);
        }
    }

    public string TipButtonText => IsTipPadVisible ? "×" : "+";

    /// <summary>
    /// Builds tip presets from the job on every read, or an empty PaymentData without a job; the
    /// TipLow, TipMid and TipHigh commands read their amounts from here.
    /// </summary>
    public PaymentData PendingTipOptions => _Job != null ? _Job.GetPaymentData() : new PaymentData();

    public bool IsAwaitingSignOnGlass => _Job != null && _Job.IsAwaitingSignOnGlass;

    // True if the meter is not stopped and no cash has been received yet
    public bool IsNewPaymentOrCashOutAllowed => _Job != null && _Job.IsNewPaymentOrCashOutAllowed;

    public bool IsAccountPaymentPending => _Job != null && _Job.IsAccountPaymentPending;

    public bool IsCreditCardPaymentPending => _Job != null && _Job.IsCreditCardPending;

    public bool IsVerifiedRcciPaymentPending => _Job != null && _Job.IsRcciReadyForAuthorization;

    //  This is related to the processing after the validation as in pCard
    public bool IsRcciAwaitingVerification => _Job != null && _Job.IsRcciAwaitingVerification;

    public bool IsPaidInFull => _Job != null && _Job.IsPaidInFull;

    public bool IsJobOrManualRideSharePaidInFull => _Job != null && _Job.IsJobOrManualRideSharePaidInFull;

    /// <summary>
    /// With foreign currency rates configured, or split cash enabled in settings,
    /// AllowSplitCashPayments is true and a direct cash-out is ready only during a manual ride
    /// share; otherwise cash is collected through the cash entry view. Pending splits always block
    /// it.
    /// </summary>
    public bool IsCashOutReady => !HasSplitPaymentsPending && IsNewPaymentOrCashOutAllowed
		&& (!AllowSplitCashPayments || IsManualRideSharePending); // Mid-trip payments may be split

    // CBU 729974 Enforce partial payment entry with dollar amounts
    public bool IsCashEntryAllowed => AllowSplitCashPayments
        && IsNewPaymentOrCashOutAllowed
        && !IsJobOrManualRideSharePaidInFull;

    /// <summary>
    /// Disabled while the passenger holds control; otherwise enabled when any one payment route
    /// (account, RCCI, card, cash-out or completed payment) is ready for FinalizePaymentAsync.
    /// </summary>
    public bool IsFinalizeButtonEnabled => IsDriverInControl && (IsAccountPaymentPending || IsVerifiedRcciPaymentPending || IsRcciAwaitingVerification || IsCreditCardPaymentPending || IsCashOutReady || IsJobOrManualRideSharePaidInFull);

    // True if passenger payment can be initiated (CBU 743612)
    public bool IsPaidByCardButtonEnabled =>
        IsDriverInControl && IsNewPaymentOrCashOutAllowed && !IsVerifiedRcciPaymentPending
        && !IsRcciAwaitingVerification;

    // True if Point of Sale button can be initiated (CBU 747943)
    public bool IsPointOfSaleButtonEnabled => IsNewPaymentOrCashOutAllowed
        && !IsVerifiedRcciPaymentPending
        && !IsRcciAwaitingVerification;

    /// <summary>
    /// The last clause covers two modes: outside a manual ride share the button shows until the job
    /// is paid in full, and during a manual ride share it shows only while the share still has an
    /// amount owing.
    /// </summary>
    public bool IsPromotionButtonVisible
    {
        get
        {
            return AppState.ConfigModules.VehicleSettings.JobSettings.IsDriverAddedPromotionAllowed
                   //Not displaying for non-hailed jobs
                   && _Job?.HasValidJobNumber == true
                   //Promcode button - it will be hidden if admin promo found (and not removed by driver)
                   && (!_Job.IsDiscountOrPromotionPresent || _Job.IsDriverAddedPromotionPresent)
                   //show it while driver is collecting money (deposits, initial payment)
                   //history detail - show amount still owing, Paid In Full - hide
                   && (!IsManualRideSharePending && !IsPaidInFull
                       || IsManualRideSharePending && _Job.RemainderDue_Share > 0m);
        }
    }

    // True if the AccountButton is to be shown refer to CBU 749131
    public bool IsAccountButtonVisible =>
        AppState.CommsUdp.IsConnectedToBase
        && !AppState.CityFleetSettings.NoAdvancedAccounts
        && _Job != null && (_Job.CanAddAccount
                            && (AppState.ConfigModules.VehicleSettings.JobSettings.IsAccountJobAllowed
                                || !string.IsNullOrEmpty(AppState.CityFleetSettings.AccountCardsPrefix))
                            || _Job.CanRemoveAccount);

    public bool IsPaidByCardButtonVisible => AppState.CityFleetSettings.PaidByCardButtonVisible;

    public bool HasSplitPaymentsPending => _Job != null && _Job.HasSplitPaymentsPending;

    /// <summary>
    /// True once the job holds at least one finalized payment.
    /// </summary>
    public bool HasApprovedPayments => _Job != null && _Job.FinalizedPayments.Count > 0;

    public bool HasPendingPayments => _Job != null && (_Job.IsAccountPending || _Job.IsCreditCardPending);

    /// <summary>
    /// The same button adds or removes splits, so the label flips as soon as the job reports
    /// pending splits.
    /// </summary>
    public string ShowSplitPaymentText =>
        _Job == null || !_Job.HasSplitPaymentsPending
            ? AppState.Language.Split_Payment
            : AppState.Language.Remove_Split_Payments;

    public string ShowSplitPaymentTextTerse =>
        _Job == null || !_Job.HasSplitPaymentsPending
            ? AppState.Language.Split_Payment
            : AppState.Language.Remove_Splits;

    // CBU 701210 Disallow split payments during ride share payments in mobile app
    public bool IsSplitPaymentAllowed => !AppState.CityFleetSettings.NoSplitsAllowed && !IsManualRideSharePending;

    // True if we can (and have something to) split
    public bool IsSplitPaymentEnabled => IsDriverInControl && !IsManualRideSharePending && _Job != null && !_Job.IsPaidInFull && _Job.IsSplitPaymentEnabled
                        && (_Job.HasSplitPaymentsPending
                            || !(_Job.FinalizedPaymentsCount + 2 > MaxSplitCount));

    // True if a partial paid account booking occurs during a trip instead of the mobile meter after a trip
    public bool IsMidTripPayment => _Job != null && _Job.IsManualRideSharePending && !_Job.IsMeterFinished;

    public bool IsManualRideSharePending => _Job != null && _Job.IsManualRideSharePending;

    public bool IsManualNonCashRideSharePending => IsManualRideSharePending && !IsManualCashSharePending;

    /// <summary>
    /// A manual ride share is uninitialized while its allocation is still zero, meaning the driver
    /// has not entered a share amount; ViewAppeared opens the cash entry view with the share field
    /// selected in that case.
    /// </summary>
    public bool IsUninitializedManualRideSharePending => _Job != null && _Job.IsManualRideSharePending && _Job.ManualRideShareAllocation == 0m;

    public bool NoUninitializedManualRideSharePending => !IsUninitializedManualRideSharePending;

    /// <summary>
    /// Needs a positive share typed on the cash keypad before ManualRideShareContinueCommand can
    /// commit it.
    /// </summary>
    public bool CanAddManualRideShare => IsUninitializedManualRideSharePending && PendingManualShare > 0m;

    /// <summary>
    /// Read at the end of the status handler: while the job service holds the payment lock, control
    /// is handed back to the driver.
    /// </summary>
    public bool IsAuthorizing => AppState.Jobs.IsPaymentLocked;

    public bool IsPaymentStarted => AppState.Jobs.IsPinpadPaymentStarted;

    public bool IsAddTipVisible => !AppState.CityFleetSettings.NoTipsAllowed;

    public bool IsAddTipEnabled => _Job != null && !_Job.IsJobOrManualRideSharePaidInFull;

    /// <summary>
    /// The out parameters are discarded; only whether the job's POC template supplies tip fields
    /// matters, and without a job the null comparison yields false.
    /// </summary>
    public bool IsPresetTipPresent => _Job?.POCTemplate.GetTipFields(out _, out _, out _) == true;

    /// <summary>
    /// A second add-tip button shown only where the split button is not offered.
    /// </summary>
    public bool IsAddTipButton2Visible => IsAddTipVisible && !IsSplitPaymentAllowed;

    /// <summary>
    /// Halves need no flag of their own because IsSplitPaymentEnabled already requires two free
    /// slots under MaxSplitCount unless splits are pending.
    /// </summary>
    public bool IsThirdsButtonEnabled => _Job != null && !(3 + _Job.FinalizedPaymentsCount > MaxSplitCount);

    public bool IsFourthsButtonEnabled => _Job != null && !(4 + _Job.FinalizedPaymentsCount > MaxSplitCount);

    public bool IsFifthsButtonEnabled => _Job != null && !(5 + _Job.FinalizedPaymentsCount > MaxSplitCount);

    /// <summary>
    /// Shows only the first of the amounts computed for an even split, formatted in the current
    /// culture; if the amounts differ by rounding only the first is shown, and an empty result
    /// leaves just the "2 × " prefix.
    /// </summary>
    public string SplitHalvesButtonText =>
        _Job == null ? "" : $"2 × {_Job.ComputeEvenPaymentSplits(2).Select(x => x.ToString("C", AppState.CurrentCulture)).FirstOrDefault()}";

    public string SplitThirdsButtonText =>
        _Job == null ? "" : $"3 × {_Job.ComputeEvenPaymentSplits(3).Select(x => x.ToString("C", AppState.CurrentCulture)).FirstOrDefault()}";

    public string SplitFourthsButtonText =>
        _Job == null ? "" : $"4 × {_Job.ComputeEvenPaymentSplits(4).Select(x => x.ToString("C", AppState.CurrentCulture)).FirstOrDefault()}";

    public string SplitFifthsButtonText =>
        _Job == null ? "" : $"5 × {_Job.ComputeEvenPaymentSplits(5).Select(x => x.ToString("C", AppState.CurrentCulture)).FirstOrDefault()}";

    /// <summary>
    /// Empty for zero or negative entries so the keypad display starts blank.
    /// </summary>
    public string ManualSplitText => ManualSplitEntry <= 0
        ? ""
        : Money.DecimalToCurrencyString(ManualSplitEntry, AppState.CurrentCulture, false);

    // The terminal slice the keypad assigns to the keypad - which either stays at zero or is set to the payment amount if valid
    decimal _ManualSplitEntry;

    /// <summary>
    /// Only an amount strictly between zero and the job's remaining share is kept and passed to
    /// SplitPaymentManually; zero, or anything equal to or above the remainder, resets both the
    /// entry and the job's splits. With 40.00 remaining, typing 15 keeps 15; typing 45 is first
    /// clamped to 40 by SplitEntrySetter and is then rejected and reset. Without a job the value is
    /// ignored entirely.
    /// </summary>
    public decimal ManualSplitEntry
    {
        get { return _ManualSplitEntry; }
        set
        {
            // If a number is entered, work out whether it is within our current slice of the overall amount
            if (_Job != null)
            {
                if (value > 0M && value < _Job.RemainderDue_Share)
                {
                    _ManualSplitEntry = value; // Save the current keypad amount
                    _Job.SplitPaymentManually(value); // Remember to set the manual value to validate METZ type payments
                }
                else
                {
                    _ManualSplitEntry = 0M; // Reset if overwritten by the user
                    _Job.ResetPaymentSplits();
                }

                RaiseAllPropertiesChanged(); // So the UI will indicate the value is wrong or reflect the change
            }
        }
    }

    bool _IsSplitPaymentViewVisible;

    /// <summary>
    /// Shown by ShowSplitPaymentCommand and hidden by the cancel, confirm and even-split commands
    /// and by ViewDestroy.
    /// </summary>
    public bool IsSplitPaymentViewVisible
    {
        get { return _IsSplitPaymentViewVisible; }
        set
        {
            _IsSplitPaymentViewVisible = value;
            RaisePropertyChanged(() => IsSplitPaymentViewVisible);
            RaisePropertyChanged(() => IsSplitPaymentViewHidden);
        }
    }

    public bool IsSplitPaymentViewHidden => !_IsSplitPaymentViewVisible;


    bool _IsCashEntryViewVisible;

    /// <summary>
    /// Besides its own hidden twin, this notifies the bottom menu, foreign currency and card reader
    /// status flags because each depends on whether the cash view is open. ShowCashEntryViewCommand
    /// writes the field directly and relies on a full refresh instead.
    /// </summary>
    public bool IsCashEntryViewVisible
    {
        get { return _IsCashEntryViewVisible; }
        set
        {
            _IsCashEntryViewVisible = value;
            RaisePropertyChanged(() => IsCashEntryViewVisible);
            RaisePropertyChanged(() => IsCashEntryViewHidden);
            RaisePropertyChanged(() => IsBottomMenuVisible);
            RaisePropertyChanged(() => IsForeignCurrencySelected);
            RaisePropertyChanged(() => IsCardReaderStatusVisible);
        }
    }

    /// <summary>
    /// These three flags choose which field the shared cash keypad edits. The keypad checks them in
    /// order (manual share, then cash received), so when neither of the first two is set it edits
    /// change given.
    /// </summary>
    public bool IsCashPaymentReceivedSelected { get; private set; }

    public bool IsCashChangeGivenSelected { get; private set; }

    public bool IsPendingManualSharePaymentSelected { get; private set; }

    public bool IsCashEntryViewHidden => !IsCashEntryViewVisible;

    public bool IsBottomMenuVisible => !IsCashEntryViewVisible;

    public bool IsPointOfSaleDevicePresent => AppState.Devices.IsPointOfSaleDevicePresent;

    public string PointOfSaleButtonText =>
        AppState.Language.Start_Card_Payment;

    int _DriverControlSeconds;

    /// <summary>
    /// Fed once per tick by the driver-control countdown; the setter also refreshes the formatted
    /// text below.
    /// </summary>
    public int DriverControlSeconds
    {
        get { return _DriverControlSeconds; }
        set
        {
            _DriverControlSeconds = value;
            RaisePropertyChanged(() => DriverControlSeconds);
            RaisePropertyChanged(() => DriverControlSecondsText);
        }
    }

    /// <summary>
    /// Formats as a fixed minutes prefix plus two-digit seconds, so 7 displays as "00:07".
    /// </summary>
    public string DriverControlSecondsText => $"00:{DriverControlSeconds:D2}";

    string _CardReaderStatusText = "";

    /// <summary>
    /// Updated from device card reader events and set to a cancellation message when the passenger
    /// cancels; non-blank text makes the status row visible only while the driver is in control and
    /// the cash view is closed.
    /// </summary>
    public string CardReaderStatusText
    {
        get { return _CardReaderStatusText; }
        set
        {
            _CardReaderStatusText = value;
            RaisePropertyChanged(() => CardReaderStatusText);
            RaisePropertyChanged(() => IsCardReaderStatusVisible);
        }
    }

    /// <summary>
    /// During a mid-trip payment with money still owing, the finalize button acts as a cancel (see
    /// FinalizeButtonText), so it takes the overlay colour instead of the confirm colour.
    /// </summary>
    public Color FinalizeButtonColor => IsMidTripPayment && IsNewPaymentOrCashOutAllowed
        && _Job != null && _Job.RemainderDue_Share > 0m
                                          ? Color_StandardOverlay
                                          : Color_Confirm;

    /// <summary>
    /// Falls back to a literal "0.00" instead of a formatted zero when nothing is pending.
    /// </summary>
    public string PendingPaymentExTipText => _Job != null && _Job.PendingPayment > 0m ? _Job.PendingPayment.ToCurrencyString() : "0.00";

    /// <summary>
    /// Combines the job's pending fare with the requested tip: a 30.00 fare with a 4.50 tip gives
    /// 34.50.
    /// </summary>
    public decimal PendingPayment => _Job == null ? 0m : _Job.PendingPayment + PendingTip;

    public string PendingPaymentText => PendingPayment.ToCurrencyString();

    public string PendingManualShareText => Money.DecimalToCurrencyString(PendingManualShare, AppState.CurrentCulture);

    /// <summary>
    /// The amount cash must cover, excluding any tip: the job's pending payment normally, or the
    /// allocated share while a manual ride share is pending.
    /// </summary>
    public decimal PendingCashPayment => !IsManualRideSharePending ? _Job?.PendingPayment ?? 0m : _Job?.ManualRideShareAllocation ?? 0m;

    /// <summary>
    /// Cash received is typed in the selected currency, so it is formatted with that currency's
    /// culture while the change amounts use the domestic culture.
    /// </summary>
    public string CashPaymentReceivedText => Money.DecimalToCurrencyString(CashPaymentReceived, SelectedForeignCurrencyRate.Culture());

    public string CashChangeGivenText => Money.DecimalToCurrencyString(CashChangeGiven, AppState.CurrentCulture);

    /// <summary>
    /// Converts cash received into the base currency, subtracts the amount due and never goes below
    /// zero. In the domestic currency, 50.00 received against 23.40 due leaves 26.60 owing; 20.00
    /// received leaves 0.
    /// </summary>
    public decimal CashChangeOwing => Math.Max(SelectedForeignCurrencyRate.ToBaseCurrency(CashPaymentReceived) - PendingCashPayment, 0m);

    public string CashChangeOwingText => Money.DecimalToCurrencyString(CashChangeOwing, AppState.CurrentCulture);

    /// <summary>
    /// Any change owing that is not handed back counts as a tip: 26.60 owing with 25.00 given gives
    /// a 1.60 tip. The cash keypad caps change given at the owing amount when it is entered.
    /// </summary>
    public decimal CashTip => CashChangeOwing - CashChangeGiven;

    public string CashTipText => Money.DecimalToCurrencyString(CashTip, AppState.CurrentCulture);

    // CBU 729980 Include tips in a paid-in-full fare from the terminal
    public string PendingTipText => PendingTip.ToCurrencyString();

    public string SplitsText => _Job == null ? "" : _Job.SplitPaymentText;

    /// <summary>
    /// Returns an empty read-only collection without a job so the split list binding always has
    /// something to enumerate.
    /// </summary>
    public ICollection<SplitDetails> SuccessiveSplits
    {
        get
        {
            if (_Job == null)
                return new ReadOnlyCollection<SplitDetails>(Array.Empty<SplitDetails>());

            return _Job.SuccessivePaymentSplits;
        }
    }

    /// <summary>
    /// Builds up to two sections. Pending splits come first as a header, one symbol-plus-price line
    /// per split and a blank line. Approved payments follow as a header and then one block per
    /// payment (short description, symbol, authorized amount, then its breakdown on the next line),
    /// separated by blank lines. A section whose text would be blank is omitted, so with neither
    /// the result is empty.
    /// </summary>
    public string PendingSplitsAndFinalizedPaymentText
    {
        get
        {
            string result = "";

            string splitsText = String.Join(Environment.NewLine, SuccessiveSplits.Select(x => x.CurrencySymbol + x.Price));
            if (!String.IsNullOrWhiteSpace(splitsText))
            {
                result +=
                    PendingSplitsText
                    + Environment.NewLine
                    + splitsText
                    + Environment.NewLine
                    + Environment.NewLine;
            }

            string finalizedPaymentText = String.Join(
                Environment.NewLine + Environment.NewLine,
                FinalizedPayments.Select(x =>
                                            x.DescriptionTerse
                                            + " "
                                            + x.CurrencySymbol
                                            + x.AuthorizedPaymentText
                                            + Environment.NewLine
                                            + x.PaymentBreakdown));

            if (!String.IsNullOrWhiteSpace(finalizedPaymentText))
            {
                result +=
                    ApprovedPaymentsText
                    + Environment.NewLine
                    + finalizedPaymentText;
            }

            return result;
        }
    }

    /// <summary>
    /// The job's remaining share, used by both remainder displays; zero without a job.
    /// </summary>
    decimal RemainderDue => _Job == null ? 0m : _Job.RemainderDue_Share;

    public string RemainderDueText => Money.DecimalToCurrencyString(RemainderDue, AppState.CurrentCulture);

    /// <summary>
    /// Converts the remainder into the selected currency and formats it with that currency's
    /// culture, so the driver can quote the amount in the currency being tendered.
    /// </summary>
    public string RemainderDueForeignCurrencyText => Money.DecimalToCurrencyString(SelectedForeignCurrencyRate.ToForeignCurrency(RemainderDue), SelectedForeignCurrencyRate.Culture());

    // True if there's a card swipe pending or CNP payment is in progress
    bool _IsWaitingForPassenger;

    public bool IsDriverInControl => !IsWaitingForPassenger;

    /// <summary>
    /// Set true by the user-payment-started event and false on cancellation, by
    /// CancelPassengerPaymentCommand and at the end of the status handler while payment is locked.
    /// Each change starts or stops the countdown and refreshes every binding, because many
    /// Is...Enabled flags depend on IsDriverInControl.
    /// </summary>
    public bool IsWaitingForPassenger
    {
        get { return _IsWaitingForPassenger; }
        set
        {
            _IsWaitingForPassenger = value;

            if (_IsWaitingForPassenger)
            {
                // We have to hide the tip pad or passengers can accidentally enter invalid tips
                // (i.e. Driver adds 10% tip, driver starts card auth on the passenger side,
                // passenger re-adds 10% tip, driver changes their mind and starts card auth on side.)
                IsTipPadVisible = false;
                _ReturnDriverControlTimer.Start();
            }
            else
                _ReturnDriverControlTimer.Stop();
            RaiseAllPropertiesChanged();
        }
    }

    bool _CanDriverManuallyStartPaymentProcess;

    // Flag for disabling the manual start driver control for payment terminals that don't support this use-case, like the Sybeno_Move_5000
    public bool CanDriverManuallyStartPaymentProcess
    {
        get { return _CanDriverManuallyStartPaymentProcess; }
        set
        {
            _CanDriverManuallyStartPaymentProcess = value;
            RaisePropertyChanged(() => CanDriverInitiateCardPayment);
        }
    }

    // True if version of terminal allows for driver to initiate a card payment
    public bool CanDriverInitiateCardPayment => CanDriverManuallyStartPaymentProcess && _Job?.PendingPayment > 0 && IsNewPaymentOrCashOutAllowed;

    public bool IsCardReaderStatusVisible =>
        IsDriverInControl && !String.IsNullOrWhiteSpace(CardReaderStatusText) && !IsCashEntryViewVisible;

    public bool HasPOCTemplate =>
        _Job != null && _Job.HasPOCTemplate;

    // CBU 725231 Modify Grand Total button text
    public bool CanUserModifyPrice => _Job != null && _Job.CanUserModifyPrice;

    public bool HasSpecialPaymentsPending => _Job != null && _Job.HasSpecialPaymentsPending;

    /// <summary>
    /// Shows the name of the pending special payment method, or empty text when there is none or no
    /// job.
    /// </summary>
    public string SpecialPaymentText => _Job?.PendingSpecialPaymentByCard.Item1?.Name ?? "";

    //Show button if payment is not yet completed and there is something to check
    public bool IsAddSpecialPaymentMethodButtonVisible => _Job != null
                           && _Job.PendingPayment > 0M
                           && _Job.AvailableSpecialPaymentMethods.Any()
                           //Not used for ride sharing payment
                           && !_Job.HasLocationEventMessages
                           && !_Job.IsJobOrManualRideSharePaidInFull
                           //Drivers can only select one special payment method
                           && !_Job.HasSpecialPaymentsPending;

    /// <summary>
    /// Offered whenever a special payment is pending and the job is not fully paid, mirroring the
    /// add button, which hides while one is pending.
    /// </summary>
    public bool IsRemoveSpecialPaymentMethodButtonVisible => _Job != null
                                                             && !_Job.IsJobOrManualRideSharePaidInFull
                                                             && _Job.HasSpecialPaymentsPending;

    // CBU 744922 UX changes to payment options screen
    public string PromotionButtonText => _Job != null && _Job.IsDiscountOrPromotionPresent
        ? AppState.Language.Remove_Promotion
        : AppState.Language.Add_Promotion;

    /// <summary>
    /// When a card is pending the button becomes a remove action labelled with the card's number
    /// mask.
    /// </summary>
    public string CardButtonText => _Job == null || _Job.PendingCreditCard == null
        ? AppState.Language.Add_Card
        : AppState.Language.Remove + " " + _Job.PendingCreditCard.CardNumberMask;

    /// <summary>
    /// With a pending account the label removes it, naming the terse card type when the account has
    /// one and the terse account name otherwise; without one the label depends on whether account
    /// jobs are allowed.
    /// </summary>
    public string AccountButtonText => _Job != null && _Job.PendingAccount != null && _Job.IsAccountPaymentPending
        ? AppState.Language.Remove + " " + (string.IsNullOrEmpty(_Job.PendingAccount.CardType)
            ? _Job.AccountNameTerse
            : _Job.PendingAccount.CardTypeTerse)
        : AppState.ConfigModules.VehicleSettings.JobSettings.IsAccountJobAllowed
            ? AppState.Language.Add_Account
            : AppState.Language.Add_Card;

    public string AccountButtonTextTerse => !IsAccountPaymentPending
        ? AppState.Language.Add_Account
        : AppState.Language.Remove_Account;

    public string AddPaymentMethodButtonText => AppState.Language.Add_Payment_Method;

    /// <summary>
    /// Reads the job through AppState rather than _Job. With exactly one non-card special payment
    /// it names that payment; with none or several it falls back to the generic label.
    /// </summary>
    public string RemovePaymentMethodButtonText
    {
        get
        {
            // Only show the descriptive version when there is exactly one other special payment mode (e.g. DebtorCard, Voucher) to remove because there is no basis to arbitrarily pick one from a list to remove
            if (AppState.Jobs.TryGetCurrentJob(out JobData? job)
                && job.NonCardSpecialPayments.Count == 1)
            {
                return AppState.Language.Remove + " " + job.NonCardSpecialPayments[0].Description;
            }

            return AppState.Language.Remove_Payment_Method;
        }
    }

    /// <summary>
    /// The checks run in priority order and the first match wins, so a paid-in-full job says
    /// Finalize even if an account is still attached. An account with card type set and 34.50
    /// pending (fare plus tip) reads "Charge &lt;card type&gt; $34.50". Mid-trip payments say
    /// cancel while the share still has money owing and finalize otherwise, and the last fallback
    /// depends on whether split cash is allowed. Without a job the button reads Close.
    /// </summary>
    public string FinalizeButtonText
    {
        get
        {
            if (_Job != null)
            {
                if (_Job.IsPaidInFull)
                    return AppState.Language.Finalize;
                if (_Job.IsAccountAwaitingVerification)
                    return AppState.Language.Validate_Account;
                if (IsAccountPaymentPending && _Job.PendingAccount != null)
                    return (!string.IsNullOrEmpty(_Job.PendingAccount.CardType)
                               ? AppState.Language.Charge + " " + _Job.PendingAccount.CardType
                               : AppState.Language.Charge_Account)
                           + " " + PendingPayment.ToString("C", AppState.CurrentCulture);
                if (_Job.IsRcciAwaitingVerification)
                    return AppState.Language.Validate_PreAuth_Card;
                if (IsVerifiedRcciPaymentPending)
                    return IsHideSoftMeterFareDisplay
                        ? AppState.Language.Finalize
                        : AppState.Language.Finalize + " " + PendingPayment.ToString("C", AppState.CurrentCulture);
                if (_Job.IsCreditCardPending)
                    return AppState.Language.Swipe_Card + " " + PendingPayment.ToString("C", AppState.CurrentCulture);
                //Payment process has been completed already and passenger is adding account. They don't add any info here but buton text needs to change
                if (AppState.CityFleetSettings.NoAdvancedAccounts)
                {
                    if (!string.IsNullOrWhiteSpace(_Job.AccountName) || !string.IsNullOrWhiteSpace(_Job.AccountNumber))
                        return AppState.Language.Finalize;
                }

                if (IsMidTripPayment)
                {
                    string cancelRideShareText = _Job.HasMidTripPayments ? AppState.Language.Cancel_MidTrip_Payment : AppState.Language.Cancel_MultiHire_Rideshare_Payment;
                    string finalizeRideShareText = _Job.HasMidTripPayments ? AppState.Language.Finalize_MidTrip_Payment : AppState.Language.Finalize_MultiHire_Rideshare_Payment;

                    return _Job.RemainderDue_Share > 0m ? cancelRideShareText : finalizeRideShareText;
                }

                return AllowSplitCashPayments ? AppState.Language.Finalize : AppState.Language.Cash_Out;
            }

            return AppState.Language.Close;
        }
    }

    public string PaidByCardButtonText => "Paid by card";

    /// <summary>
    /// Stored on the job as its requested tip rather than in this view model, so it carries across
    /// screens; the setter does nothing without a job and refreshes the totals and finalize text
    /// that include the tip.
    /// </summary>
    public decimal PendingTip
    {
        get => _Job == null ? 0m : _Job.PendingRequestedTip;

        set
        {
            if (_Job != null)
            {
                _Job.PendingRequestedTip = value;
                RaisePropertyChanged(() => PendingTip);
                RaisePropertyChanged(() => PendingTipText);
                RaisePropertyChanged(() => PendingPaymentText);
                RaisePropertyChanged(() => IsTipPresent);
                RaisePropertyChanged(() => FinalizeButtonText);
            }
        }
    }

    /// <summary>
    /// Scratch value for the tip keypad; it becomes PendingTip only when ConfirmTipCommand runs,
    /// and ShowTipPadCommand resets it to zero.
    /// </summary>
    decimal _DriverTipEntry;

    public decimal DriverTipEntry
    {
        get => _DriverTipEntry;
        set
        {
            _DriverTipEntry = value;
            RaisePropertyChanged(() => DriverTipEntry);
            RaisePropertyChanged(() => DriverTipEntryText);
        }
    }

    /// <summary>
    /// Regenerated from the job on every read, so it reflects the latest payments without extra
    /// notifications.
    /// </summary>
    public string PaymentSummaryText =>
        _Job == null ? "" : _SummaryPrinter.PreviewReceipt(_Job, null, false, 0, 0);

    /// <summary>
    /// The field initializer runs before the constructor body, so the helper exists before any
    /// binding reads PaymentSummaryText.
    /// </summary>
    readonly PrintBytesHelper _SummaryPrinter = new PrintBytesHelper(20, null);

    /// <summary>
    /// Entered through the cash keypad while the share field is selected and committed to the job
    /// by ManualRideShareContinueCommand; ResetManualSharePaymentEntries clears the backing field
    /// without raising notifications.
    /// </summary>
    public decimal PendingManualShare
    {
        get => _PendingManualShare;
        set
        {
            _PendingManualShare = value;
            RaisePropertyChanged(() => PendingManualShare);
            RaisePropertyChanged(() => PendingManualShareText);
            RaisePropertyChanged(() => CanAddManualRideShare);
        }
    }

    decimal _PendingManualShare;

    /// <summary>
    /// Typed in the selected currency; the setter refreshes every value derived from it, including
    /// change owing, tip, and the cash button text and enabled state.
    /// </summary>
    public decimal CashPaymentReceived
    {
        get => _CashPaymentReceived;
        set
        {
            _CashPaymentReceived = value;
            RaisePropertyChanged(() => CashPaymentReceived);
            RaisePropertyChanged(() => CashPaymentReceivedText);
            RaisePropertyChanged(() => CashChangeOwingText);
			RaisePropertyChanged(() => CashTipText);
			RaisePropertyChanged(() => CashPaymentButtonText);
            RaisePropertyChanged(() => IsCashPaymentButtonEnabled);
        }
    }

    decimal _CashPaymentReceived;

    /// <summary>
    /// The keypad limits this to CashChangeOwing; changing it alters the cash tip, so that text is
    /// refreshed too.
    /// </summary>
    public decimal CashChangeGiven
    {
        get => _CashChangeGiven;
        set
        {
            _CashChangeGiven = value;
            RaisePropertyChanged(() => CashChangeGiven);
            RaisePropertyChanged(() => CashChangeGivenText);
			RaisePropertyChanged(() => CashTipText);
		}
    }

    decimal _CashChangeGiven;

    // Flag for switching between manual ride share or actual cash in price amounts
    // true if manual AccountBookingDetails has been selected
    public bool IsManualCashSharePending
    {
        get => _IsManualCashSharePending;
        set
        {
            // Ignored unless a manual ride share is pending. Switching it off points the cash
            // keypad back at the manual share field so the driver can enter the share amount.
            if (IsManualRideSharePending)
            {
                _IsManualCashSharePending = value;
                if (!IsManualCashSharePending)
                {
                    IsPendingManualSharePaymentSelected = true;
                    IsCashPaymentReceivedSelected = false;
                    IsCashChangeGivenSelected = false;
                }

                RaiseAllPropertiesChanged();
            }
        }
    }

    bool _IsManualCashSharePending;

    public string DriverTipEntryText => Money.DecimalToCurrencyString(DriverTipEntry, AppState.CurrentCulture);

    /// <summary>
    /// Converts the cash due into the selected currency; when no Money can be built for that
    /// currency code it falls back to the domestic amount and culture.
    /// </summary>
    Money? PendingPayment_Money => AppState.GetMoneyFromCurrencySymbol(_SelectedForeignCurrencyRate.ToForeignCurrency(PendingCashPayment), _SelectedForeignCurrencyRate.Currency.CurrencyCode)
                                   ?? new Money(PendingCashPayment, AppState.CurrentCulture);

    /// <summary>
    /// The cash payment button appears only when there is something to pay in cash.
    /// </summary>
    public bool IsCashPaymentButtonVisible => PendingCashPayment > 0m;

    // cash payment can be s completed with no entries (0 change allowed)
    public bool IsCashPaymentButtonEnabled => PendingCashPayment > 0m &&
                                              (!IsAnyCashPaymentEntryChanged
                                              || (CashPaymentReceived > 0m
                                                  && SelectedForeignCurrencyRate.ToBaseCurrency(CashPaymentReceived) >= PendingCashPayment));

    /// <summary>
    /// True once any cash amount has been typed or a foreign currency is selected. While false the
    /// button reads Cash Out and pays the exact amount due; once true, the enabled rule above needs
    /// the converted cash received to cover the amount due, so with 23.40 due, 20.00 received
    /// disables the button and 25.00 enables it.
    /// </summary>
    public bool IsAnyCashPaymentEntryChanged => CashPaymentReceived > 0m || !SelectedForeignCurrencyRate.IsDomestic();

    public string CashPaymentButtonText => !IsAnyCashPaymentEntryChanged ? AppState.Language.Cash_Out : AppState.Language.Pay;

    /// <summary>
    /// Starts on the domestic currency, and ViewAppeared and ShowCashEntryViewCommand reset it back
    /// to the domestic currency.
    /// </summary>
    CurrencyRate _SelectedForeignCurrencyRate = CreateDomesticCurrencyRate();

    /// <summary>
    /// Null is ignored. A new rate zeroes cash received and change given through their fields,
    /// because those amounts were denominated in the old currency, and recomputes the foreign total
    /// before refreshing every binding.
    /// </summary>
    public CurrencyRate SelectedForeignCurrencyRate
    {
        get => _SelectedForeignCurrencyRate;
        set
        {
            if (value != null)
            {
                _SelectedForeignCurrencyRate = value;
                _CashPaymentReceived = 0;
                _CashChangeGiven = 0;

                // Save the pending cash payment in a foreign currency
                decimal foreignTotalAmount = _SelectedForeignCurrencyRate.ToForeignCurrency(TotalExTip);

                ForeignTotalExTip = AppState.GetMoneyFromCurrencySymbol(foreignTotalAmount, _SelectedForeignCurrencyRate.Currency.CurrencyCode);

                // A hammer for a nail, but propagates the power of change to the rest of the VM
                RaiseAllPropertiesChanged();
            }
        }
    }

    public IList<KeypadObject> TipKeypadItems { get; private set; }

    public IList<KeypadObject> SplitKeypadItems { get; private set; }

    public IList<KeypadObject> CashEntryKeypadItems { get; private set; }

    public IList<CurrencyRate> ForeignCurrencyRates => AppState.Vehicle.CurrencyRates.Rates;

    /// <summary>
    /// Lists the domestic currency first, then the vehicle's configured rates; a new list is built
    /// on each read.
    /// </summary>
    public ImmutableList<CurrencyRate> DisplayCurrencyRates => new[] { CreateDomesticCurrencyRate() }.Concat(ForeignCurrencyRates).ToImmutableList();

    public bool IsForeignCurrencySupported => ForeignCurrencyRates.Count > 0;

    /// <summary>
    /// Any configured foreign currency forces split cash payments on, whatever the fleet setting
    /// says.
    /// </summary>
    public bool AllowSplitCashPayments => IsForeignCurrencySupported || AppState.CityFleetSettings.AllowSplitCashPayments;

    public bool IsForeignCurrencySelected => IsCashEntryViewVisible && !SelectedForeignCurrencyRate.IsDomestic();

    public string DomesticCurrencySymbol => AppState.CurrentCulture.NumberFormat.CurrencySymbol;

    public string ForeignCurrencySymbol => ForeignTotalExTip?.CurrencySymbol ?? "";

    public string ForeignTotalExTipText => ForeignTotalExTip?.ToStringNoCurrencySymbol() ?? "";

    public bool IsForeignPendingPaymentVisible => _Job != null && _Job.IsMeterFinished;

    public string ForeignPendingPaymentCurrencySymbol => PendingPayment_Money?.CurrencySymbol ?? "";

    public string ForeignPendingPaymentText => PendingPayment_Money?.ToStringNoCurrencySymbol() ?? "";

    /// <summary>
    /// Shows the fare without the tip and, only when a tip is pending, adds a second line with "+",
    /// the tip amount and the short tip label.
    /// </summary>
    public string DomesticPendingPaymentText => Money.DecimalToCurrencyString(PendingPayment - PendingTip, AppState.CurrentCulture, false) + (PendingTip > 0 ? $"\n+ {Money.DecimalToCurrencyString(PendingTip, AppState.CurrentCulture, false)} {AppState.Language.Tip_Short}" : "");

    public string CashText => AppState.Language.Cash;

    public string PaymentDueText => AppState.Language.Payment_Due;

    public string CashReceivedText => AppState.Language.Cash_Received;

    public string ChangeOwingText => AppState.Language.Change_Owing;

    public string ChangeGivenText => AppState.Language.Change_Given;

    /// <summary>
    /// The getter and setter pairs below connect the tip and split keypads to their properties; the
    /// keypad helpers call them for each digit, backspace and clear.
    /// </summary>
    private decimal TipEntryGetter() => DriverTipEntry;

    private void TipEntrySetter(decimal value) => DriverTipEntry = value;

    private decimal SplitEntryGetter() => ManualSplitEntry;

    /// <summary>
    /// Clamps keypad input to the remaining share, or to zero without a job, before the
    /// ManualSplitEntry setter validates it.
    /// </summary>
    private void SplitEntrySetter(decimal value) => ManualSplitEntry = Math.Min(value, _Job?.RemainderDue_Share ?? 0);

    public bool IsHideSoftMeterFareDisplay => AppState.SoftMeter.HideSoftmeterFareDisplay;

    public bool IsShowPriceBreakdown => !IsHideSoftMeterFareDisplay && IsCashEntryViewHidden;

    public bool IsFareBreakdownVisible { get; private set; }

    /// <summary>
    /// Prefixes "-" when the breakdown is open and "+" when closed, followed by the subtotal
    /// excluding tip in the current currency symbol.
    /// </summary>
    public string ToggleFareBreakdownText => (IsFareBreakdownVisible ? "-" : "+")
                                             + "   "
                                             + AppState.Language.Fare_Breakdown + ":    "
                                             + CurrencySymbol + " "
                                             + TotalExTipText;

    /// <summary>
    /// Payment whose receipt the print commands send; it starts as an empty cash payment and is
    /// replaced when ShowReceiptDialogCommand opens the local receipt dialog.
    /// </summary>
    PaymentDetails? _VisisblePaymentDetails = new CashPaymentDetails(0, 0);

    /// <summary>
    /// Creates the driver-control countdown and three keypads. The tip and split keypads use the
    /// fleet's decimal digits and maximum, while the cash keypad has no practical maximum and
    /// chooses its target field from the selection flags on each keystroke.
    /// </summary>
    public PaymentViewModel()
    {
        _ReturnDriverControlTimer = new PCLTimer(ReturnDriverControlTimer_Tick, ReturnDriverControlTimer_TimeUp, 1000, 45);

        TipKeypadItems = KeypadObject.CreateDecimalCurrencyKeypad(
            TipEntryGetter,
            TipEntrySetter,
            AppState.CityFleetSettings.CurrencyFieldsDecimalDigits,
            AppState.CityFleetSettings.CurrencyFieldsMaximum);

        SplitKeypadItems = KeypadObject.CreateDecimalCurrencyKeypad(
            SplitEntryGetter,
            SplitEntrySetter,
            AppState.CityFleetSettings.CurrencyFieldsDecimalDigits,
            AppState.CityFleetSettings.CurrencyFieldsMaximum);

        CashEntryKeypadItems = KeypadObject.CreateDecimalCurrencyKeypad(
            () => IsPendingManualSharePaymentSelected
                ? PendingManualShare
                : IsCashPaymentReceivedSelected
                    ? CashPaymentReceived
                    : CashChangeGiven,
            value =>
            {
                if (IsPendingManualSharePaymentSelected)
                    PendingManualShare = value;
                else if (IsCashPaymentReceivedSelected)
                    CashPaymentReceived = value;
                else
                    CashChangeGiven = Math.Min(value, CashChangeOwing);
            },
            AppState.CityFleetSettings.CurrencyFieldsDecimalDigits,
            int.MaxValue);
    }

    /// <summary>
    /// Attaches four event handlers, which ViewDestroy must detach. If the current job is in a
    /// payment state it becomes _Job, the retry count is reset unless a pinpad payment is already
    /// underway, and splits are kept only when arriving from a page that carries them forward.
    /// Without such a job the screen exits payments immediately.
    /// </summary>
    public override void Prepare()
    {
        base.Prepare();

        AppState.Jobs.UserPaymentProcessStarted += VehicleState_UserPaymentProcessStarted;
        AppState.Jobs.UserPaymentProcessCancelled += VehicleState_UserPaymentProcessCancelled;
        AppState.Devices.CardReaderStatusChanged += Devices_CardReaderStatusChanged;
        AppState.Devices.SemiIntegratedTerminalStateChanged += Devices_SemiIntegratedTerminalStateChanged;

        // Splits survive only when the previous page was payment verification, credit card entry
        // or, when split account payments are allowed, account entry; arriving from any other page
        // clears them.
        bool clearSplitsRequired()
        {
            List<Type> propagateSplitsView = new() {
                typeof(PaymentVerificationViewModel),
                typeof(CreditCardViewModel)
            };

            if (AppState.CityFleetSettings.AllowSplitAccountPayments)
                propagateSplitsView.Add(typeof(AccountViewModel));

            return !propagateSplitsView.Contains(AppState.PageNav.PreviousViewModelType);
        }

        if (AppState.Jobs.TryGetCurrentJob(out JobData? job) && job.IsInPaymentState)
        {
            if (!IsPaymentStarted)
            {
                _PaymentRetryCount = 0;
            }

            _Job = job;

            // AnnounceAudioAssistanceOption is evaluated last, so it only runs once the other
            // conditions pass; the job number is recorded only when it returns true, so a failed
            // announcement is tried again on the next Prepare.
            if (_Job.JobNumber != _LastJobNumberForAudioAssistanceAnnouncement
                && AppState.ConfigModules.VehicleSettings.AudioSettings.ArePassengerAnnouncementsEnabled
                && !AppState.Jobs.IsAudioAssistanceEnabled
                // Annouce once per job
                && AppState.Devices.AnnounceAudioAssistanceOption())
            {
                _LastJobNumberForAudioAssistanceAnnouncement = _Job.JobNumber;
            }

            if (_Job == null || !_Job.IsSplitPaymentEnabled || clearSplitsRequired())
                ClearPaymentSplits();

            // The cash-share toggle is reset through its field because its setter is ignored
            // unless a ride share is pending.
            _IsManualCashSharePending = false;

            // Devices are told about the current payment on each Prepare, except on an IVT vehicle
            // while an account payment is pending.
            if (!AppState.IsIvtVehicle || !_Job.IsAccountPaymentPending)
                AppState.Devices.NotifyPaymentModified(_Job);

            RaiseAllPropertiesChanged();
        }
        else
            ExitPayments();
    }

    /// <summary>
    /// Disposes the countdown and detaches the handlers attached in Prepare. The device payment
    /// screen is cleared only while a job is still active.
    /// </summary>
    public override void ViewDestroy(bool viewFinishing = true)
    {
        base.ViewDestroy(viewFinishing);

        _ReturnDriverControlTimer.Dispose();

        AppState.Jobs.UserPaymentProcessStarted -= VehicleState_UserPaymentProcessStarted;
        AppState.Jobs.UserPaymentProcessCancelled -= VehicleState_UserPaymentProcessCancelled;
        AppState.Devices.CardReaderStatusChanged -= Devices_CardReaderStatusChanged;
        AppState.Devices.SemiIntegratedTerminalStateChanged -= Devices_SemiIntegratedTerminalStateChanged;

        IsSplitPaymentViewVisible = false;

        // Clear any devices we've had to pass information to
        if (AppState.Jobs.IsOnJob)
            AppState.Devices.ClearPaymentScreen();
    }

    /// <summary>
    /// Opens the cash entry view straight away when a manual ride share still needs its share
    /// amount, and resets the currency to domestic, which also zeroes the cash fields. When payment
    /// status display is available, the branches are exclusive: a pending account (with no special
    /// payment) is marked ready, a verified RCCI with the app-booking setting starts a
    /// card-not-present payment if money is owed, or an already started payment has its status
    /// banner refreshed.
    /// </summary>
    public override void ViewAppeared()
    {
        base.ViewAppeared();

        IsCashEntryViewVisible = IsUninitializedManualRideSharePending;
        if (IsUninitializedManualRideSharePending)
        {
            IsPendingManualSharePaymentSelected = true;
            IsCashPaymentReceivedSelected = false;
            IsCashChangeGivenSelected = false;
        }
        else
        {
            IsPendingManualSharePaymentSelected = false;
        }

        SelectedForeignCurrencyRate = CreateDomesticCurrencyRate();

        if (AppState.IsDisplayingPaymentStatusAvailable)
        {
            if (IsAccountPaymentPending && !HasSpecialPaymentsPending)
            {
                AppState.Jobs.SetAccountReadyOnCurrentJob();
            }
            else if (IsVerifiedRcciPaymentPending && AppState.CityFleetSettings.BookVia13cabsAppSupported)
            {
                if (_Job != null && _Job.PendingPayment > 0)
                    process13cabsCnp();
            }
            else if (IsPaymentStarted)
            {
                // Applies when a payment status changes and the payment screen is visible already.
                // NOTE: Hacky fix for CBU 748182 where we need to update payment status message in UI, only update properties on the first time the status has changed.
                RaisePropertyChanged(() => IsPaymentStarted);

                _currentPaymentStatus = AppState.Jobs.PaymentStatus;

                RaisePropertyChanged(() => PaymentStatusText);

                PaymentStatusMessageBackgroundColor =
                    _currentPaymentStatus == JobState.PaymentStatusTypes.CardPaymentFailed
                    || _currentPaymentStatus == JobState.PaymentStatusTypes.CardPaymentDeclined
                        ? Color_AlertCritical
                        : Color_Black;

                RaisePropertyChanged(() => PaymentStatusMessageBackgroundColor);
            }
        }
    }

    /// <summary>
    /// Builds a rate from the current region's currency code and native name with a translation
    /// rate of 1, used as the default selection and as the first entry in DisplayCurrencyRates.
    /// </summary>
    public static CurrencyRate CreateDomesticCurrencyRate()
    {
        var currentRegion = AppState.CurrentRegion;
        return new CurrencyRate
        {
            Currency = new Currency
            {
                CurrencyCode = currentRegion.ISOCurrencySymbol, Description = currentRegion.CurrencyNativeName,
            },
            TranslationRate = 1m,
        };
    }

    /// <summary>
    /// Mirrors the countdown into the bound seconds display.
    /// </summary>
    private void ReturnDriverControlTimer_Tick(int secondsRemaining) =>
        DriverControlSeconds = secondsRemaining;

    private void ReturnDriverControlTimer_TimeUp()
    {
    }

    /// <summary>
    /// When a payment terminal connects, the job's current payment is sent to it again so the
    /// terminal shows the latest amount.
    /// </summary>
    protected override void DeviceManager_DeviceConnectionStatusChanged(object? sender, ConnectionSummary connectionSummary)
    {
        base.DeviceManager_DeviceConnectionStatusChanged(sender, connectionSummary);

        // CBU 748177
        if (connectionSummary.IsConnected && connectionSummary?.Device?.IsPaymentTerminal == true)
            AppState.Devices.NotifyPaymentModified(_Job);
    }

    /// <summary>
    /// Hides the error panel and the end-trip button together, raising both notifications because
    /// these are plain auto-properties.
    /// </summary>
    private void HidePaymentProcessErrorMessage()
    {
        IsEndTripButtonVisible = false;
        RaisePropertyChanged(() => IsEndTripButtonVisible);
        IsPinPadPaymentErrorVisible = false;
        RaisePropertyChanged(() => IsPinPadPaymentErrorVisible);
    }

    /// <summary>
    /// Sets the status and background colour shown in the banner: green for accepted or received
    /// statuses, brand blue while the process is ending, critical for declines and black otherwise.
    /// ViewAppeared uses its own mapping, in which CardPaymentFailed is also critical.
    /// </summary>
    private void UpdatePaymentStatusMessage(JobState.PaymentStatusTypes paymentStatus)
    {
        RaisePropertyChanged(() => PaymentStatusText);
        _currentPaymentStatus = paymentStatus;
        RaisePropertyChanged(() => PaymentStatusText);
        PaymentStatusMessageBackgroundColor =
            paymentStatus == JobState.PaymentStatusTypes.AccountPaymentReceivedDisplayRequest
            || paymentStatus == JobState.PaymentStatusTypes.AccountPaymentPortionReceivedDisplayRequest
            || paymentStatus == JobState.PaymentStatusTypes.CardPaymentAccepted
            || paymentStatus == JobState.PaymentStatusTypes.PartialPaymentPortionCompleted
            || paymentStatus == JobState.PaymentStatusTypes.CardPaymentAcceptedDisplayRequest
            || paymentStatus == JobState.PaymentStatusTypes.CashPaymentAcceptedDisplayRequest
                ? Color_DarkGreen
                : paymentStatus == JobState.PaymentStatusTypes.PaymentProcessEnding
                    ? Color_BrandBlue
                    : paymentStatus == JobState.PaymentStatusTypes.CardPaymentDeclined
                        ? Color_AlertCritical
                        : Color_Black;
        RaisePropertyChanged(() => PaymentStatusMessageBackgroundColor);
        RaisePropertyChanged(() => IsPaymentStarted);
    }

    /// <summary>
    /// Routes each payment status to the banner, the error panel, a notification or a tip change.
    /// Most display updates also require a started pinpad payment and payment status display
    /// support. After the switch, control returns to the driver while payment is locked, and the
    /// base handler runs last so its work sees the updated view state.
    /// </summary>
    protected override void JobState_PaymentStatusUpdated(object? sender,
        (JobState.PaymentStatusTypes Status, PaymentDetails? VisiblePayment, string? AdditionalInfo) e)
    {
        switch (e.Status)
        {
            // A missing terminal or a cancelled process always offers the end-trip button,
            // whatever the retry count.
            case JobState.PaymentStatusTypes.PaymentTerminalNotPresent:
                ShowPaymentProcessError(CONNECTION_TIMEOUT, e.AdditionalInfo ?? string.Empty, /* allowEndTrip: */ true);
                break;
            case JobState.PaymentStatusTypes.PaymentProcessCancelled:
                ShowPaymentProcessError("Payment Cancelled", e.AdditionalInfo ?? "Payment cancelled by user", true);
                break;
            // Payment process has been initiated
            case JobState.PaymentStatusTypes.CardPaymentStarted:
                _currentPaymentStatus = e.Status;
                // The status is recorded even when it cannot be displayed, so a later ViewAppeared
                // or banner refresh still has it.
                if (AppState.IsDisplayingPaymentStatusAvailable)
                {
                    HidePaymentProcessErrorMessage();
                    UpdatePaymentStatusMessage(e.Status);
                }

                break;
            // The four account display statuses are shown without checking IsPaymentStarted;
            // FinalizePaymentAsync raises them in sequence to show account progress.
            case JobState.PaymentStatusTypes.AccountPaymentPortionReceivedDisplayRequest:
                _currentPaymentStatus = e.Status;
                UpdatePaymentStatusMessage(e.Status);
                break;
            case JobState.PaymentStatusTypes.AccountPaymentPortionStartedDisplayRequest:
                _currentPaymentStatus = e.Status;
                UpdatePaymentStatusMessage(e.Status);
                break;
            case JobState.PaymentStatusTypes.AccountPaymentStartedDisplayRequest:
                _currentPaymentStatus = e.Status;
                UpdatePaymentStatusMessage(e.Status);
                break;
            case JobState.PaymentStatusTypes.AccountPaymentReceivedDisplayRequest:
                _currentPaymentStatus = e.Status;
                UpdatePaymentStatusMessage(e.Status);
                break;
            case JobState.PaymentStatusTypes.CardPaymentRemainderFareSent:
                _currentPaymentStatus = e.Status;
                // A stale error panel from an earlier attempt is hidden before the remainder
                // status is shown.
                if (IsPaymentStarted && AppState.IsDisplayingPaymentStatusAvailable)
                {
                    if (IsPinPadPaymentErrorVisible)
                        HidePaymentProcessErrorMessage();

                    UpdatePaymentStatusMessage(e.Status);
                }

                break;
            // Payment process has failed
            case JobState.PaymentStatusTypes.CardPaymentTimeOut:
            case JobState.PaymentStatusTypes.CardPaymentConnectionError:
                _currentPaymentStatus = e.Status;
                if (IsPaymentStarted && AppState.IsDisplayingPaymentStatusAvailable)
                {
                    ShowPaymentProcessError(
                        CONNECTION_TIMEOUT,
                        e.AdditionalInfo ?? string.Empty);
                }

                break;
            case JobState.PaymentStatusTypes.CardPaymentInProgress:
                _currentPaymentStatus = e.Status;
                if (IsPaymentStarted && AppState.IsDisplayingPaymentStatusAvailable)
                {
                    UpdatePaymentStatusMessage(e.Status);
                }

                break;
            // When the ANZ pinpad has successfully sent a transaction/fare to the 2500, we know that the device connection has not timeed out so we can clear the error message anyway
            case JobState.PaymentStatusTypes.CardPaymentFareSent:
                HidePaymentProcessErrorMessage();
                UpdatePaymentStatusMessage(e.Status);
                break;
            case JobState.PaymentStatusTypes.AccountTipAdded:
                // The tip arrives as text in AdditionalInfo; null or unparsable text leaves
                // tipAmount at zero, which clears the pending tip.
                decimal.TryParse(e.AdditionalInfo, out decimal tipAmount);
                PendingTip = tipAmount;
                break;
            case JobState.PaymentStatusTypes.AccountPaymentAccepted:
                _currentPaymentStatus = e.Status;
                if (_Job != null)
                {
                    // With split payments enabled only the tip is cleared, so remaining splits
                    // carry on; otherwise the whole split state is cleared once the account
                    // portion is paid.
                    if (_Job.IsSplitPaymentEnabled)
                    {
                        PendingTip = 0m;
                    }
                    else
                    {
                        // When we have paid off the account portion, reset the split if visible
                        ClearPaymentSplits();
                    }
                    if (AppState.CityFleetSettings.IsDigitalReceiptingEnabled
                        && e.VisiblePayment is not null)
                    {
                        AppState.PageNav.NavigateAsync<ReceiptViewModel, PaymentDetailsParameter>(
                            new PaymentDetailsParameter(_Job.JobIndex, _Job.JobNumber, e.VisiblePayment.Id));
                    }
                }

                break;
            // Payment process has been completed
            case JobState.PaymentStatusTypes.CardPaymentAcceptedDisplayRequest:
            case JobState.PaymentStatusTypes.CashPaymentAcceptedDisplayRequest:
                if (IsPaymentStarted && AppState.IsDisplayingPaymentStatusAvailable)
                {
                    UpdatePaymentStatusMessage(e.Status);
                }

                break;
            case JobState.PaymentStatusTypes.CnpPaymentSuccessful:
            case JobState.PaymentStatusTypes.CardPaymentAccepted:
                // The tip has been paid with this card, so it is cleared; each finalized card then
                // refreshes its payment-dependent values, and with digital receipting the receipt
                // page opens for the payment just made.
                PendingTip = 0m;

                // Update all applicable part used card payments
                if (_Job != null)
                {
                    foreach (CreditCardPaymentDetails ccpd in _Job.FinalizedCreditCards)
                        ccpd.RefreshPaymentDependentProperties();

                    if (AppState.CityFleetSettings.IsDigitalReceiptingEnabled
                        && e.VisiblePayment is not null)
                    {
                        AppState.PageNav.NavigateAsync<ReceiptViewModel, PaymentDetailsParameter>(
                            new PaymentDetailsParameter(_Job.JobIndex, _Job.JobNumber, e.VisiblePayment.Id));
                    }
                }

                if (e.Status == JobState.PaymentStatusTypes.CnpPaymentSuccessful)
                {
                    AppState.Messages.DisplayCardNotPresentNotification(e.Status, BuildMessageResponses(e.Status), -1, null, PriorityMessageType.None);
                }
                break;
            case JobState.PaymentStatusTypes.PartialPaymentPortionCompleted:
                _currentPaymentStatus = e.Status;
                if (IsPaymentStarted && AppState.IsDisplayingPaymentStatusAvailable)
                {
                    UpdatePaymentStatusMessage(e.Status);
                }

                break;
            case JobState.PaymentStatusTypes.CardPaymentFailed:
                _currentPaymentStatus = e.Status;
                if (IsPaymentStarted && AppState.IsDisplayingPaymentStatusAvailable)
                {
                    ShowPaymentProcessError(
                        PAYMENT_FAILED,
                        e.AdditionalInfo ?? string.Empty);
                }
                // A connected 2500 terminal can lose connection and trigger a timeout fail,
                // so treat it the same as a normal payment failure to alert the driver
                else if(AppState.Devices.AllDevices
                        .Any(d => d.IsConnected && d.DeviceName == "Sybeno link 2500"))
                {
                    ShowPaymentProcessError(
                        PAYMENT_FAILED,
                        e.AdditionalInfo ?? string.Empty);
                }
                break;
            case JobState.PaymentStatusTypes.CashPaymentAdded:
                // Ensure any remaining tip is cleared once the cash value is added
                PendingTip = 0m;
                break;
            case JobState.PaymentStatusTypes.PaymentProcessComplete:
                RaisePropertyChanged(() => IsPaymentStarted);
                break;
            case JobState.PaymentStatusTypes.PaymentProcessEnding:
                if (IsPaymentStarted && AppState.IsDisplayingPaymentStatusAvailable)
                {
                    UpdatePaymentStatusMessage(e.Status);
                }

                break;
            case JobState.PaymentStatusTypes.CardPaymentDeclined:
                // CBU 767394
                case JobState.PaymentStatusTypes.CardPaymentDuplicate:
                // Declined and duplicate card results both raise the declined notification, with
                // buttons from BuildMessageResponses: try again, plus either a different payment
                // method or cash out.
                AppState.Messages.DisplayImmediateNotification(
                    AppState.Language.Card_Declined,
                    e.AdditionalInfo ?? "", BuildMessageResponses(), -1, null, PriorityMessageType.Cross);
                break;
            case JobState.PaymentStatusTypes.CardPaymentTransactionDuplicate:
                ShowPaymentProcessError(
                    PAYMENT_FAILED,
                    e.AdditionalInfo ?? "Payment already processed");
                break;
            // Card-not-present failures share one notification whose buttons depend on the status.
            case JobState.PaymentStatusTypes.CnpPaymentDuplicate:
            case JobState.PaymentStatusTypes.CnpPaymentSystemError:
            case JobState.PaymentStatusTypes.CnpPaymentOtherIssues:
            case JobState.PaymentStatusTypes.CnpPaymentDeclined:
                AppState.Messages.DisplayCardNotPresentNotification(e.Status, BuildMessageResponses(e.Status), -1, null, PriorityMessageType.None);
                break;
            default:
                break;
        }

        if (IsAuthorizing)
            IsWaitingForPassenger = false;

        base.JobState_PaymentStatusUpdated(sender, e);
    }

    /// <summary>
    /// Clearing splits after finalization also zeroes the tip through ClearPaymentSplits.
    /// </summary>
    protected override void JobState_JobFinalized(object? sender, int jobIndex)
    {
        base.JobState_JobFinalized(sender, jobIndex);

        ClearPaymentSplits();
    }

    protected void Devices_CardReaderStatusChanged(object? sender, (string StatusText, int MinWaitSeconds, int ActualWaitSeconds) e)
    {
        CardReaderStatusText = e.StatusText;
    }

    private void Devices_SemiIntegratedTerminalStateChanged(object? sender, EventArgs e)
    {
        // Reads the capability from the device manager instead of the event arguments, which carry
        // no data.
        CanDriverManuallyStartPaymentProcess = AppState.Devices.SemiIntegratedTerminal_CanDriverManuallyStartPaymentProcess;
    }

    /// <summary>
    /// Try Again only closes the message. When an RCCI is ready the second button removes it and
    /// resends the payment to the devices; otherwise it clears splits and starts a cash payment
    /// without awaiting it.
    /// </summary>
    List<MessageResponse> BuildMessageResponses()
    {
        List<MessageResponse> messageResponses = new();
        if (_Job != null)
        {
            messageResponses.Add(new MessageResponse(AppState.Language.Try_Again, Color_DefaultButton, () => { }));

            if (_Job.IsRcciReadyForAuthorization)
            {
                messageResponses.Add(new MessageResponse(AppState.Language.Different_Payment_Method, Color_DefaultButton, () =>
                {
                    _Job.RemoveRcci();
                    AppState.Devices.NotifyPaymentModified(_Job);
                    RaiseAllPropertiesChanged();
                }));
            }
            else
            {
                messageResponses.Add(new MessageResponse(AppState.Language.Cash_Out, Color_Confirm, () =>
                {
                    ClearPaymentSplits();
                    AppState.Jobs.ExecutePendingPaymentAsync(false).DoNotAwait();
                }));
            }
        }
        return messageResponses;
    }

    /// <summary>
    /// Marks the current job ready for a card-not-present payment and starts the pending payment
    /// without waiting for it.
    /// </summary>
    void process13cabsCnp()
    {
        AppState.Jobs.SetCnpReadyOnCurrentJob();
        _ = AppState.Jobs.ExecutePendingPaymentAsync(false).ConfigureAwait(false);
    }
    
    /// <summary>
    /// Drops the RCCI so the fare goes to the card terminal instead, then notifies devices and
    /// refreshes bindings.
    /// </summary>
    MessageResponse RemoveRcciSendToPinpad(Color buttonColor, JobData job) =>
        new MessageResponse("SEND FARE TO TERMINAL", buttonColor, () =>
        {
            job.RemoveRcci();
            AppState.Devices.NotifyPaymentModified(job);
            RaiseAllPropertiesChanged();
        });

    /// <summary>
    /// Chooses buttons per card-not-present outcome. Success offers Finish, which clears the
    /// pinpad-started flag. A system error offers Finish, which only refreshes. Other issues or
    /// duplicates offer sending to the terminal or retrying. Remaining statuses fall back to the
    /// RCCI or cash-out choice.
    /// </summary>
    List<MessageResponse> BuildMessageResponses(JobState.PaymentStatusTypes paymentStatus)
    {
        List<MessageResponse> messageResponses = new();
        if (_Job != null)
        {
            if (paymentStatus == JobState.PaymentStatusTypes.CnpPaymentSuccessful)
            {
                messageResponses.Add(new MessageResponse(AppState.Language.Finish, Color_DarkGreen, () =>
                {
                    AppState.Jobs.IsPinpadPaymentStarted = false;
                }));
            }
            else if (paymentStatus == JobState.PaymentStatusTypes.CnpPaymentSystemError)
            {
                messageResponses.Add(new MessageResponse(AppState.Language.Finish, Color_DarkGreen, () =>
                {
                    RaiseAllPropertiesChanged();
                }));
            }
            else if (paymentStatus == JobState.PaymentStatusTypes.CnpPaymentOtherIssues
                     || paymentStatus == JobState.PaymentStatusTypes.CnpPaymentDuplicate)
            {
                messageResponses.Add(RemoveRcciSendToPinpad(Color_BrandBlue, _Job));
                messageResponses.Add(new MessageResponse("RETRY", Color_DarkGreen, () =>
                {
                    RaiseAllPropertiesChanged();
                    process13cabsCnp();
                }));
            }
            else if (_Job.IsRcciReadyForAuthorization)
            {
                messageResponses.Add(RemoveRcciSendToPinpad(Color_DarkGreen, _Job));
            }
            else
            {
                messageResponses.Add(new MessageResponse(AppState.Language.Cash_Out, Color_Confirm, () =>
                {
                    ClearPaymentSplits();
                    AppState.Jobs.ExecutePendingPaymentAsync(false).DoNotAwait();
                }));
            }
        }
        return messageResponses;
    }

    protected void VehicleState_UserPaymentProcessStarted(object? sender, EventArgs e)
    {
        // The passenger now holds the payment device, which hides the tip pad and starts the
        // countdown.
        IsWaitingForPassenger = true;
    }

    protected void VehicleState_UserPaymentProcessCancelled(object? sender, EventArgs e)
    {
        CardReaderStatusText = AppState.Language.Transaction_Cancelled;
        IsWaitingForPassenger = false;
    }

    /// <summary>
    /// After account swipes change, the devices are sent the updated payment and the card
    /// initiation flag is re-evaluated.
    /// </summary>
    protected override void VehicleState_AccountCardSwipesUpdated(object? sender, AccountPaymentDetails? e)
    {
        base.VehicleState_AccountCardSwipesUpdated(sender, e);

        if (_Job != null)
            AppState.Devices.NotifyPaymentModified(_Job);

        // RLI PCard availability needs to be rechecked...
        RaisePropertyChanged(() => CanDriverInitiateCardPayment);
    }

    protected override void CommsUdp_CardSwipeErrorsUpdated(object? sender, string[] errors)
    {
        base.CommsUdp_CardSwipeErrorsUpdated(sender, errors);

        if (_Job != null)
            AppState.Devices.NotifyPaymentModified(_Job);

        // RLI PCard availability needs to be rechecked...
        RaisePropertyChanged(() => CanDriverInitiateCardPayment);
    }

    /// <summary>
    /// Setting ManualSplitEntry to zero goes through its setter, which resets the job's splits and
    /// refreshes all bindings; the tip is cleared as well, so callers that keep a tip must set it
    /// afterwards.
    /// </summary>
    private void ClearPaymentSplits()
    {
        ManualSplitEntry = 0m;

        if (_Job != null)
            PendingTip = 0m;
    }

    /// <summary>
    /// Writes the backing fields without notifications; each caller follows with
    /// RaiseAllPropertiesChanged.
    /// </summary>
    private void ResetManualSharePaymentEntries()
    {
        _PendingManualShare = 0m;
        _CashPaymentReceived = 0m;
        _CashChangeGiven = 0m;
    }

    /// <summary>
    /// Incremented by RetryPaymentCommand and reset in Prepare when no pinpad payment is underway;
    /// once it reaches the terminal's retry limit the error panel offers ending the trip.
    /// </summary>
    int _PaymentRetryCount;

    /// <summary>
    /// The retry limit comes from the first connected semi-integrated terminal, or 5 if there is
    /// none. When the end-trip button shows or the details mention an unsupported card, the suffix
    /// advises another payment method; otherwise it asks to try again. A full stop is added only if
    /// the details do not already end in "." or ",": "Terminal offline" becomes "Terminal offline.
    /// Please try again.", and empty details give just the suffix.
    /// </summary>
    void ShowPaymentProcessError(string title, string details, bool allowEndTrip = false)
    {
        var maxRetry = AppState.Devices.ConnectedSemiIntegratedPaymentTerminals?.FirstOrDefault()?.PaymentRequestMaxRetry ?? 5; //timeout is only implemented for PaymentTerminalDeviceANZ 

        IsEndTripButtonVisible = allowEndTrip || _PaymentRetryCount >= maxRetry;

        RaisePropertyChanged(() => IsEndTripButtonVisible);

        IsPinPadPaymentErrorVisible = true;
        RaisePropertyChanged(() => IsPinPadPaymentErrorVisible);

        ErrorMessageTitle = title;
        RaisePropertyChanged(() => ErrorMessageTitle);

        // Avoid duplicating any period (".") stop characters if someone passes in an error message that ends with "."
        var ignoreRetry = IsEndTripButtonVisible || details.ToLower().IndexOf("card not support") != -1;
        var alternativePayment = ignoreRetry ? PAYMENT_ALTERNATIVE_OPTION : PLEASE_TRY_AGAIN;
        var separator = string.IsNullOrEmpty(details) || details.EndsWith(".") || details.EndsWith(",") ? string.Empty : ".";

        ErrorMessageDetails = string.IsNullOrEmpty(details) ? alternativePayment : $"{details}{separator} {alternativePayment}".Trim();
        RaisePropertyChanged(() => ErrorMessageDetails);
    }

    #region Commands

    /// <summary>
    /// Each read of a command property creates a new command instance. This one counts the retry
    /// before resending the payment to the devices.
    /// </summary>
    public ICommand RetryPaymentCommand => new MvxCommand(() =>
    {
        _PaymentRetryCount++;
        AppState.Devices.NotifyPaymentModified(_Job);
    });

    /// <summary>
    /// When passenger tip options are enabled the tip view opens instead of a point-of-sale
    /// request; otherwise the terminal is asked to charge the job including the pending tip.
    /// </summary>
    public ICommand RequestPointOfSaleCommand => new MvxCommand(() =>
    {
        // Passengers can only tip in the built in payment terminals (Booking Modify screed)
        if (AppState.Devices.ShowPassengerTipOptions)
        {
            AppState.Jobs.ShowPassengerTipView();
            return;
        }

        if (_Job != null)
            AppState.Devices.TryInitiatePointOfSaleRequest(_Job, PendingTip);
    });

    // Bottom Menu command
    public ICommand ShowCashEntryViewCommand => new MvxCommand(() =>
    {
        AppState.Devices.ClearPaymentScreen();
        // The field is set directly; the full refresh at the end notifies every dependant,
        // including the bottom menu.
        _IsCashEntryViewVisible = true;

        // consistent with ManualRideShareContinue command to set the default cash received item
        IsCashPaymentReceivedSelected = true;
        IsCashChangeGivenSelected = false;

        // Resetting to domestic currency also zeroes any previous cash received and change given.
        SelectedForeignCurrencyRate = CreateDomesticCurrencyRate();

        RaiseAllPropertiesChanged();
    });

    /// <summary>
    /// Commits the typed share to the job, records an analytics event with its amount and sends the
    /// new amount to the devices, then clears the entries and closes the cash view.
    /// </summary>
    public ICommand ManualRideShareContinueCommand => new MvxCommand(() =>
    {
        if (_Job != null && IsManualRideSharePending)
        {
            _Job.SetManualRideShare(PendingManualShare);

            AppState.AppAnalytics.Report(Analytics.Enums.AppAnalyticsEvent.MidTripPayment,
                $"{AppState.Language.MidTripPayment} of {Money.DecimalToCurrencyString(PendingManualShare, AppState.CurrentCulture, false)}");

            AppState.Devices.NotifyPaymentModified(_Job);
        }

        ResetManualSharePaymentEntries();

        IsCashEntryViewVisible = false;
        IsPendingManualSharePaymentSelected = false;
        RaiseAllPropertiesChanged();
    });

    public ICommand ManualRideShareCancelCommand => new MvxCommand(() =>
    {
        if (_Job != null)
        {
            // With nothing left owing on the share, cancelling removes the paying ride share,
            // restores the full meter and exits payments; otherwise it only discards the entries
            // and closes the cash view.
            if (IsManualRideSharePending && _Job.RemainderDue_Share <= 0m)
            {
                _Job?.RemovePayingRideShare();
                AppState.SoftMeter.Visibility = SoftMeter.SoftMeterVisibility.Maximized;
                ExitPayments();
            }
            else
            {
                AppState.Devices.NotifyPaymentModified(_Job);
                ResetManualSharePaymentEntries();
                IsCashEntryViewVisible = false;
                RaiseAllPropertiesChanged();
            }
        }
    });

    public ICommand CompleteCashPaymentCommand => new MvxCommand(() =>
    {
        if (_Job != null)
        {
            // With entries, the cash is split into fare, tip and change. Receiving 50.00 domestic
            // against 23.40 due with 25.00 change given gives a 1.60 tip and a fare portion of
            // 50.00 - 1.60 - 25.00 = 23.40, along with the received Money in its own currency.
            // Without entries the exact amount due is recorded with no tip, no change and no
            // foreign amount.
            if (IsAnyCashPaymentEntryChanged)
            {
                // Prepare all the cash as an extra setting: money handling can be assigned separately
                Money cashReceived = new Money(CashPaymentReceived, SelectedForeignCurrencyRate.Culture());

                // The value in the base currency
                decimal baseCashValue = SelectedForeignCurrencyRate.ToBaseCurrency(cashReceived.DecimalValue);

                decimal changeGiven = CashChangeGiven;
                decimal cashTip = CashTip;

                CashPaymentDetails pd = new(
                    baseCashValue - cashTip - changeGiven,
                    cashTip,
                    baseCashValue,
                    changeGiven,
                    cashReceived
                    );

                _Job.AddCashPayment(pd);
            }
            else
            {
                CashPaymentDetails pd = new(PendingCashPayment, 0, PendingCashPayment, 0, null);

                _Job.AddCashPayment(pd);
            }

            // Ensure any remaining tip is cleared once the cash value is added
            PendingTip = 0m;

            // Flush out any other fare information on meter settings updates such as fare updates as our queueing could reveal the problem.
            AppState.Devices.NotifyPaymentModified(_Job);

            ResetManualSharePaymentEntries();

            IsCashEntryViewVisible = false;

            RaiseAllPropertiesChanged();
        }
    });

    /// <summary>
    /// The same command removes a present discount or promotion, or opens the promotion page to add
    /// one.
    /// </summary>
    public ICommand PromotionCommand => new MvxCommand(() =>
    {
        if (_Job != null && _Job.IsDiscountOrPromotionPresent)
            _Job.RemovePromotion(true);
        else
            AppState.PageNav.NavigateAsync<PromotionViewModel>(false);

        RaiseAllPropertiesChanged();
    });

    /// <summary>
    /// Removes a pending account, asking for confirmation first when the account number was
    /// assigned by base; with no pending account it opens the account page.
    /// </summary>
    public ICommand AccountCommand => new MvxCommand(() =>
    {
        if (_Job != null)
        {
            if (_Job.IsAccountPending)
            {
                if (_Job.IsBaseAssignedAccountNumberPresent)
                {
                    MessageResponse[] responses =
                    {
                        new(AppState.Language.Confirm, Color_Confirm, RemoveAccountFromJob),

                        new(AppState.Language.Cancel, Color_DefaultButton, () =>
                        {
                            // Do nothing...
                        })
                    };

                    AppState.Messages.DisplayImmediateNotification(AppState.Language.Remove_Booking_Account,
                        AppState.Language.This_will_permanently_remove_the_account_from_this_booking, responses);
                }
                else
                {
                    RemoveAccountFromJob();
                }
            }
            else
            {
                AppState.PageNav.NavigateAsync<AccountViewModel>();
            }

            RaiseAllPropertiesChanged();
        }
    });

    /// <summary>
    /// Called only after AccountCommand has checked _Job. Clearing splits after removal also clears
    /// the tip, since splits were computed against the account.
    /// </summary>
    void RemoveAccountFromJob()
    {
        _Job.RemovePendingAccount();
        ClearPaymentSplits();
        AppState.Devices.NotifyPaymentModified(_Job);
    }

    /// <summary>
    /// Toggles between removing the pending card and opening card entry.
    /// </summary>
    public ICommand AddRemoveCardCommand => new MvxCommand(() =>
    {
        if (_Job != null && _Job.IsCreditCardPending)
            _Job.RemovePendingCreditCard();
        else
            AppState.PageNav.NavigateAsync<CreditCardViewModel>(false);

        RaiseAllPropertiesChanged();
    });

    public ICommand CancelPassengerPaymentCommand => new MvxCommand(() =>
    {
        AppState.Devices.NotifyPaymentModified(_Job);
        IsWaitingForPassenger = false;
    });

    /// <summary>
    /// With digital receipting on, the receipt page opens; otherwise, with a printer connected, the
    /// local dialog opens for that payment, and with neither nothing happens.
    /// </summary>
    public ICommand ShowReceiptDialogCommand => new MvxAsyncCommand<PaymentDetails>(async (paymentDetails) =>
    {
        if (AppState.CityFleetSettings.IsDigitalReceiptingEnabled
            && _Job is not null)
        {
            await AppState.PageNav.NavigateAsync<ReceiptViewModel, PaymentDetailsParameter>(
                new PaymentDetailsParameter(_Job.JobIndex, _Job.JobNumber, paymentDetails.Id));
        }
        else if (AppState.Devices.IsPrinterConnected)
        {
            _VisisblePaymentDetails = paymentDetails;
            IsReceiptDialogVisisble = true;
        }
    });

    public ICommand HideReceiptDialogCommand => new MvxCommand(() =>
    {
        IsReceiptDialogVisisble = false;
    });

    /// <summary>
    /// Clears the previous keypad entry before opening or closing the pad.
    /// </summary>
    public ICommand ShowTipPadCommand => new MvxCommand(() =>
    {
        DriverTipEntry = 0m;
        IsTipPadVisible = !_IsTipPadVisible;
    });

    public ICommand NoTipCommand => new MvxCommand(() =>
    {
        PendingTip = 0m;
        AppState.Devices.NotifyPaymentModified(_Job);
        IsTipPadVisible = false;
    });

    /// <summary>
    /// Each preset sets the tip from PendingTipOptions, sends the new total to the devices and
    /// closes the pad.
    /// </summary>
    public ICommand TipLowCommand => new MvxCommand(() =>
    {
        PendingTip = PendingTipOptions.TipLow;
        AppState.Devices.NotifyPaymentModified(_Job);
        IsTipPadVisible = false;
    });

    public ICommand TipMidCommand => new MvxCommand(() =>
    {
        PendingTip = PendingTipOptions.TipMid;
        AppState.Devices.NotifyPaymentModified(_Job);
        IsTipPadVisible = false;
    });

    public ICommand TipHighCommand => new MvxCommand(() =>
    {
        PendingTip = PendingTipOptions.TipHigh;
        AppState.Devices.NotifyPaymentModified(_Job);
        IsTipPadVisible = false;
    });

    /// <summary>
    /// Clears the device payment screen while the driver edits splits.
    /// </summary>
    public ICommand ShowSplitPaymentCommand => new MvxCommand(() =>
    {
        // Always hide the Tip Pad in case any partial Keypad Tip entry is made when this view appears
        IsTipPadVisible = false;

        AppState.Devices.ClearPaymentScreen();
        IsSplitPaymentViewVisible = true;

        RaiseAllPropertiesChanged();
    });

    public ICommand NoSplitPaymentCommand => new MvxCommand(() =>
    {
        ClearPaymentSplits();
        AppState.Devices.NotifyPaymentModified(_Job);
        RaiseAllPropertiesChanged();
    });

    public ICommand CancelSplitPaymentCommand => new MvxCommand(() =>
    {
        IsSplitPaymentViewVisible = false;
        RaiseAllPropertiesChanged();
    });

    /// <summary>
    /// Splits entered on the keypad are already stored on the job by the ManualSplitEntry setter,
    /// so confirming only sends them to the devices and closes the view.
    /// </summary>
    public ICommand ConfirmSplitPaymentCommand => new MvxCommand(() =>
    {
        AppState.Devices.NotifyPaymentModified(_Job);
        IsSplitPaymentViewVisible = false;
        RaiseAllPropertiesChanged();
    });

    /// <summary>
    /// The parameter is the number of parts as text, such as "3". Existing splits and the tip are
    /// cleared before the job splits evenly.
    /// </summary>
    public ICommand SplitPaymentEvenlyCommand => new MvxCommand<object>(param =>
    {
        if (_Job != null)
        {
            ClearPaymentSplits();
            _Job.SplitPaymentEvenly(int.Parse(param.ToString()));
            AppState.Devices.NotifyPaymentModified(_Job);
        }

        IsSplitPaymentViewVisible = false;
        RaiseAllPropertiesChanged();
    });

    public ICommand CancelTipCommand => new MvxCommand(() =>
    {
        IsTipPadVisible = false;
    });

    /// <summary>
    /// Moves the keypad entry into the pending tip and sends the new total to the devices.
    /// </summary>
    public ICommand ConfirmTipCommand => new MvxCommand(() =>
    {
        PendingTip = DriverTipEntry;
        AppState.Devices.NotifyPaymentModified(_Job);
        IsTipPadVisible = false;
    });

    public ICommand PrintDriverReceiptCommand => new MvxCommand(() =>
    {
        if (_Job != null)
        {
            AppState.Devices.PrintReceipt(_Job, _VisisblePaymentDetails, true);
        }
    });

    public ICommand PrintCustomerReceiptCommand => new MvxCommand(() =>
    {
        if (_Job != null)
        {
            AppState.Devices.PrintReceipt(_Job, _VisisblePaymentDetails, false);
        }
    });

    public ICommand FinalizeCommand => new MvxAsyncCommand(async () => await FinalizePaymentAsync());

    /// <summary>
    /// Checks run in order: verification, signature, account, mid-trip payment, then the general
    /// pending payment; without a job the screen simply exits payments.
    /// </summary>
    private async Task FinalizePaymentAsync()
    {
        if (_Job != null)
        {
            if (_Job.IsPaymentAwaitingVerification)
            {
                await AppState.PageNav.NavigateAsync<PaymentVerificationViewModel>(false);
            }
            else if (IsAwaitingSignOnGlass)
            {
                await AppState.PageNav.NavigateAsync<SignatureViewModel>(false);
            }
            else if (IsAccountPaymentPending)
            {
                // Simulate the Account Payment process
                if (AppState.IsDisplayingPaymentStatusAvailable
                    && AppState.Jobs.TryGetCurrentJob(out JobData? job))
                {
                    // When the account covers only part of the fare, three statuses are shown
                    // three seconds apart, ending with the remainder being sent to the card
                    // terminal; a full account payment shows two and then clears the
                    // pinpad-started flag.
                    if (job.RemainderDueAfterPendingAccountPayment > 0)
                    {
                        AppState.Jobs.NotifyPaymentStatusMessage(
                            JobState.PaymentStatusTypes.AccountPaymentPortionStartedDisplayRequest);
                        await Task.Delay(3000).ConfigureAwait(false);

                        AppState.Jobs.NotifyPaymentStatusMessage(
                            JobState.PaymentStatusTypes.AccountPaymentPortionReceivedDisplayRequest);
                        await Task.Delay(3000).ConfigureAwait(false);

                        AppState.Jobs.NotifyPaymentStatusMessage(
                            JobState.PaymentStatusTypes.CardPaymentRemainderFareSent);
                        await Task.Delay(3000).ConfigureAwait(false);
                    }
                    else
                    {
                        AppState.Jobs.NotifyPaymentStatusMessage(
                            JobState.PaymentStatusTypes.AccountPaymentStartedDisplayRequest);
                        await Task.Delay(3000).ConfigureAwait(false);

                        AppState.Jobs.NotifyPaymentStatusMessage(
                            JobState.PaymentStatusTypes.AccountPaymentReceivedDisplayRequest);
                        await Task.Delay(3000).ConfigureAwait(false);

                        // Only show progress once per payment process, otherwise it needs to be reset when we return to the screen
                        AppState.Jobs.IsPinpadPaymentStarted = false;
                    }
                }

                // IMPORTANT: This is to trigger a payment update without the placeholder "Paymenty Authorising...... Message"
                AppState.Jobs.ExecutePendingPaymentAsync(false);
            }
            // CBU 716335 URGENT ALL RIDE SHARE  - Allow driver to modify ride share option by selecting job fare main number, ride share vehicle numbers and allow pre-populated prices options
            // The initial set up is done via the "ModifyRideShareInstructionCommand" and is done one time instance
            //Whilst optional the button will only be visible if not paid in full
            else if (IsMidTripPayment)
            {
                // While the share still has money owing, finalizing asks whether to cancel the
                // mid-trip or multi-hire payment; Yes removes it, restores the meter and exits.
                // With nothing owing, the paying ride share is finalized instead.
                if (_Job.RemainderDue_Share > 0m)
                {
                    string cancelRideShareText = _Job.HasMidTripPayments
                        ? AppState.Language.Cancel_MidTrip_Payment
                        : AppState.Language.Cancel_MultiHire_Rideshare_Payment;

                    string cancelRideShareDescription = _Job.HasMidTripPayments
                        ? AppState.Language.Do_you_wish_to_cancel_this_midtrip_payment
                        : AppState.Language.Do_you_wish_to_cancel_this_multihire_rideshare_payment;

                    AppState.Messages.DisplayImmediateNotification(
                        cancelRideShareText,
                        cancelRideShareDescription,
                        new[]
                        {
                            new MessageResponse(AppState.Language.No, Color.Gray, null),

                            new MessageResponse(AppState.Language.Yes, Color.Gray, () =>
                            {
                                _Job.RemovePayingRideShare();
                                AppState.SoftMeter.Visibility = SoftMeter.SoftMeterVisibility.Maximized;
                                ExitPayments();
                            }),
                        });
                }
                else
                {
                    _Job.FinalizePayingRideShare();
                    AppState.SoftMeter.Visibility = SoftMeter.SoftMeterVisibility.Maximized;
                    ExitPayments();
                }
            }
            else
            {
                // CBU 743612. Logged In driver should be able to initiate the credit card payment
                await AppState.Jobs.ExecutePendingPaymentAsync(false);
            }
        }
        else
        {
            ExitPayments();
        }
    }

    /// <summary>
    /// Silences the devices and closes this view to return to the previous screen for changes.
    /// </summary>
    public ICommand ModifyCommand => new MvxCommand(() =>
    {
        // Move it to start screen if we were in driver controls (CBU 749266)
        AppState.Devices.ShutUp();

        AppState.PageNav.CloseCurrentViewAsync(GetType());
    });

    /// <summary>
    /// Resending the payment to the devices lets the driver start a terminal payment manually.
    /// </summary>
    public ICommand InitiateCardPaymentCommand => new MvxCommand(() =>
    {
        if (_Job != null)
            // This is manual process
            AppState.Devices.NotifyPaymentModified(_Job);
    });

    public ICommand AddSpecialPaymentMethodCommand => new MvxCommand(() =>
    {
        AppState.PageNav.NavigateAsync<PaymentMethodSelectionViewModel>();
    });

    public ICommand RemoveSpecialPaymentMethodCommand => new MvxCommand(() =>
    {
        _Job?.RemoveAllSpecialPayments();
        RaiseAllPropertiesChanged();
    });

    /// <summary>
    /// Executes nothing, so a bound tap does no further action.
    /// </summary>
    public ICommand InterceptClick => new MvxCommand(() =>
    {
        // do nothing
    });

    /// <summary>
    /// Points the cash keypad at cash received; the next two commands select change given and the
    /// manual share, the latter only during a manual ride share.
    /// </summary>
    public ICommand CashPaymentReceivedClick => new MvxCommand(() =>
    {
        IsPendingManualSharePaymentSelected = false;
        IsCashPaymentReceivedSelected = true;
        IsCashChangeGivenSelected = false;
        RaiseAllPropertiesChanged();
    });

    public ICommand CashChangeGivenClick => new MvxCommand(() =>
    {
        IsPendingManualSharePaymentSelected = false;
        IsCashPaymentReceivedSelected = false;
        IsCashChangeGivenSelected = true;
        RaiseAllPropertiesChanged();
    });

    public ICommand PendingManualSharePaymentClick => new MvxCommand(() =>
    {
        if (IsManualRideSharePending)
        {
            IsPendingManualSharePaymentSelected = true;
            IsCashPaymentReceivedSelected = false;
            IsCashChangeGivenSelected = false;
            RaiseAllPropertiesChanged();
        }
    });

    // Manual button command
    public ICommand ToggleManualCashSharePending => new MvxCommand(() =>
    {
        IsManualCashSharePending = !IsManualCashSharePending;
    });

    /// <summary>
    /// Non-integer parameters are ignored; digits go through the same getter and setter as the
    /// split keypad, so the remainder clamp and validation still apply.
    /// </summary>
    public ICommand SplitNumberKeyCommand => new MvxCommand<object>(param =>
    {
        // The param should be an integer
        if (int.TryParse(param.ToString(), out int digit))
            KeypadObject.KeypadDigitAction(SplitEntryGetter, SplitEntrySetter, digit);
    });

    public ICommand SplitBackspaceCommand => new MvxCommand(() =>
        KeypadObject.KeypadBackspaceAction(SplitEntryGetter, SplitEntrySetter));

    /// <summary>
    /// The cast selects the setter overload of the keypad clear helper.
    /// </summary>
    public ICommand SplitClearCommand => new MvxCommand(() =>
        KeypadObject.KeypadClearAction((Action<decimal>)SplitEntrySetter));

    public ICommand TipNumberKeyCommand => new MvxCommand<object>(param =>
    {
        // The param should be an integer
        if (int.TryParse(param.ToString(), out int digit))
            KeypadObject.KeypadDigitAction(TipEntryGetter, TipEntrySetter, digit);
    });

    public ICommand TipBackspaceCommand => new MvxCommand(() =>
        KeypadObject.KeypadBackspaceAction(TipEntryGetter, TipEntrySetter));

    public ICommand TipClearCommand => new MvxCommand(() =>
        KeypadObject.KeypadClearAction((Action<decimal>)TipEntrySetter));

    // Cash entry keypad (CashEntryKeypadItems) commands handled above

    // CBU 724620 Cancel a passenger's card entry on the driver's terminal
    public ICommand PaidByCardCommand => new MvxCommand(() =>
    {
        // Records the cash amount due as an approved card payment with a masked card number and an
        // authorisation code made from the current UTC time, for a passenger who paid by card
        // outside this screen.
        if (_Job != null)
        {
            CreditCardPaymentDetails pendingCreditCardPaymentDetails = new()
            {
                AuthorizationResult = new AuthorizationResult
                {
                    JobNumber = _Job.JobNumber,
                    TransactedCardAmount = PendingCashPayment,

                    // Special value indicating cash equivalent was paid and as such, any pending PreAuth will be cancelled
                    AuthorisationCode = DateTime.UtcNow.ToString(@"yy-MM-ddTHH:mm:ss")
                },

                CardNumber = "XXXX",
                PaymentMethod = CreditCardPaymentDetails.PaymentMethodType.Unknown,
                IsRideCard = false
            };

            AppState.Jobs.TrySetApprovedCreditCardOnJob(pendingCreditCardPaymentDetails, out _, false, false, true);
        }
    });

    /// <summary>
    /// Toggles the fare breakdown and refreshes every binding, since the toggle text and layout
    /// depend on it.
    /// </summary>
    public ICommand ToggleFareBreakdownCommand => new MvxCommand(() =>
    {
        IsFareBreakdownVisible = !IsFareBreakdownVisible;
        RaiseAllPropertiesChanged();
    });

    #endregion
}
