namespace TaxiTabletUniversal.Message.Enums
{
    /// <summary>
    /// Phone status notices, sent under Category.System.
    /// </summary>
    public enum System
    {
        AirplaneMode,
        Battery,
        Bluetooth,
        MobileData,
        NetworkAccess,
        OnboardGps,
        SimCard,
        Wifi
    }
}
