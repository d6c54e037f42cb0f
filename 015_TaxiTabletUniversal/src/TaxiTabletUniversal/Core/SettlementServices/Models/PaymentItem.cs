/*
 * Describes one payment within a trip message, adding payment type, acquirer response fields, card
 * expiry, currency and amounts in cents to the base shift and trip ids. Trip messages hold these
 * in their Payments and UpdatePayments lists. After a successful upload, the send code deletes the
 * stored terminal response for each payment, keyed by AcquirerPaymentId.
 */
using System;
using System.Collections.Generic;

namespace TaxiTabletUniversal.Core.SettlementServices.Models
{
    public class
        PaymentItem : BaseItem
    {
        /// <summary>
        /// The send timestamp is set to local time when the object is constructed, not when it is
        /// posted, and any later assignment replaces it.
        /// </summary>
        public PaymentItem()
        {
            MessageSendTimeLocalISO = DateTime.Now.ToLocalTime();
        }

        public DateTime? MessageSendTimeLocalISO { get; set; }

        public Guid? PaymentId { get; set; }

        /// <summary>
        /// Left out of the JSON when null, which overrides the include-nulls setting used when
        /// trips are sent, so a regular payment carries no original-payment field.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Guid? originalPaymentId { get; set; }  // used for adjustment only

        public bool IsOfflinePayment { get; set; }

        // IsStandalonePayment - RestartedTripAfterSoftware  Reset and entire cycle is paid
        public bool IsStandalonePayment { get; set; }

        // MyCar.AreaWorkData.PlottedArea.LiftFee or MyCar.AreaWorkData.RestartedTrip_LiftFeeRate
        public bool IsLiftFeeApplied { get; set; }

        // Job.Sale_UTC
        public DateTime? TransactionTimeLocalISO { get; set; }

        // payment type
        // PaymentTypeId.Label
        public string PaymentType { get; set; }

        // id
        public string PaymentTypeId { get; set; }

        // label
        public string PaymentTypeLabel { get; set; }

        // "RegularPaymentRequest" FareOnly no tips
        // or "WaitAndReturnPaymentRequest"
        public string TransactionType { get; set; }

        public string TransactionNumber { get; set; }

        // terminal_provider id
        public string AcquirerId { get; set; }

        // payment reference id
        public string AcquirerPaymentId { get; set; }

        public string AcquirerAuthCode { get; set; }

        // Authorised or Refused
        public string AcquirerPaymentStatus { get; set; }

        // SaleToPOIResponse.PaymentResponse.POIData.POIReconciliationID
        public string AcquirerTransactionId { get; set; }

        // SaleToPOIResponse.PaymentResponse.PaymentResult.PaymentAcquirerData.ApprovalCode 
        public string AcquirerApprovalCode { get; set; }

        // SaleToPOIResponse.PaymentResponse.PaymentResult.PaymentAcquirerData.AcquirerTransactionID.TransactionID
        public string AcquirerRrn { get; set; }

        // product_code
        public string ProductId { get; set; }

        // SaleToPOIResponse.PaymentResponse.PaymentResult.PaymentInstrumentData.CardData.ExpiryDate
        // MMyy format
        public string CardExpiry { get; set; }

        // MyCar.ZoneNumber
        public string CurrencyCodeISO { get; set; }

        // (Int32) amountPaid * 100
        public int TotalPaymentAmountCents { get; set; }

        /// <summary>
        /// Per-component breakdown of the payment; a null list is written as JSON null when sent.
        /// </summary>
        public List<ItemisedItem> ItemisedPaymentAmounts { get; set; }

        /// <summary>
        /// Untyped, so whatever object is assigned is serialised with its own shape.
        /// </summary>
        public object PaymentTerminal { get; set; }

        /// <summary>
        /// Untyped like PaymentTerminal, so the assigned response object is serialised as it
        /// stands.
        /// </summary>
        public object SaleToPOIResponse { get; set; }
    }
}
