namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums
{
    /// <summary>
    /// Authentication methods supported by IJobBridge implementations.
    /// </summary>
    public enum JobBridgeAuth
    {
        /// <summary>
        /// OAuth2 client credentials flow with bearer tokens.
        /// </summary>
        Token,
        
        /// <summary>
        /// API key authentication in header or URL.
        /// </summary>
        ApiKey,
        
        /// <summary>
        /// Public access without authentication.
        /// </summary>
        None
    }
    
}
