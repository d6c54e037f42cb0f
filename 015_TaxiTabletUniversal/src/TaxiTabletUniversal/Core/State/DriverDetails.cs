namespace TaxiTabletUniversal.Core.State
{
    /// <summary>
    /// The driver's names as the last logon gave them, kept per city and driver number for offline
    /// logons.
    /// </summary>
    public class DriverDetails
    {
        public int DriverID { get; set; }
        public string DriverDisplayName { get; set; } = string.Empty;
        public string DriverFirstName { get; set; } = string.Empty;
        public string DriverLastName { get; set; } = string.Empty;
        public string DriverTaxNumber { get; set; } = string.Empty;
    }
}
