namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    /// <summary>
    /// Features the server supports, told to the device at login.
    /// </summary>
    public class LogonServerSupportedFeatures
    {
        /// <summary>
        /// The server supports a larger inbound packet size
        /// </summary>
        public bool LargeInboundDataLimit { get; set; }

        /// <summary>
        /// The driver supports extended device information
        /// </summary>
        public bool ExtendedModuleInfo { get; set; }

        /// <summary>
        // The server supports encrypted data
        /// </summary>
        public bool EncryptionEnabled { get; set; }
    }
}
