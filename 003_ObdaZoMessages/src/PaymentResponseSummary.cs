using System;

namespace ObdaZo.Messages;

public record PaymentResponseSummary
{
    /// <summary>
    /// This identifier is issued by the dispatch system
    /// </summary>
    public Guid TripId { get; init;  }
    
    /// <summary>
    /// This is the time the payment was made on the payment terminal (in local time)
    /// </summary>
    public DateTime PaymentLocalTimeIso { get; set; }
    
    /// <summary>
    /// Indicates the amount of the post payment requested, including any taxes and tips
    /// </summary>
    public int RequestedAmountCents { get; set; }
    
    /// <summary>
    /// Whole cents, 0 unless set, so 1250 means 12.50.
    /// </summary>
    public int ApprovedAmountCents { get; set; }
    
    /// <summary>
    /// There are only two possible results: "Success" or "Failure & Retry"
    /// </summary>
    public string PaymentResult { get; set; }
    
    /// <summary>
    /// This is the tip added. If the payment was driven from the dispatch system, it will be the same value as
    /// originally requested.
    /// </summary>
    public int TipAddedCents { get; set; }

    /// <summary>
    /// The Shift Identifier that was reserved previously through ShiftMessage.
    /// </summary>
    public Guid DALRIVIOShiftId { get; set; }

    /// <summary>
    /// A summary built without setting a result reports "Failure". Its time defaults to when it was
    /// constructed.
    /// </summary>
    public PaymentResponseSummary()
    {
        TripId = Guid.Empty;
        PaymentLocalTimeIso = DateTime.Now.ToLocalTime();
        PaymentResult = "Failure";
        DALRIVIOShiftId = Guid.Empty;
    }
}
