/*
 * Vehicle details plus the lifecycle states a vehicle can report.
 */
namespace ObdaZo.Messages
{
    public class Vehicle
    {
        public string RegistrationPlate { get; set; } = string.Empty;
        /// <summary>
        /// Holds the enum member's name as text, so a new vehicle reports "Unknown", not "0".
        /// </summary>
        public string VehicleStatus { get; set; } = VendorVehicleStatus.Unknown.ToString();
        public string VehicleId { get; set; } = string.Empty;
        public string CarNumber { get; set; } = "";
        public string FleetName { get; set; } = "";
        public bool WatModified { get; set; }
    }

    /// <summary>
    /// Explicit values 0 to 6, from Installing to Uninstalled.
    /// </summary>
    public enum VendorVehicleStatus
    {
        Unknown = 0,
        Installing = 1,
        Installed = 2,
        Operational = 3,
        Dormant = 4,
        Uninstalling = 5,
        Uninstalled = 6
    }
}
