namespace TaxiTabletUniversal.Core.ClientProtocol
{
    /// <summary>
    /// The version of one configuration module held by the vehicle, as reported to the server in a
    /// config request.
    /// </summary>
    public class ConfigVersionData
    {
        public virtual uint VersionNumber { get; set; }
    }
}
