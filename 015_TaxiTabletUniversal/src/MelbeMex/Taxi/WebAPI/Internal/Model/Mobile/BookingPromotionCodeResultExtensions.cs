/*
 * Builds the display lines for a booking promotion result. Its non-blank text fields come first,
 * then labelled discount and promotion amounts, and each amount is added only when it is positive.
 * Labels come from the app's current language, and money amounts are formatted with the current
 * culture. The order of the Add calls sets the display order, and the list is empty when nothing
 * applies.
 */
using System;
using System.Collections.Generic;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    internal static class BookingPromotionCodeResultExtensions
    {
        public static List<String> ActiveItems(this BookingPromotionCodeResult bookingPromotion)
        {
            var items = new List<string>();

            // Null, empty or whitespace-only text is skipped, so no blank line reaches the list.
            if (!string.IsNullOrWhiteSpace(bookingPromotion.PromotionName))
            {
                items.Add(bookingPromotion.PromotionName);
            }

            if (!string.IsNullOrWhiteSpace(bookingPromotion.DiscountDescription))
            {
                items.Add(bookingPromotion.DiscountDescription);
            }

            if (!string.IsNullOrWhiteSpace(bookingPromotion.UsageComment))
            {
                items.Add(bookingPromotion.UsageComment);
            }

            /* Discount */
            if (bookingPromotion.Discount.Percentage > 0)
            {
                // The "0.####" format keeps up to four decimals and drops trailing zeros, so a
                // percentage of 12.5 is shown as the Discount label followed by ": 12.5%".
                items.Add(TaxiTabletUniversal.Core.AppState.Language.Discount + ": " + bookingPromotion.Discount.Percentage.ToString("0.####") + "%");
            }

            if (bookingPromotion.Discount.Value_cents > 0)
            {
                // A cent value is passed as it is, and CentsToCurrencyString renders it in the
                // current culture.
                items.Add(TaxiTabletUniversal.Core.AppState.Language.Discount + ": " + TaxiTabletUniversal.Money.CentsToCurrencyString(bookingPromotion.Discount.Value_cents, TaxiTabletUniversal.Core.AppState.CurrentCulture, false));
            }

            // A maximum of zero or of int.MaxValue is left out, and only a cap strictly between
            // them is listed.
            if (bookingPromotion.Discount.Maximum_cents > 0 && bookingPromotion.Discount.Maximum_cents < int.MaxValue)
            {
                items.Add(TaxiTabletUniversal.Core.AppState.Language.Discount + " " + TaxiTabletUniversal.Core.AppState.Language.Maximum + ": " + TaxiTabletUniversal.Money.CentsToCurrencyString(bookingPromotion.Discount.Maximum_cents, TaxiTabletUniversal.Core.AppState.CurrentCulture, false));
            }

            /* Promotion */
            if (bookingPromotion.Promotion.Percentage > 0)
            {
                items.Add(TaxiTabletUniversal.Core.AppState.Language.Promotion + ": " + bookingPromotion.Promotion.Percentage.ToString("0.####") + "%");
            }

            if (bookingPromotion.Promotion.Value_cents > 0)
            {
                items.Add(TaxiTabletUniversal.Core.AppState.Language.Promotion + ": " + TaxiTabletUniversal.Money.CentsToCurrencyString(bookingPromotion.Promotion.Value_cents, TaxiTabletUniversal.Core.AppState.CurrentCulture, false));
            }

            // The promotion maximum follows the same rule as the discount maximum above.
            if (bookingPromotion.Promotion.Maximum_cents > 0 && bookingPromotion.Promotion.Maximum_cents < int.MaxValue)
            {
                items.Add(TaxiTabletUniversal.Core.AppState.Language.Promotion + " " + TaxiTabletUniversal.Core.AppState.Language.Maximum + ": " + TaxiTabletUniversal.Money.CentsToCurrencyString(bookingPromotion.Promotion.Maximum_cents, TaxiTabletUniversal.Core.AppState.CurrentCulture, false));
            }


            // A new list is built on each call, so callers may change it freely.
            return items;
        }
    }
}
