namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums
{
    /// <summary>
    /// PaymentStatus
    ///Provides an indication as to the status of the payment
    /// </summary>
    public enum PaymentStatus
    {
        /// <summary>
        /// A default value is Undefined. The Cnp values run 9 to 14, and final outcomes start at
        /// 15.
        /// </summary>
        Undefined = 0,
        AccountReady = 1,
        AccountPortionStarted = 2,
        AccountStarted = 3,
        Started = 4,
        FareSent = 5,
        RemainderFareSent = 6,
        AccountPortionAccepted = 7,
        AccountAccepted =8,
        CnpReady = 9,
        CnpApproved = 10,
        CnpSystemError = 11,
        CnpPaymentDeclined = 12,
        CnpOtherIssue = 13,
        CnpDuplicate = 14,
        Accepted = 15,
        Partial = 16,
        Declined = 17,
        Duplicate = 18,
        Reversed = 19,
        InProgress = 20,
        Failed = 21,
        Timeout = 22,
        ConnectionError = 23,
        TerminalError = 24,
        Cancelled = 25,
        Cash = 26,
        Ended = 27 // doesn't match with payment result in the spring doc.
    }
}
