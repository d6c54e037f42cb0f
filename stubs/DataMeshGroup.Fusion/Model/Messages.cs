// Stand-in for DataMeshGroup.Fusion (not served here): only the members this project calls.
using System;
using System.Collections.Generic;
using DataMeshGroup.Fusion.Model.Transit;

namespace DataMeshGroup.Fusion.Model
{
    public class MessageHeader
    {
        public string ProtocolVersion { get; set; }
        public MessageClass MessageClass { get; set; }
        public MessageCategory MessageCategory { get; set; }
        public MessageType MessageType { get; set; }
        public string ServiceID { get; set; }
        public string SaleID { get; set; }
        public string POIID { get; set; }
    }

    /// <summary>
    /// The body of a SaleToPOIMessage; each payload names its own category and type.
    /// </summary>
    public abstract class MessagePayload
    {
        protected MessagePayload(MessageClass messageClass, MessageCategory messageCategory, MessageType messageType)
        {
            MessageClass = messageClass;
            MessageCategory = messageCategory;
            MessageType = messageType;
        }

        public MessageClass MessageClass { get; }
        public MessageCategory MessageCategory { get; }
        public MessageType MessageType { get; }
    }

    public class SaleToPOIMessage
    {
        public MessageHeader MessageHeader { get; set; }
        public MessagePayload MessagePayload { get; set; }
    }

    public class Response
    {
        public Result Result { get; set; }
        public ErrorCondition? ErrorCondition { get; set; }
        public string AdditionalResponse { get; set; }
    }

    public class TransactionIdentification
    {
        public string TransactionID { get; set; }
        public DateTime TimeStamp { get; set; }
    }

    public class MessageReference
    {
        public MessageCategory MessageCategory { get; set; }
        public string ServiceID { get; set; }
        public string SaleID { get; set; }
        public string POIID { get; set; }
    }

    public class SponsoredMerchant
    {
        public string Address { get; set; }
        public string BusinessID { get; set; }
        public string CommonName { get; set; }
        public string CountryCode { get; set; }
        public string MerchantCategoryCode { get; set; }
        public string RegisteredIdentifier { get; set; }
        public string SiteID { get; set; }
    }

    public class SaleProfile
    {
        public GenericProfile GenericProfile { get; set; }
        public List<ServiceProfile> ServiceProfiles { get; set; }
    }

    public class SaleTerminalData
    {
        public TerminalEnvironment TerminalEnvironment { get; set; }
        public List<SaleCapability> SaleCapabilities { get; set; }
        public string DeviceID { get; set; }
        public SaleProfile SaleProfile { get; set; }
    }

    public class SaleData
    {
        public string OperatorID { get; set; }
        public string ShiftNumber { get; set; }
        public TransactionIdentification SaleTransactionID { get; set; }
        public string SaleReferenceID { get; set; }
        public SaleTerminalData SaleTerminalData { get; set; }
        public SponsoredMerchant SponsoredMerchant { get; set; }
    }

    public class AmountsReq
    {
        public string Currency { get; set; } = "AUD";
        public decimal? RequestedAmount { get; set; }
        public decimal? CashBackAmount { get; set; }
        public decimal? TipAmount { get; set; }
        public decimal? PaidAmount { get; set; }
        public decimal? MinimumAmountDeliver { get; set; }
        public decimal? MaximumCashBackAmount { get; set; }
        public decimal? MinimumSplitAmount { get; set; }
        public decimal? SurchargeAmount { get; set; }
    }

    public class SaleItem
    {
        public int ItemID { get; set; }
        public string ProductCode { get; set; }
        public string ProductLabel { get; set; }
        public UnitOfMeasure UnitOfMeasure { get; set; }
        public decimal Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal ItemAmount { get; set; }
        public string TaxCode { get; set; }
        public string SaleChannel { get; set; }
        public bool? Restricted { get; set; }
        public IEnumerable<string> ImageURLs { get; set; }
        public IEnumerable<string> Tags { get; set; }
    }

    public class PaymentTransaction
    {
        public AmountsReq AmountsReq { get; set; }
        public List<SaleItem> SaleItem { get; set; }
    }

    public class PaymentData
    {
        public PaymentType PaymentType { get; set; }
    }

    public class ExtensionData
    {
        public TransitData TransitData { get; set; }
    }

    public class PaymentRequest : MessagePayload
    {
        public PaymentRequest() : base(MessageClass.Service, MessageCategory.Payment, MessageType.Request) { }

        public SaleData SaleData { get; set; }
        public PaymentTransaction PaymentTransaction { get; set; }
        public PaymentData PaymentData { get; set; }
        public ExtensionData ExtensionData { get; set; }
    }

    public class AdditionalAmount
    {
        public string Name { get; set; }
        public decimal? Value { get; set; }
    }

    public class AmountsResp
    {
        public string Currency { get; set; }
        public decimal? AuthorizedAmount { get; set; }
        public decimal? PartialAuthorizedAmount { get; set; }
        public decimal? RequestedAmount { get; set; }
        public decimal? CashBackAmount { get; set; }
        public decimal? TipAmount { get; set; }
        public decimal? SurchargeAmount { get; set; }
        public List<AdditionalAmount> AdditionalAmounts { get; set; }
    }

    public class CardData
    {
        public string PaymentBrand { get; set; }
        public string PaymentBrandId { get; set; }
        public string PaymentBrandLabel { get; set; }
        public string MaskedPAN { get; set; }
        public string Expiry { get; set; }
        public string EntryMode { get; set; }
    }

    public class PaymentInstrumentData
    {
        public PaymentInstrumentType PaymentInstrumentType { get; set; }
        public CardData CardData { get; set; }
    }

    public class PaymentAcquirerData
    {
        public string MerchantID { get; set; }
        public string AcquirerPOIID { get; set; }
        public TransactionIdentification AcquirerTransactionID { get; set; }
        public string ApprovalCode { get; set; }
        public string ResponseCode { get; set; }
        public string RRN { get; set; }
    }

    public class PaymentResultData
    {
        public PaymentType PaymentType { get; set; }
        public PaymentInstrumentData PaymentInstrumentData { get; set; }
        public AmountsResp AmountsResp { get; set; }
        public PaymentAcquirerData PaymentAcquirerData { get; set; }
    }

    public class POIData
    {
        public TransactionIdentification POITransactionID { get; set; }
        public string POIReconciliationID { get; set; }
    }

    public class PaymentResponse : MessagePayload
    {
        public PaymentResponse() : base(MessageClass.Service, MessageCategory.Payment, MessageType.Response) { }

        public Response Response { get; set; }
        public SaleData SaleData { get; set; }
        public POIData POIData { get; set; }
        public PaymentResultData PaymentResult { get; set; }
        public List<PaymentReceipt> PaymentReceipt { get; set; }
    }

    /// <summary>
    /// This stub declares no members, unlike the library's PaymentReceipt, which carries the
    /// receipt's printable content.
    /// </summary>
    public class PaymentReceipt
    {
    }

    public class AbortRequest : MessagePayload
    {
        public AbortRequest() : base(MessageClass.Service, MessageCategory.Abort, MessageType.Request) { }

        public MessageReference MessageReference { get; set; }
        public string AbortReason { get; set; }
    }

    public class TransactionStatusRequest : MessagePayload
    {
        public TransactionStatusRequest() : base(MessageClass.Service, MessageCategory.TransactionStatus, MessageType.Request) { }

        public MessageReference MessageReference { get; set; }
    }

    public class TransactionStatusResponse : MessagePayload
    {
        public TransactionStatusResponse() : base(MessageClass.Service, MessageCategory.TransactionStatus, MessageType.Response) { }

        public Response Response { get; set; }
        public MessageReference MessageReference { get; set; }
    }

    public class EventNotification : MessagePayload
    {
        public EventNotification() : base(MessageClass.Event, MessageCategory.Event, MessageType.Notification) { }

        public DateTime TimeStamp { get; set; }
    }
}
