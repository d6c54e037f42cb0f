namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// Reason bytes sent to cancel a query once its phone call has been answered.
    /// </summary>
    public static class CancelQuery
    {
        public static class CommitPhoneCall
        {
            /// <summary>
            /// The dispatch server's values of these codes are not in the repository; they are
            /// numbered after MTDECoreTypes.PhoneCallQueryResponseStatus so no two cancel reasons
            /// share a byte.
            /// </summary>
            public static class QueryCancelReason
            {
                public const int CancelCustomer = 2;
                public const int RejectArrival = 3;
            }
        }
    }
}
