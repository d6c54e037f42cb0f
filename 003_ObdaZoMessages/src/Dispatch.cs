/*
 * Holds identifying strings for the dispatch device and system; each property starts as an empty
 * string rather than null.
 */
namespace ObdaZo.Messages {

    public class Dispatch {
        public string DispatchManufacturer { get; set; } = string.Empty;
        public string DispatchModel { get; set; } = string.Empty;
        public string DispatchSoftwareVersion { get; set; } = string.Empty;
        public string DispatchDeviceId { get; set; } = string.Empty;
        public string DispatchSystemId { get; set; } = string.Empty;
    }
}
