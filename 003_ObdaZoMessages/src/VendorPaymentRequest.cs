/*
 * Payment payloads for the vendor channel: identifiers, a requested amount and flags, plus nested
 * vehicle, driver, meter, dispatch, fare, extended fare and pairing objects. Every nested object
 * is created by its initializer, so a freshly built instance never holds a null there and callers
 * can set sub-fields directly. The location notification repeats the same fields one for one.
 */
namespace ObdaZo.Messages
{
    public class VendorPaymentRequest
    {
        /// <summary>
        /// Init-only, so it can be assigned in an object initializer but not changed afterwards; it
        /// stays Guid.Empty if the initializer omits it.
        /// </summary>
        public Guid TripId { get; init; } = Guid.Empty;
        public string TripNumber { get; set; } = "";
        public string BookingId { get; set; } = "";
        public string MerchantId { get; set; } = string.Empty;
        /// <summary>
        /// Whole cents in an int, so 12.50 is sent as 1250.
        /// </summary>
        public int RequestedAmountCents { get; set; } = 0;
        public bool IsPrepayment { get; set; } = false;
        public bool IsPartial { get; set; } = false;
        /// <summary>
        /// No initializer, so it is false unless set.
        /// </summary>
        public bool DispatchHandlesPartial { get; set; }
        public Vehicle Vehicle { get; set; } = new Vehicle();
        public Driver Driver { get; set; } = new Driver();
        public Meter Meter { get; set; } = new Meter();
        public Dispatch Dispatch { get; set; } = new Dispatch();
        public Fare Fare { get; set; } = new Fare();
        public ExtendedFare ExtendedFare { get; set; } = new ExtendedFare();
        public Pairing Pairing { get; set; } = new Pairing();
    }

    /// <summary>
    /// Same fields as VendorPaymentRequest, including the amount and partial-payment flags; a
    /// change to one class is not reflected in the other.
    /// </summary>
    public class VendorLocationNotification
    {

        public Guid TripId { get; init; } = Guid.Empty;
        public string TripNumber { get; set; } = "";
        public string BookingId { get; set; } = "";
        public string MerchantId { get; set; } = string.Empty;
        public int RequestedAmountCents { get; set; } = 0;
        public bool IsPrepayment { get; set; } = false;
        public bool IsPartial { get; set; } = false;
        public bool DispatchHandlesPartial { get; set; }
        public Vehicle Vehicle { get; set; } = new Vehicle();
        public Driver Driver { get; set; } = new Driver();
        public Meter Meter { get; set; } = new Meter();
        public Dispatch Dispatch { get; set; } = new Dispatch();
        public Fare Fare { get; set; } = new Fare();
        public ExtendedFare ExtendedFare { get; set; } = new ExtendedFare();
        public Pairing Pairing { get; set; } = new Pairing();
    }
}
