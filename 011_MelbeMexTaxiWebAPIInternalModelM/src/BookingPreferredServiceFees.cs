/*
 * Preferred-service marker with optional cancellation, no-job and minimum-fare amounts, where null
 * means the amount was not supplied.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingPreferredServiceFees
    {
        public bool IsPreferredService { get; set; }
        public decimal? CancellationFee { get; set; }
        public decimal? NoJobFee { get; set; }
        public decimal? ServiceMinimumFare { get; set; }
    }
}
