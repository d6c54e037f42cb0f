/*
 * Result of a promotion code lookup: descriptive text plus two DiscountSettings blocks, one for
 * the discount and one for the promotion.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingPromotionCodeResult
    {
        public string PromotionCode { get; set; }
        public string PromotionName { get; set; }
        public string DiscountDescription { get; set; }
        public string UsageComment { get; set; }
        public DiscountSettings Discount { get; set; }
        public DiscountSettings Promotion { get; set; }
    }

    public class DiscountSettings
    {
        public decimal Percentage { get; set; }
        public int Value_cents { get; set; }
        /// <summary>
        /// Maximum_cents defaults to int.MaxValue, so an unset cap is the largest int rather than
        /// 0. The percentage and value fields default to 0.
        /// </summary>
        public int Maximum_cents { get; set; } = int.MaxValue;
    }
}
