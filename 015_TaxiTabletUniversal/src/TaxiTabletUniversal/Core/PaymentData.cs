/*
 * Carries the amounts for a payment being taken: the fare without tip or card fee, the requested
 * tip, the card fee, three preset tip choices with their percentages, and two flags. The totals
 * are added up again from the parts on every read. CreditCardPaymentDetails.SetPaymentData copies
 * the first three amounts from it.
 */
namespace TaxiTabletUniversal.Core
{
    public class PaymentData
    {
        public decimal TotalPaymentDueExTipExCardFee { get; set; }

        public decimal RequestedTip { get; set; }

        public decimal CardFee { get; set; }

        public decimal TipLow { get; set; }

        public decimal TipMid { get; set; }

        public decimal TipHigh { get; set; }

        public int TipPercentLow { get; set; }

        public int TipPercentMid { get; set; }

        public int TipPercentHigh { get; set; }

        public string TipLowText
        {
            get { return this.TipLow.ToString("C", AppState.CurrentCulture); }
        }

        public string TipMidText
        {
            get { return this.TipMid.ToString("C", AppState.CurrentCulture); }
        }

        public string TipHighText
        {
            get { return this.TipHigh.ToString("C", AppState.CurrentCulture); }
        }

        /// <summary>
        /// True when at least one preset tip is above zero, so zero or negative values at every
        /// level give false.
        /// </summary>
        public bool IsAnyPresetTipOptionAvailable
        {
            get { return this.TipHigh > 0 || this.TipMid > 0 || this.TipLow > 0; }
        }

        public bool IsAccountPaymentPending { get; set; }

        public bool IsTipEntryForbidden { get; set; }

        public decimal TotalPaymentDueExTip { get { return this.TotalPaymentDueExTipExCardFee + this.CardFee; } }

        /// <summary>
        /// With a 20.00 fare, a 1.50 card fee and a 3.00 tip, TotalPaymentDueExTip is 21.50 and
        /// TotalPaymentDue is 24.50.
        /// </summary>
        public decimal TotalPaymentDue { get { return this.TotalPaymentDueExTipExCardFee + this.CardFee + this.RequestedTip; } }
    }
}
