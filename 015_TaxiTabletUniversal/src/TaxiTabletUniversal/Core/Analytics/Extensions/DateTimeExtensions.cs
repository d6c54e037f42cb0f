/*
 * Convert a DateTime to and from whole seconds since the Unix epoch.
 */
using System;

namespace TaxiTabletUniversal.Core.Analytics.Extensions
{
	public static class DateTimeExtensions
	{
		public static DateTime DefaultDateTime() => new DateTime(1970, 1, 1);

		/// <summary>
		/// The cast drops fractions, so 90.9 seconds becomes 90.
		/// </summary>
		public static long ToUnixEpochTime(this DateTime source) => (long)(source.ToUniversalTime() - DefaultDateTime()).TotalSeconds;

		public static DateTime FromUnixEpochTime(this long source) {
			var dtm = DefaultDateTime();
			dtm = dtm.AddSeconds(source);
			return dtm.ToLocalTime();
		}
	}
}
