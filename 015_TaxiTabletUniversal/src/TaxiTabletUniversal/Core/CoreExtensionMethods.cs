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
			// Formats with AppState.CurrentCulture rather than the thread culture.
			return Money.DecimalToCurrencyString(value, AppState.CurrentCulture, hideCurrencySymbol);
		}

		/// <summary>
		/// Picks OrderBy or OrderByDescending at run time. Both are deferred, so the sort runs on
		/// enumeration.
		/// </summary>
		public static IEnumerable<T> Order<T, TKey>(this IEnumerable<T> source, Func<T, TKey> selector, bool ascending)
		{
			if (ascending)
				return source.OrderBy(selector);
			return source.OrderByDescending(selector);
		}
	}
}
