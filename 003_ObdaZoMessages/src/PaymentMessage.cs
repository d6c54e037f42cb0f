using QuasaTo.Framework.Enums;

namespace ObdaZo.Messages;

public record PaymentMessage
{
    #region Define Variables
    public TripMessage Job { get; init; } 
    public string Message { get; init; } 
    public string Note { get; init; } 
    public string Remark { get; init; } 
    public PaymentStatus Status { get; init; } 
    public PaymentResult Result { get; init; } 
    #endregion

    #region Constructors and Destructors
    /// <summary>Initializes a new instance of the <see cref="PaymentMessage" /> class.</summary>
    public PaymentMessage()
    {
        // Job and the three strings start non-null. Status stays at its enum default, Undefined;
        // Result starts Undefined, as its zero is Success.
        Job = new TripMessage();
        Message = "";
        Note = "";
        Remark = "";
        Result = PaymentResult.Undefined;
    }
    #endregion
}
