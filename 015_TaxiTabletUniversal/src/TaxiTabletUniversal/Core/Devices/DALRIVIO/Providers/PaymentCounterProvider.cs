/*
 * Issues six-digit payment counter numbers in place of the terminal's own counter. A shift start
 * seeds AppState.Storage.PaymentCounterNumber from the clock, and each transaction or shift end
 * adds a fixed step to the stored value. One lock serializes all three read-modify-write
 * sequences.
 */
using System;
using System.Globalization;
using TaxiTabletUniversal.Core.Analytics.Extensions;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Providers
{
    /// <summary>
    /// The provider simulates the Payment Counter Number from the terminal before it is available.
    /// </summary>
    internal static class PaymentCounterProvider
    {
        private const int EndShiftIncrementNumber = 5; 
        private const int TransactionIncrementNumber = 1;

        private static readonly object _PaymentCounterNumberLock = new();

        internal static string GetShiftStartNumber()
        {
            lock (_PaymentCounterNumberLock)
            {
                // Keeps the seed between 0 and 999999; if ToUnixEpochTime returned 1700000123,
                // dividing by 10 gives 170000012, whose remainder is 12, formatted as "000012".
                int number = (int)((DateTime.Now.ToUnixEpochTime() / 10) % 1000000);
                AppState.Storage.PaymentCounterNumber = number;
                return number.FormatCounter();
            }
        }

        internal static string GetShiftEndNumber()
        {
            lock (_PaymentCounterNumberLock)
            {
                int number = AppState.Storage.PaymentCounterNumber + EndShiftIncrementNumber;
                AppState.Storage.PaymentCounterNumber = number;
                return number.FormatCounter();
            }
        }

        internal static string GetTransactionNumber()
        {
            lock (_PaymentCounterNumberLock)
            {
                int number = AppState.Storage.PaymentCounterNumber + TransactionIncrementNumber;
                AppState.Storage.PaymentCounterNumber = number;
                return number.FormatCounter();
            }
        }

        /// <summary>
        /// D6 pads with leading zeros to at least six digits, so once increments pass 999999 the
        /// text grows to seven digits.
        /// </summary>
        private static string FormatCounter(this int value) => value.ToString("D6", CultureInfo.InvariantCulture);
    }
}
