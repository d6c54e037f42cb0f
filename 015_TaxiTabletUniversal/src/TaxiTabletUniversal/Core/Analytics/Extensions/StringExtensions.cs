/*
 * String helpers for spotting line breaks and for turning underscore-separated names into title
 * case.
 */
using System.Globalization;
using System.Linq;

namespace TaxiTabletUniversal.Core.Analytics.Extensions
{
	public static class StringExtensions
	{
		public static bool IsMultilines(this string source) => !(string.IsNullOrEmpty(source) || source.IndexOfAny(['\r', '\n']) == -1);

		/// <summary>
		/// "PICKED_UP" lowercases and splits into "picked" and "up", each is title-cased, and they
		/// join as "PickedUp".
		/// </summary>
		public static string ToTitleWords(this string source) => source.ToLower().Split('_').Aggregate(string.Empty, (current, next) => current + CultureInfo.CurrentCulture.TextInfo.ToTitleCase(next));
	}
}
