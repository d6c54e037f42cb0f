namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums
{
    /// <summary>
    /// Penalty conditions for DALRIVIO protocol
    /// </summary>
    [Flags]
    public enum PenaltyCondition
    {
        /// <summary>
        /// No penalty
        /// </summary>
        None = 0,
        
        /// <summary>
        /// Flight mode is on on device
        /// </summary>
        FlightModeOn = 1 << 0,
        
        /// <summary>
        /// No GPS available
        /// </summary>
        GpsOff = 1 << 1,
        
        /// <summary>
        /// SIM card issue detected
        /// </summary>
        SimCardIssue = 1 << 2
    }
}
