namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// Reason byte sent when the driver cancels an outstanding query from the call screen.
    /// DriverResponse is 0, the plain cancel the other screens send; the dispatch server's value
    /// for a customer call that is dropped is not in the repository, so MobileOrderNotHandled takes
    /// the code the job screen sends for the same case.
    /// </summary>
    public enum OperatorQueryDecisionEvent : short
    {
        DriverResponse = 0,
        MobileOrderNotHandled = MTDECoreTypes.PhoneCallQueryResponseStatus.QUERY_RESPONSE_KILL_PHONE_CALL
    }
}
