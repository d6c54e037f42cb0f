namespace TaxiTabletUniversal.Core.State
{
    /// <summary>
    /// The system, city, car and registration the last logon gave a driver in this vehicle, kept
    /// per dispatch host, asset and driver number so an offline logon can restore them.
    /// </summary>
    public class TerminalDetails
    {
        public string SystemId { get; set; } = string.Empty;
        public int CityId { get; set; }
        public string CarNumber { get; set; } = string.Empty;
        public string RegistrationNumber { get; set; } = string.Empty;
    }
}
