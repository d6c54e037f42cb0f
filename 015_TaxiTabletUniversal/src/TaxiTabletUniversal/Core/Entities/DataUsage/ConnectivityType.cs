namespace TaxiTabletUniversal.Core.Entities.DataUsage
{
    /// <summary>
    /// Unknown is the default value, 0.
    /// </summary>
    public enum ConnectivityType
    {
        Unknown, // unknown - on desktop or never updated
        Mobile, // using mobile/cellular network
        Vpn, // using a VPN
        Wifi // using WiFi
    }

    public enum PeriodType
    {
        Daily,
        Every2Hours,
        Weekly,
        Monthly
    }
}
