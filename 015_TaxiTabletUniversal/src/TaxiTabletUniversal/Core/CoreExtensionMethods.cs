/*
 * Extension methods on decimal that pass money conversion and formatting to Money.
 * ToCurrencyString takes its culture from AppState.CurrentCulture, while the others take it as an
 * argument. Order chooses ascending or descending LINQ ordering from a flag.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;

	
namespace TaxiTabletUniversal.Core
{
	public static class CoreExtensionMethods
	{
		public static string ToCurrencyString(this decimal value, bool hideCurrencySymbol = false)
		{
			return Money.DecimalToCurrencyString(value, AppState.CurrentCulture, hideCurrencySymbol);
		}

		public static int DecimalToCents(this decimal value, System.Globalization.CultureInfo cultureInfo) => Money.DecimalToCents(value, cultureInfo);
		public static string DecimalToCurrencyString(this decimal value, System.Globalization.CultureInfo cultureInfo, bool hideCurrencySymbol = false) => Money.DecimalToCurrencyString(value, cultureInfo, hideCurrencySymbol);
		public static string CentsToCurrencyString(this decimal cents, System.Globalization.CultureInfo cultureInfo, bool hideCurrencySymbol = false) => Money.CentsToCurrencyString(cents, cultureInfo, hideCurrencySymbol);
		public static decimal RoundToAllowedDecimals(this decimal value, System.Globalization.CultureInfo cultureInfo) => Money.RoundToAllowedDecimals(value, cultureInfo);

		/// <summary>
		/// Deferred like OrderBy, so nothing is sorted until the result is enumerated. With
		/// ascending false, keys 3, 1, 2 come out as 3, 2, 1.
		/// </summary>
		public static IEnumerable<T> Order<T, TKey>(this IEnumerable<T> source, Func<T, TKey> selector, bool ascending)
		{
			if (ascending)
				return source.OrderBy(selector);
			return source.OrderByDescending(selector);
		}
	}
}
