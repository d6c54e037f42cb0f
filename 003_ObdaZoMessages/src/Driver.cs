/*
 * Driver identifiers; ABN starts as "NOT SET", the rest start empty, and DriverName can only be
 * set during object initialisation.
 */
namespace ObdaZo.Messages {
    public class Driver {
        public string TssAuthorisationNumber { get; set; } = string.Empty;
        public string ABN { get; set; } = "NOT SET";
        public string DispatchDriverId { get; set; } = string.Empty;
        public string DispatchShiftId { get; set; } = string.Empty;
        public string DriverName { get; init; } = string.Empty;
    }
}
