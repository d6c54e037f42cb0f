/*
 * Payment progress states numbered implicitly from Undefined at 0 to Ended at 27, so inserting or
 * reordering a member shifts every later number and any stored or transmitted value.
 */
namespace QuasaTo.Framework.Enums
{
    public enum PaymentStatus
    {
        Undefined,
        AccountReady,
        AccountPortionStarted,
        AccountStarted,
        Started,
        FareSent,
        RemainderFareSent,
        AccountPortionAccepted,
        AccountAccepted,
        CnpReady,
        CnpApproved,
        CnpSystemError,
        CnpPaymentDeclined,
        CnpOtherIssue,
        CnpDuplicate,
        Accepted,
        Partial,
        Declined,
        Duplicate,
        Reversed,
        InProgress,
        Failed,
        Timeout,
        ConnectionError,
        TerminalError,
        Cancelled,
        Cash,
        Ended
    }
}
