namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Whether the customer is on board, dropped off, or did not show.
    /// </summary>
    public enum CustomerInOutInformationStatusEnum
    {
        Unknown = 0,
        Onboard = 1,
        Dropped = 2,
        NoShow = 3,
    }
}
