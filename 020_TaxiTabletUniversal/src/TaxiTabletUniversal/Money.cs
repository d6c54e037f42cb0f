/*
 * Stores an amount as a whole count of minor units ("cents") together with the culture that sets
 * how many minor digits there are. It converts between that count, decimal values and formatted
 * text. Every conversion goes through CentsMultiplier, which is 10 raised to the culture's
 * CurrencyDecimalDigits, so with 2 digits 1234 cents is 12.34 and with 0 digits it stays 1234. The
 * static helpers do the math, and the instance properties and ToString overloads call them with
 * the stored Cents and Culture.
 */
using System.Globalization;

namespace TaxiTabletUniversal
{
    public class Money
    {
        // == Public ==

        // Properties
        public int Cents { get; set; }
        public readonly CultureInfo Culture;
        public readonly RegionInfo Region;
        public decimal DecimalValue { get { return Money.DecimalFromCents(Cents, Culture); } }
        /// <summary>
        /// Floors the decimal value, so 1234 cents at two digits gives 12, and CentPortion gives
        /// the remaining 34 by modulo.
        /// </summary>
        public int DollarPortion { get {return Money.GetDollarPortion(Cents, Culture);} }
        public int CentPortion { get { return Money.GetCentPortion(Cents, Culture); } }
        public string DollarString { get { return DollarPortion.ToString();  } }
        /// <summary>
        /// Pads to the culture's minor digit count, so 5 cents at two digits prints "05".
        /// </summary>
        public string CentString { get { var cents = this.CentPortion; return cents.ToString("D" + Culture.NumberFormat.CurrencyDecimalDigits.ToString()); } }
        /// <summary>
        /// Region stays null after the parameterless constructor, so this yields "" and
        /// ToString(true) falls back to plain ToString.
        /// </summary>
        public string ISOCurrencySymbol { get { return Region?.ISOCurrencySymbol ?? ""; } }
        public string CurrencySymbol { get { return this.Culture.NumberFormat.CurrencySymbol; } }

        // Methods
        public static RegionInfo GetRegionInfoFromCulture(CultureInfo culture)
        {
            // RegionInfo built from an LCID throws for neutral, invariant or custom cultures, and
            // those fall back to the device's current region.
            try
            {
                return new RegionInfo(culture.LCID);
            }
            catch
            {
                return System.Globalization.RegionInfo.CurrentRegion;
            }
        }
        private static decimal CentsMultiplier(CultureInfo cultureInfo)
        {
            // Gives 10^digits as a decimal: 2 digits gives 100 and 3 digits gives 1000.
            return Convert.ToDecimal(Math.Pow(10.0f, (float)cultureInfo.NumberFormat.CurrencyDecimalDigits));
        }
        private static decimal CentsMultiplier(int decimalDigits)
        {
            return Convert.ToDecimal(Math.Pow(10.0f, (float)decimalDigits));
        }
        /// <summary>
        /// Returns string representation of value passed in formatted in the given culture
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string DecimalToCurrencyString(decimal value, CultureInfo cultureInfo, bool hideCurrencySymbol = false)
        {
            if (!hideCurrencySymbol)
            {
                // The "C" format adds the culture's symbol, group separators and negative pattern,
                // while the hidden-symbol path below adds no group separators.
                return value.ToString("C", cultureInfo);
            }

            // This path formats with cultureInfo too, so the decimal separator matches the symbol
            // form.
            return value.ToString("0." + new string('0', cultureInfo.NumberFormat.CurrencyDecimalDigits), cultureInfo);
        }
        /// <summary>
        /// Returns string representation of cents passed in, formatted in the given culture
        /// </summary>
        /// <param name="cents"></param>
        /// <returns></returns>
        public static string CentsToCurrencyString(decimal cents, CultureInfo cultureInfo, bool hideCurrencySymbol = false)
        {
            return Money.DecimalToCurrencyString(Money.DecimalFromCents(cents, cultureInfo), cultureInfo, hideCurrencySymbol);
        }
        // Converts decimals into cents
        public static int DecimalToCents(decimal value, CultureInfo cultureInfo)
        {
            try
            {
                // Rounds half away from zero, so 12.345 at two digits becomes 1234.5 and then
                // 1235. Any failure, including a result outside int range or a null culture,
                // returns 0 instead of throwing.
                return (int)Math.Round(value * CentsMultiplier(cultureInfo), MidpointRounding.AwayFromZero);
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Does the same conversion with an explicit digit count in place of a culture.
        /// </summary>
        public static int DecimalToCents(decimal value, int decimalDigits)
        {
            try
            {
                return (int)Math.Round(value * CentsMultiplier(decimalDigits), MidpointRounding.AwayFromZero);
            }
            catch (Exception)
            {
                return 0;
            }
        }
        // Converts cents into decimal
        public static decimal DecimalFromCents(decimal cents, CultureInfo cultureInfo)
        {
            return cents / CentsMultiplier(cultureInfo);
        }
        public static decimal DecimalFromCents(decimal cents, int decimalDigits)
        {
            return cents / CentsMultiplier(decimalDigits);
        }
        public static int GetDollarPortion(int cents, CultureInfo cultureInfo)
        {
            try
            {
                return (int)Math.Floor(cents / Money.CentsMultiplier(cultureInfo));
            }
            catch (Exception)
            {
                return 0;
            }
        }
        public static int GetCentPortion(int cents, CultureInfo cultureInfo)
        {
            try
            {
                return cents % (int)Money.CentsMultiplier(cultureInfo);
            }
            catch (Exception)
            {
                return 0;
            }
        }
        public static decimal RoundToAllowedDecimals(decimal inAmount, CultureInfo cultureInfo)
        {
            // Round-trips through whole cents, so 12.345 becomes 1235 and then 12.35.
            return Money.DecimalToCents(inAmount, cultureInfo) / Money.CentsMultiplier(cultureInfo);
        }

        /// <summary>
        /// Uses the current culture, leaves Cents at 0 and leaves Region null.
        /// </summary>
        public Money()
        {
            Culture = System.Globalization.CultureInfo.CurrentCulture;
        }
        public Money(int cents, CultureInfo cultureInfo)
        {
            Cents = cents;
            Culture = cultureInfo;
            Region = GetRegionInfoFromCulture(cultureInfo);
        }
        public Money(decimal value, CultureInfo cultureInfo)
        {
            // Decimal input is rounded to whole cents here, and values that fail to convert become
            // 0 cents.
            Cents = Money.DecimalToCents(value, cultureInfo);
            Culture = cultureInfo;
            Region = GetRegionInfoFromCulture(cultureInfo);
        }
        public override string ToString()
        {
            return Money.CentsToCurrencyString(Cents, Culture);
        }
        public string ToString(bool includeISO)
        {
            if (!includeISO || string.IsNullOrEmpty(ISOCurrencySymbol))
            {
                return this.ToString();
            }
            return this.ToString() + " (" + ISOCurrencySymbol + ")";
        }
        public string ToStringNoCurrencySymbol()
        {
            // Prints the number without the symbol, for example "12.34" for 1234 cents at two
            // digits.
            return Money.CentsToCurrencyString(Cents, Culture, true);
        }
    }
}
