/*
 * Booleans for a cover job. PAX and PaymentMethod here are flags, not the values held in
 * BookingBase and CoverJob.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class CoverJobFlags
    {
        public bool IsPreBooking { get; set; }
        public bool HighlightPreBooking { get; set; }
        public bool CustomerContactable { get; set; }
        public bool PAX { get; set; }
        public bool PaymentMethod { get; set; }
    }
}
