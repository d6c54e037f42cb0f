namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums
{
    /// <summary>
    /// Meter status for DALRIVIO protocol
    /// </summary>
    public enum MeterStatus
    {
        /// <summary>
        /// Meter is off (engine off, logged off, internal problem)
        /// </summary>
        MeterOff = 0,
        
        /// <summary>
        /// Meter is on (logged on, engine on)
        /// </summary>
        MeterOn = 1,
        
        /// <summary>
        /// Meter is in pause mode (meter turned off)
        /// </summary>
        MeterPause = 2,
        
        /// <summary>
        /// Meter is in ready mode (for use with TPP system)
        /// </summary>
        MeterReady = 9
    }
}
