/*
 * Card processing charges for a booking, split into credit and debit sets, each with a flat fee, a
 * percentage and a cap.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingCreditCardProcessingFees
    {
        /// <summary>
        /// Each value is nullable, so null marks a charge that was not supplied, which is kept
        /// apart from a zero charge.
        /// </summary>
        public decimal? CreditCardProcessingFee { get; set; }
        public decimal? CreditCardProcessingPercentage { get; set; }
        public decimal? CreditCardProcessingFeeCap { get; set; }
        public decimal? DebitCardProcessingFee { get; set; }
        public decimal? DebitCardProcessingPercentage { get; set; }
        public decimal? DebitCardProcessingFeeCap { get; set; }
    }
}
