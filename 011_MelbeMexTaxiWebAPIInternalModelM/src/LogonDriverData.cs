namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    /// <summary>
    /// Driver details returned at login; the masked phone and email are for display only.
    /// </summary>
    public class LogonDriverData
    {
        public int DriverID { get; set; }
        public int DriverNumber { get; set; }
        public string DriverName { get; set; }
        public string DriverTaxNumber { get; set; }
        public string DriverFirstName { get; set; }
        public string DriverLastName { get; set; }
        public bool IsTechnician { get; set; }
        public bool IsPhonePresent { get; set; }
        public bool IsEmailPresent { get; set; }

        public string MaskedPhoneNumber { get; set; }
        public string MaskedEmail { get; set; }

        /// <summary>
        /// SHA-1 hash of the driver's PIN, so a stored logon can check the PIN offline.
        /// </summary>
        public byte[] SHA1 { get; set; }
    }
}
