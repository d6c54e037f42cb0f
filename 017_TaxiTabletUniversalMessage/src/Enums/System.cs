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
        Wifi,
        /// <summary>
        /// The name the app's core uses for SimCard.
        /// </summary>
        Sim = SimCard
    }
}
