using QuasaTo.Framework.Enums;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace ObdaZo.Messages;


/// <summary>
/// Record type, so equality and `with` copies go member by member. MessageVersion has only a
/// getter, so it is written when serializing but ignored when reading. originalPaymentId is the
/// only member left out of the JSON when null.
/// </summary>
[SuppressMessage("Major Bug", "S3053:\"Equality\", \"CompareTo\", \"IEnumerable\", \"Format\", and \"DefaultMember\" should not be used as names", Justification = "Legacy code")]
[SuppressMessage("Code Smell", "S3358:Ternary operators should not be nested", Justification = "Legacy code")]
public record PaymentDetails
{
    #region Auto Generated Properties

    /// <summary>
    /// Identifies the shift the payment transaction is part of (Mandatory)
    /// </summary>
    public Guid ShiftId { get; init; }

    /// <summary>
    /// Identifies the trip the payment transaction is part of (Mandatory)
    /// </summary>
    public Guid TripId { get; init; }

    /// <summary>
    /// Unique number generated for each payment transaction (Mandatory)
    /// </summary>
    public Guid PaymentId { get; init; }

    /// <summary>
    /// Unique number generated for each meter instance (Mandatory)
    /// </summary>
    public Guid ServiceId { get; init; }

    /// <summary>Gets the version of the message.</summary>
    public string MessageVersion => "1.0.11";

    /// <summary>
    /// Message send time in local time in ISO format (Mandatory)
    /// </summary>
    public DateTime MessageSendTimeLocalISO { get; init; }

    /// <summary>
    /// Newrecord-installed A. This will apply to Car hire multiple payment only.
    /// </summary>
    /// <remarks>Mandatory in 1,13,Optional in 2</remarks>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Guid? originalPaymentId { get; set; }

    /// <summary>
    /// Set to true is a P200 with CMT has lost communications with the banking system and is providing its own approval
    /// </summary>
    public bool IsOfflinePayment { get; init; }

    /// <summary>
    /// Set to true is the P200 is operating in standalone mode, its calendar/clock has not been set, the payment can not be approved and a flag in the transaction data needs to be present to indicate to the Dalrivio Service that it is not a financial transaction.
    /// </summary>
    public bool IsStandalonePayment { get; init; }

    /// <summary>
    /// Set to true is the payment contains the lift fee
    /// </summary>
    public bool IsLiftFeeApplied { get; init; }

    /// <summary>
    /// The date & time (in local time, expressed as an ISO 8601 formatted string) for the transaction - not just the current date/time.
    /// </summary>
    public DateTime TransactionTimeLocalISO { get; set; }

    /// <summary>
    /// Payment Type - like cash, credit card, etc
    /// </summary>
    public string PaymentType { get; init; }

    /// <summary>
    /// Payment Type Id
    /// </summary>
    public string PaymentTypeId { get; init; }

    /// <summary>
    /// Payment Type Label
    /// </summary>
    public string PaymentTypeLabel { get; init; }

    /// <summary>
    /// Transaction Type - Normal/Refund
    /// </summary>
    public string TransactionType { get; init; }

    /// <summary>Gets or sets the transaction number for the financial transaction made against the card.</summary>
    public string TransactionNumber { get; set; }

    /// <summary>
    /// Identifies the acquirer that processed this transaction i.e Payment gateway. (Mandatory field)
    /// </summary>
    public string AcquirerId { get; init; }

    /// <summary>
    /// Unique identifier for each transaction submitted to the acquirer (Mandatory field)
    /// </summary>
    public string AcquirerPaymentId { get; init; }

    /// <summary>
    /// Authorization or approval code that passes to other systems in the chain of authorizations. Alternative name - Auth code
    /// </summary>
    public string AcquirerAuthCode { get; init; }

    /// <summary>
    /// Status returned by driver app after payment is processed. <br></br>
    ///          -  SuccessPayment -> A successful payment.<br></br>
    ///          -  AuthenOnly -> When an Authentication request is sent to provider from driver device. It simply allows you to take a customer's card information and verify that the card is valid. No payment is taken at this point.<br></br>
    ///          -  PreAuth -> When the money is reserved on the credit card of the person you charged, but the money has not yet been taken. <br></br>
    ///          -  Refund -> When the money taken from a customer is returned to their credit card account. <br></br>
    ///          -  Cancel -> When an order is cancelled before a charge has been applied. <br></br>
    ///          -  Void -> When the initial transaction is voided, before the transaction has been settled at the end of the day. <br></br>
    ///          -  PreAuthClose -> When PreAuth is completed before capture. <br></br>
    ///          -  WaitingForPayment -> When a payment on the device is waiting for the customer to tap their card or insert iy into the machine. <br></br>
    ///          -  CompletedPayment -> Card approved and payment was processed but there was some suspected fraud related to the transaction.<br></br>
    ///          -  Declined -> A payment can be declined due to incorrect card details by the user or not having enough funds on their card.<br></br>
    ///          -  Error -> When driver device isn't connected to the provider machine.
    /// </summary>
    /// <Example>
    ///          -  SuccessPayment <br></br>
    ///          -  AuthenOnly <br></br>
    ///          -  PreAuth <br></br>
    ///          -  Refund <br></br>
    ///          -  Cancel <br></br>
    ///          -  Void <br></br>
    ///          -  PreAuthClose <br></br>
    ///          -  WaitingForPayment <br></br>
    ///          -  CompletedPayment <br></br>
    ///          -  Declined <br></br>
    ///          -  Error
    /// </Example>
    public string AcquirerPaymentStatus { get; init; }

    /// <summary>
    /// Other end to end transaction id provided by the 3rd party acquirer api
    /// </summary>
    public string AcquirerTransactionId { get; init; }

    /// <summary>
    /// Other approval code provided by the 3rd party acquirer api
    /// </summary>
    public string AcquirerApprovalCode { get; init; }

    /// <summary>
    /// Retrieval reference number is a unique reference number generated per transaction.
    /// </summary>
    public string AcquirerRrn { get; init; }

    /// <summary>
    /// Identifies the client's merchant account
    /// </summary>
    public string ProductId { get; init; }

    /// <summary>Gets the card expiry.</summary>
    public string CardExpiry { get; init; }

    /// <summary>
    /// The country for the amounts stored on the device. When the driver adds items to the POS Pad the item prices are automatically converted from the currency code of the jurisdiction configured in the POS Pad into the amounts stored inside the device. These converted amounts are transmitted when the payment transaction is sent from the POS Pad to the app.
    ///          .  This is a mandatory field.
    /// </summary>
    public string CurrencyCodeISO { get; init; }

    /// <summary>
    /// The amount to be charged in cents. This is the value to be used when making the charge against the card and in the Dalrivio database. (Mandatory field)
    /// </summary>
    public int TotalPaymentAmountCents { get; init; }

    /// <summary>Itemised Amounts</summary>
    public List<ItemisedAmount> ItemisedPaymentAmounts { get; init; }

    #endregion

    #region Manual Properties
    /// <summary>Gets the payment terminal.</summary>
    public PaymentTerminal PaymentTerminal { get; init; }
    #endregion
	/// <summary>
	/// Typed as object, so Newtonsoft writes whatever instance is assigned. On reading, it is
	/// replaced by a JObject, JArray or primitive value rather than a typed response. The default
	/// plain object serializes as {}.
	/// </summary>
	public object SaleToPOIResponse { get; set; }

    #region Constructors and Destructors

    /// <summary>Initializes a new instance of the <see cref="PaymentDetails" /> class.</summary>
    public PaymentDetails()
    {
        // Newtonsoft calls this constructor and then sets only the properties present in the JSON.
        // So every default here is what a message missing that field deserializes to.
        // MessageSendTimeLocalISO is not set here and stays DateTime.MinValue unless supplied.
        ShiftId = Guid.Empty;
        TripId = Guid.Empty;
        PaymentId = Guid.Empty;
        ServiceId = Guid.Empty;
        // DateTime.Now already has Local kind, so ToLocalTime leaves it unchanged. This is the
        // construction time, not the transaction time, and must be overwritten with when the
        // transaction happened. Local kind makes Newtonsoft write the UTC offset into the ISO
        // string.
        TransactionTimeLocalISO = DateTime.Now.ToLocalTime();
        PaymentType = string.Empty;
        // This is the only string that defaults to a non-empty value. The others start as empty
        // strings, so they serialize as "" rather than null.
        PaymentTypeId = "99999";
        PaymentTypeLabel = string.Empty;
        TransactionType = string.Empty;
        TransactionNumber = string.Empty;
        AcquirerId = string.Empty;
        AcquirerPaymentId = string.Empty;
        AcquirerAuthCode = string.Empty;
        AcquirerPaymentStatus = string.Empty;
        AcquirerTransactionId = string.Empty;
        AcquirerApprovalCode = string.Empty;
        AcquirerRrn = string.Empty;
        ProductId = string.Empty;
        CardExpiry = string.Empty;
        CurrencyCodeISO = string.Empty;
        // Starts empty so callers can enumerate without a null check. With Newtonsoft's default
        // object creation handling, incoming items are added to this existing list, which is still
        // empty at that point. A `with` copy shares the same list instance. Record equality
        // compares the list reference, not its items.
        ItemisedPaymentAmounts = new List<ItemisedAmount>();
        // Never null after construction unless an initializer replaces it.
        PaymentTerminal = new PaymentTerminal();
        SaleToPOIResponse = new();
    }
    #endregion
}
