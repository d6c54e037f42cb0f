using TaxiTabletUniversal.Core.Sybeno;
using TaxiTabletUniversal.Core.Payment;

namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Interface for terminals that can make POS transactions, such as handling card payment and printing receipts.
    /// </summary>
    public interface IPointOfSaleDevice : IPaymentDevice
    {
        #region Responses

        /// <summary>
        /// The values returned from the POS transaction.
        /// </summary>
        bool ShowPassengerTipOptions { get; }

        /// <summary>
        /// Code for the request creator that identifies request, ie TripTab or other software
        /// </summary>
        int RequestCode { get; }

        #endregion Responses

        /// <summary>
        /// The tip is passed separately from the payment amount.
        /// </summary>
        void InitiatePointOfSaleRequest(ulong jobNumber, decimal requestedPaymentExTip, decimal requestedTip);
        void HandlePointOfSaleResponse(bool isOK, object data);
    }
}
