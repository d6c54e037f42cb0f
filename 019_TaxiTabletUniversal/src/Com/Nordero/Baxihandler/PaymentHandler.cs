/*
 * Defines the Java-bound binder contract for a card payment handler: the client calls
 * ICynoliaPaymentHandler and passes an IPaymentResultCallback that the handler can call with
 * progress, transaction results and receipt output.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Nordero.Baxihandler
{
    public interface ICynoliaPaymentHandler : Android.OS.IInterface, Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {
        bool StartConnection(string vendorAbbreviation, string driverAppVersion, string assetId, string hostIpAddress, int hostPort, IPaymentResultCallback callback);
        string GetCynoliaHandlerVersion();
        string GetTerminalSerialNumber();
        bool Ping();
        string GetLastDisplayText();
        /// <summary>
        /// The amount crosses the interface as a double, not a decimal, and jobNumber is also the
        /// first argument of TransactionResult.
        /// </summary>
        bool StartTransaction(double amount, string jobNumber, IPaymentResultCallback callback);
        bool CancelTransaction(IPaymentResultCallback callback);
        bool StartEndOfShiftReconciliation(IPaymentResultCallback callback);
        bool PrintReceipt(string jsondata);
    }

    public interface IPaymentResultCallback : Android.OS.IInterface, Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {
        void TransactionStatusUpdate(string progress, int sourceId, int textId);
        /// <summary>
        /// The result and rejectionSource codes are plain ints whose meanings this interface does
        /// not define.
        /// </summary>
        void TransactionResult(string jobNumber, string terminalId, string merchantId, string reference, int result, double totalAmount, string responseCode, string cardData, string timeStamp, string stanAuth, string TCC, string AID, string sessionNumber, int rejectionSource);
        void PrintOutput(string receiptData);
    }
}
