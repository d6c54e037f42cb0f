namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// The name the driver holds up at the airport pickup (the job's account name).
    /// </summary>
    public struct AirportPickupParameter
    {
        public string DisplayName { get; set; }
    }
}
