namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// Dispatch-side codes the tablet sends back in a query (voice request) packet.
    /// </summary>
    public static class MTDECoreTypes
    {
        /// <summary>
        /// Reason byte of a cancelled query. The dispatch server's value of this code is not in
        /// the repository; 1 is used, as the only code besides 0 (a plain cancel).
        /// </summary>
        public static class PhoneCallQueryResponseStatus
        {
            public const int QUERY_RESPONSE_KILL_PHONE_CALL = 1;
        }
    }
}
