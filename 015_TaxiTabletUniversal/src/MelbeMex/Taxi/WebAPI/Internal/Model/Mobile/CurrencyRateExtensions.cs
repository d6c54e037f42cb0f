/*
 * Helpers for a currency rate. They pick the culture and the symbol for its currency code, and
 * they fall back to the app's current culture when the code is blank. They also convert amounts
 * between the base and the foreign currency by dividing or multiplying by TranslationRate.
 */
using System;
using TaxiTabletUniversal.Core;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    internal static class CurrencyRateExtensions
    {
        public static System.Globalization.CultureInfo Culture(this CurrencyRate currencyRate)
        {
            if (!String.IsNullOrWhiteSpace(currencyRate.Currency.CurrencyCode))
            {
                return AppState.GetCultureInfoFromISOCurrencySymbol(currencyRate.Currency.CurrencyCode);
            }
            return AppState.CurrentCulture;
        }

        public static string CurrencySymbol(this CurrencyRate currencyRate)
        {
            if (!String.IsNullOrWhiteSpace(currencyRate.Currency.CurrencyCode))
            {
                return AppState.GetCurrencySymbol(currencyRate.Currency.CurrencyCode);
            }

            return AppState.CurrentCulture.NumberFormat.CurrencySymbol;
        }


        public static decimal ToBaseCurrency(this CurrencyRate currencyRate, decimal foreignCurrency)
        {
            try
            {
                // Dividing a decimal by a zero rate throws DivideByZeroException, and the catch
                // turns that, or any other exception, into 0. For example, 150 at a rate of 1.5
                // gives 100.
                return foreignCurrency / currencyRate.TranslationRate;
            }
            catch
            {
                return 0;
            }
        }

        public static decimal ToForeignCurrency(this CurrencyRate currencyRate, decimal baseCurrency)
        {
            // This has no catch, unlike ToBaseCurrency. For example, 100 at a rate of 1.5 gives
            // 150.
            return baseCurrency * currencyRate.TranslationRate;
        }

        public static bool IsDomestic(this CurrencyRate currencyRate)
        {
            // Only an exactly empty code counts as domestic here, while the methods above treat a
            // whitespace-only code as blank too.
            return currencyRate.Currency.CurrencyCode == AppState.CurrentRegion.ISOCurrencySymbol || currencyRate.Currency.CurrencyCode == "";
        }

    }
}
