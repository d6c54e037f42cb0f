/*
 * Defines how the app drives an external card-payment process. The app starts a connection with
 * host details and a response handler, runs or stops the process, and requests transactions,
 * cancellations and reconciliation. Results come back through the handler and the status event.
 */
using System;
namespace TaxiTabletUniversal.Plugins
{
    /// <summary>
    /// All three names hold the value 1, so they compare equal and any of them selects the same
    /// handler.
    /// </summary>
    public enum ExternalProcessType { Cynolia = 1, CynoliaHandler = Cynolia, CynoliaMobile = Cynolia }

    public interface IExternalPaymentProcessResponseHandler
    {
        /// <summary>
        /// Receives one finished transaction's outcome, including its job number, amount, codes and
        /// card data.
        /// </summary>
        void TransactionResultNotification(
            string jobNumber,
            string terminalId,
            string merchantId,
            string reference,
            int result,
            double totalAmount,
            string responseCode,
            string cardData,
            string timeStamp,
            string stanAuth,
            string TCC,
            string AID,
            string sessionNumber,
            int rejectionSource);

        void PrintOutput(string receiptData);
    }

    /// <summary>
    /// Every per-process call takes an ExternalProcessType so that more handlers can be added; Cynolia
    /// is currently the only one.
    /// </summary>
    public interface IExternalPaymentProcess
    {
        /// <summary>
        /// Carries a transaction id, terminal index and status code in a single tuple argument.
        /// </summary>
        event EventHandler<(string transactionId, int terminalIndex, int statusCode)> OnTransactionStatusUpdate;

        bool StartConnection(
            string vendorAbbreviation,
            string driverAppVersion,
            string assetId,
            string hostIpAddress,
            int hostPort,
            IExternalPaymentProcessResponseHandler paymentResponseHandler);

        string GetHandlerVersion(ExternalProcessType externalProcessType);

        string GetTerminalSerialNumber(ExternalProcessType externalProcessType);

        bool IsExternalProcessRunning(ExternalProcessType externalProcessType);

        bool RunExternalProcess(ExternalProcessType externalProcessType, string[] paramters);
       
        bool StopExternalProcess(ExternalProcessType externalProcessType);
        
        bool DoTransaction(ExternalProcessType externalProcessType, double amount, string jobNumber);
        
        bool CancelTransaction(ExternalProcessType externalProcessType);
        
        void StartEndOfShiftReconciliation(ExternalProcessType externalProcessType);
        
        void PrintReceipt(ExternalProcessType externalProcessType, string data);
    }
}
