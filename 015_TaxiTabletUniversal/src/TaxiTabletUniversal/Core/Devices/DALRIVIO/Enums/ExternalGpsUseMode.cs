namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums
{
    /// <summary>
    /// Defines how external GPS data from Lacuna should be used
    /// </summary>
    public enum ExternalGpsUseMode
    {
        /// <summary>
        /// Always use external GPS as primary source
        /// </summary>
        Always = 0,
        
        /// <summary>
        /// Never use external GPS, only track for data acquisition
        /// </summary>
        Never = 1,
        
        /// <summary>
        /// Use for diagnostic purposes only - log differences between onboard and external GPS
        /// </summary>
        Diagnostic = 2,
        
        /// <summary>
        /// Use external GPS only when onboard GPS reports invalid/bad data
        /// </summary>
        WhenOnboardGpsInvalid = 3
    }
}
