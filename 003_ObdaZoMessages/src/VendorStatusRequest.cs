/*
 * Status snapshot for a trip: driver, vehicle, meter, dispatch and current location, each created
 * up front so none starts null.
 */
namespace ObdaZo.Messages
{
    public class VendorStatusRequest
    {
        /// <summary>
        /// Settable after construction, unlike the init-only TripId on payment requests.
        /// </summary>
        public Guid TripId { get; set; } = Guid.Empty;
        public Driver Driver { get; set; } = new Driver();
        public Vehicle Vehicle { get; set; } = new Vehicle();
        public Meter Meter { get; set; } = new Meter();
        public Dispatch Dispatch { get; set; } = new Dispatch();
        public TripLocation CurrentLocation { get; set; } = new TripLocation();
    }
}
