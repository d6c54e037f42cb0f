/*
 * Declares a payment terminal on top of IPaymentDevice that raises PaymentAccepted, offers cancel,
 * update, reversal and end-of-shift reconciliation, and exposes capability flags that a caller can
 * read before trying reversal or reconciliation.
 */
using TaxiTabletUniversal.Core.Payment;

namespace TaxiTabletUniversal.Core.Devices
{
    public interface ISemiIntegratedPaymentTerminal: IPaymentDevice
    {
        event EventHandler<CreditCardPaymentDetails> PaymentAccepted;
        int PaymentRequestMaxRetry { get; }
        bool CanDriverManuallyStartPaymentProcess { get; }
        bool SupportsReversal { get; }
        bool SupportsEndOfShiftReconciliation { get; }
        bool TryCancelPaymentTransaction();
        bool TryUpdatePaymentDetails(JobData jobData, PaymentData paymentData);
        void TryEndOfShiftReconciliation();
        string GetSerialNumber(bool friendlyName = false);
        void ClearPaymentScreen();

        bool TryPaymentReversal(AuthorizationResult authResult);
    }
}
