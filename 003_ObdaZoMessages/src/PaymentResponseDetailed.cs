using System;
using Newtonsoft.Json;

namespace ObdaZo.Messages;

/// <summary>
/// A message sent with all transaction details.
/// </summary>
/// <transaction_id>
/// DALRIVIOTransactionId: unique transaction identifier assigned by ObdaZo (guid)
/// AcquirerTransactionId: DALRIVIOTransactionId/AcquirerTransactionId identifies the original completed or thrown transaction from the acquirer that will be updated
/// </transaction_id>
/// <cutoff_due_sales>
/// TransactionLocalTimeIso is used to verify transaction happened within cutoff period
/// </cutoff_due_sales>
/// <pre_payments>
/// TotalTransactionAmountCents is the total amount of the post payment requested, including any taxes and tips
/// TipAddedCents represents the gratuity added to TransactionAmountCents at the time of terminal entry
/// </pre_payments>
/// <partial_sales>
/// IsPrePayment is whether or not this payment is a payment before the trip has happened
/// IsPartialPayment is whether this is a partial payment that does not represent the total amount of the trip
/// </partial_sales>
public record PaymentResponseDetailed 
{
    public Guid DALRIVIOTransactionId { get; set; }
    
    public string AcquirerTransactionId { get; set; }
    
    public DateTime TransactionLocalTimeIso { get; set; }
    /// <summary>
    /// Whole cents, tip included: 12.50 with a 2.00 tip is 1250 here and 200 below.
    /// </summary>
    public int TotalTransactionAmountCents { get; set; }
    public int TipAddedCents { get; set; }
    
    public bool IsPrePayment { get; set; }
    public bool IsPartialPayment { get; set; }
    
    public bool IsSplitPayment { get; set; }


    /// <summary>
    /// Properties are settable, so changing one after the record is used as a set or dictionary key
    /// changes its equality and hash.
    /// </summary>
    public PaymentResponseDetailed()
    {
        DALRIVIOTransactionId = Guid.Empty;
        // Starts as an empty string rather than null until the acquirer's id is set.
        AcquirerTransactionId = string.Empty;
        // Holds the time of construction unless a caller or deserializer sets it.
        TransactionLocalTimeIso = DateTime.Now.ToLocalTime();
    }
}
