namespace Sybeno.RBA.SDK.Workflow
{
    /// <summary>
    /// EMV Confirmation Codes
    /// </summary>
    public enum EMVConfirmationCode
    {
        /// <summary>
        /// Unknown is the default value before a result arrives.
        /// </summary>
        Unknown,

        Approve,

        Decline,

        Completed,

        Error,

        FallbackToMSR
    }
}
