/*
 * Holds a vendor's transaction reply: terminal status, summary and detailed payment responses, and
 * an error code and message that stay null unless set.
 */
namespace ObdaZo.Messages;

public record VendorTransactionResponse
{
    public TerminalStatus Terminal { get; init; } = new();

    public PaymentResponseSummary PaymentResponseSummary { get; set; } = new();

    public List<PaymentResponseDetailed> PaymentResponseDetailed { get; set; } = [];

    public string DispatchSystemId { get; init; } = "";
    
    public string? ErrorCode { get; set; } = null;

    public string? ErrorMessage { get; set; } = null;  


}
