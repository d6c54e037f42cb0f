/*
 * Regex character classes matching a non-digit, or a non-digit non-dot character.
 */
namespace TaxiTabletUniversal.Core
{
    public class RegexPatterns
    {
        public const string NotDigit = "[^0-9]";
        public const string NotDigitOrDot = "[^0-9.]";
    }
}
