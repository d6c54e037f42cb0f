using TaxiTabletUniversal.Core.ClientProtocol.Payload;
 
namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Interfaces
{
    /// <summary>
    /// Generic interface for fetching external jobs from authenticated or public APIs.
    /// </summary>
    public interface IJobBridge
    {
        /// <summary>
        /// Gets a value indicating whether this bridge should be shown in the menu.
        /// </summary>
        bool IsShowInMenu { get; }

        /// <summary>
        /// Gets a value indicating whether this bridge should be shown in the driver tile.
        /// </summary>
        bool IsShowInTile { get; }

        /// <summary>
        /// Option display name when shown in menu.
        /// </summary>
         string MenuName { get; }

        /// <summary>
        /// Option display name when shown in driver tile
        /// </summary>
         string TileName { get; }

        /// <summary>
        /// Minimum length of the pin input.
        /// </summary>
        int PinMinInputLength { get; }

        /// <summary>
        /// Maximum length of the pin input.
        /// </summary>
        int PinMaxInputLength { get; }

        /// <summary>
        /// Title for the pin input.
        /// </summary>
        string PinInputTitle { get; }

        /// <summary>
        /// Message for the pin input.
        /// </summary>
        string PinInputMessage { get; }

        /// <summary>
        /// Title for the alert.
        /// </summary>
        string AlertTitle { get; }

        /// <summary>
        /// Message for the alert.
        /// </summary>
        string AlertMessage { get; }

        /// <summary>
        /// Title for the job timeout alert.
        /// </summary>
        string JobTimeoutTitle { get; }

        /// <summary>
        /// Message for the job timeout alert.
        /// </summary>
        string JobTimeoutMessage { get; }

        /// <summary>
        /// Message for the waiting pin job alert.
        /// </summary>
        string WaitingPinJobMessage { get; }

        /// <summary>
        /// When a job is received and the driver hasn't turned the meter on, this is the
        /// number of seconds after which the job will be discarded.
        /// </summary>
        int MeterOnTimeoutSeconds { get; }

        /// <summary>
        /// Retrieves e.g. a bearer token, using client-credentials or session cookies.
        /// </summary>
        Task<bool> RequestTokenAsync();
        /// <summary>
        /// Performs the HTTP request(s), parses the response, and yields <see cref="Job"/> instances.
        /// If more than one job is fetched, the extra jobs will be added to the user profile prebooked list.
        /// returns bool success, string message, string[] jobOrderNumbers
        /// </summary>
        Task<(bool isSuccess, string message, string[] errors)> RequestJobAsync(int pin);

        /// <summary>
        /// Optional validation of job.
        /// </summary>
        bool ValidateReceivedJob(string jobOrderNumber, string requestedJobPin, out JobNotSuitableRequest.NotSuitableReasonType reason);
    }
}
