/*
 * Adapts a semi-integrated card terminal, resolved from the IoC container, to the app's
 * payment-device interfaces. The constructor resolves and caches the terminal, subscribes to its
 * status changes and opens it. From then on the status events drive three private flags and push
 * results into AppState.Jobs. A payment begins in TryUpdatePaymentDetails, which sends a purchase
 * in cents. Its outcome comes back only through the status handler: an approval is applied to the
 * current job, and decline, cancel or disconnect is reported as a failed payment. Serial number,
 * cancel, reversal and reconciliation return fixed results.
 */
using System.Diagnostics.CodeAnalysis;
using TaxiTabletUniversal.Plugins;

using static TaxiTabletUniversal.Core.State.JobState;

namespace TaxiTabletUniversal.Core.Devices;

public class SybenoLink2500 : Device, ISemiIntegratedPaymentTerminal, IPaymentDevice
{
    /// <summary>
    /// This is set only by TryGetLink2500POS and stays null if the IoC container cannot resolve the
    /// terminal.
    /// </summary>
    private ILink2500POS? _link2500POS;
    /// <summary>
    /// Backs IsConnected. It becomes true on Ready and false on Disconnected, and the other
    /// statuses leave it unchanged.
    /// </summary>
    private bool _isReady = false;
    /// <summary>
    /// Set by ClearPaymentScreen so that the next Decline is consumed once, without a failure being
    /// reported.
    /// </summary>
    private bool _isClearScreenRequired = false;
    /// <summary>
    /// Blocks a second purchase while one is active. It is set when a purchase is sent or on
    /// ActiveTransaction. It is cleared on Approve, Decline, Cancelled and Disconnected, but not by
    /// the default branch.
    /// </summary>
    private bool _isInPayment = false;

    public event EventHandler<CreditCardPaymentDetails>? PaymentAccepted;

    public int PaymentRequestMaxRetry => 2;

    public bool CanDriverManuallyStartPaymentProcess => false;

    public override bool IsConnected => _isReady;

    public bool SupportsReversal => false;

    public bool SupportsEndOfShiftReconciliation => false;

    public override DeviceRole DeviceRoles => DeviceRole.PaymentTerminalSemi;

    public override string DeviceName => "Sybeno link 2500";

    /// <summary>
    /// This operator ID is passed to both Purchase and CancelPayment.
    /// </summary>
    private string _defaultOperID = "0000";

    public SybenoLink2500() : base()
    {
        // If no terminal resolves, there is no subscription, so _isReady and IsConnected stay
        // false.
        if (TryGetLink2500POS(out ILink2500POS linkPOS))
        {
            linkPOS.OnTerminalStatusChanged += Link2500POS_OnTerminalStatusChanged;
            linkPOS?.Open();
        }
    }

    /// <summary>
    /// The current job is looked up once per event. Several branches report a failed payment
    /// whenever a current job exists, whatever its state.
    /// </summary>
    private void Link2500POS_OnTerminalStatusChanged(object sender, TerminalInfo terminalInfo)
    {
        bool isJobFound = AppState.Jobs.TryGetCurrentJob(out JobData? job);

        switch (terminalInfo.link2500POSStatus)
        {
            // A Ready status arriving while the job is in payment state is reported as a failed
            // payment. With no current job, a connected notice is shown. With a job that is not in
            // payment, nothing is shown.
            case Link2500POSStatus.Ready:
                _isReady = true;
                if (isJobFound && job != null)
                {
                    if (job.IsInPaymentState)
                    {
                        AppState.Jobs.NotifyPaymentStatusMessage(PaymentStatusTypes.CardPaymentFailed,
                           "Payment Failed");
                    }
                }
                else
                {
                    AppState.Messages.DisplayImmediateNotification(new MessageData("Link2500", "Payment terminal is connected", false));
                }
                break;

            case Link2500POSStatus.Disconnected:
                _isReady = false;
                _isInPayment = false;
                if (isJobFound)
                {
                    AppState.Jobs.NotifyPaymentStatusMessage(PaymentStatusTypes.CardPaymentFailed,
                       "Payment Failed");
                }
                AppState.Messages.DisplayImmediateNotification(new MessageData("Link2500", "Payment terminal is disconnected", false));
                break;

            case Link2500POSStatus.Cancelled:
                _isInPayment = false;
                if (isJobFound)
                {
                    AppState.Jobs.NotifyPaymentStatusMessage(PaymentStatusTypes.CardPaymentFailed,
                       "Payment Failed");
                }
                AppState.Messages.DisplayImmediateNotification(new MessageData("Link2500", "Payment terminal error", false));
                break;

            // Builds the authorization from the terminal's payment. StanAuth fills the transaction
            // ID, key and terminal transaction ID. Missing values become empty strings or zero,
            // and JobNumber is 0 when there is no job.
            case Link2500POSStatus.Approve:
                _isInPayment = false;

                TaxiTabletUniversal.Core.Payment.AuthorizationResult authorizationResult = new()
                {
                    JobNumber = job?.JobNumber ?? 0,
                    TransactionId = terminalInfo.TerminalPayment?.StanAuth ?? "",
                    TransactionKey = terminalInfo.TerminalPayment?.StanAuth ?? "",
                    TransactedCardAmount = Money.DecimalFromCents(terminalInfo.TerminalPayment?.TotalFare ?? decimal.Zero, AppState.CurrentCulture),
                    TruncatedPAN = terminalInfo.TerminalPayment?.TruncatedPan ?? "",
                    CardType = terminalInfo.TerminalPayment?.AccountType ?? "",
                    IsAuthorized = true,
                    TID = terminalInfo.TerminalID,
                    AcquirerTransactionId = terminalInfo.AcquirerMerchantID,
                    ResponseType = "1",
                    TerminalPaymentResponseCode = terminalInfo.ResponseCode,
                };

                CreditCardPaymentDetails paymentDetails = new()
                {
                    AuthorizationResult = authorizationResult,
                    PaymentMethod = CreditCardPaymentDetails.PaymentMethodType.Unknown,
                    IsRideCard = false,
                    PaymentTerminalTransactionId = terminalInfo.TerminalPayment?.StanAuth ?? ""
                };

                // The accepted display request is sent before the card is applied. If applying it
                // fails, the returned message is shown as an error.
                AppState.Jobs.NotifyPaymentStatusMessage(PaymentStatusTypes.CardPaymentAcceptedDisplayRequest, null);
                if (!AppState.Jobs.TrySetApprovedCreditCardOnJob(paymentDetails, out string message))
                {
                    AppState.Messages.DisplayImmediateNotification(AppState.Language.Error_Applying_Card_Payment, message);
                }
                break;
            // After a ClearPaymentScreen cancel, this Decline only resets the flag. Otherwise it
            // reports a failure.
            case Link2500POSStatus.Decline:
                _isInPayment = false;
                if (_isClearScreenRequired)
                {
                    _isClearScreenRequired = false;
                }
                else
                {
                    AppState.Jobs.NotifyPaymentStatusMessage(PaymentStatusTypes.CardPaymentFailed,
                        "Payment Failed");
                }
                break;

            case Link2500POSStatus.ActiveTransaction:
                _isInPayment = true;
                break;

            // Any other status reports a failure without touching the flags.
            default:
                AppState.Jobs.NotifyPaymentStatusMessage(PaymentStatusTypes.CardPaymentFailed,
                    "Payment Failed");
                break;
        }
    }
    
    /// <summary>
    /// The flag is set before cancelling so that the resulting Decline is not reported as a
    /// failure.
    /// </summary>
    public void ClearPaymentScreen()
    {
        _isClearScreenRequired = true;
        _link2500POS.CancelPayment(_defaultOperID);        
    }

    public string GetSerialNumber(bool friendlyName = false)
    {
        return "";
    }

    public bool TryCancelPaymentTransaction()
    {
        return false;
    }

    public void TryEndOfShiftReconciliation()
    {

    }

    public bool TryPaymentReversal(TaxiTabletUniversal.Core.Payment.AuthorizationResult authResult)
    {
        return false;
    }

    /// <summary>
    /// Returns true only when a purchase was handed on. The checks run in order, and the first one
    /// that matches returns false.
    /// </summary>
    public bool TryUpdatePaymentDetails(JobData job, PaymentData paymentData)
    {
        if (string.IsNullOrEmpty(job.JobNumber.ToString()) || job.IsRcciReadyForAuthorization)
        {
            return false;
        }

        if (job.IsAccountPaymentPending && !job.HasSpecialPaymentsPending)
        {
            return false;
        }

        // totalDue adds the pending tip, but it is used only in the zero check below. For example,
        // a tip of 2 with 0 due gives a totalDue of 2, so the check passes. The amount sent below
        // is still TotalPaymentDue.
        var totalDue = job.PendingRequestedTip > decimal.Zero
            ? job.PendingRequestedTip + paymentData.TotalPaymentDue
            : paymentData.TotalPaymentDue;

        if (totalDue == decimal.Zero && paymentData.TotalPaymentDue == decimal.Zero)
        {
            AppState.AppAnalytics.Report(Analytics.Enums.AppAnalyticsEvent.DataMesh,
                Analytics.Enums.AppAnalyticsType.Warning, $"Invalid Total Due: {paymentData.TotalPaymentDue} on Job: {job.JobNumber} with Car: {AppState.Vehicle.CarNumber}");

            return false;
        }

        // These two steps run before the busy check. A call made during an active payment still
        // marks the pinpad started and sends FareSent, then returns false.
        AppState.Jobs.IsPinpadPaymentStarted = true;
        AppState.Jobs.NotifyPaymentStatusMessage(PaymentStatusTypes.CardPaymentFareSent, null);

        if (_isInPayment)
        {
            return false;
        }

        // TotalPaymentDue is converted to cents with the current culture. The tip is not added
        // here.
        Plugins.PaymentDetails paymentDetails = new()
        {
            OperID = _defaultOperID,
            TotalFare = Money.DecimalToCents(paymentData.TotalPaymentDue, AppState.CurrentCulture)
        };

        // If no terminal was resolved, the null-conditional skips the purchase, but _isInPayment
        // is still set and true is returned.
        _link2500POS?.Purchase(paymentDetails);
        _isInPayment = true;
        return true;
    }

    /// <summary>
    /// Resolves the terminal once and caches it, and later calls return the cached instance. The
    /// result reports whether a terminal is available.
    /// </summary>
    private bool TryGetLink2500POS([NotNullWhen(true)] out ILink2500POS? linkPOS)
    {
        if (_link2500POS == null)
        {
            if (AppState.TryResolveIoCProvider<ILink2500POS>(out linkPOS))
            {
                _link2500POS = linkPOS;
            }
        }
        else
        {
            linkPOS = _link2500POS;
        }

        return linkPOS != null;
    }
}
