using System.Globalization;
using System.Text.RegularExpressions;

namespace System;

/// <summary>
///  Handles Email Validation.
/// </summary>
public static class Email
{
    /// <summary>
    ///  Validates an email address to ensure it is in the correct format.
    /// </summary>
    /// <param name="email">The email address to check for validity.</param>
    /// <returns>true if the email address is valid, false otherwise.</returns>
    public static bool IsValid(string email)
    {
        // Null, empty and all-whitespace input fail before any regex runs, so the regexes below
        // never see null.
        if (string.IsNullOrWhiteSpace(email)) return false;

        try {
            // Everything after the first @ is converted to its ASCII (punycode) form so that
            // internationalised domains pass the ASCII-only pattern below.
            email = Regex.Replace(email, @"(@)(.+)$", (match) => {
                // IdnMapping is non-static due to allowing specification of allowance for unassigned or prohibition of
                // illegal punycode encodings. We want defaults, so it's fine to create a new local instance.
                var idn = new IdnMapping();
                var domainName = idn.GetAscii(match.Groups[2].Value);
                return match.Groups[1].Value + domainName;
            },
                RegexOptions.None, TimeSpan.FromMilliseconds(200));
        } catch (RegexMatchTimeoutException) {
            // A match that runs past 200 ms counts as invalid rather than letting a hostile input
            // stall the caller.
            return false;
        } catch (ArgumentException) {
            // IdnMapping.GetAscii throws ArgumentException for domains it cannot map, such as an
            // empty label in "a@b..c"; such addresses are reported invalid.
            return false;
        }

        try {
            return Regex.IsMatch(email,
                @"^[^@\s]+@[^@\s]+\.[^@\s]+$",
                RegexOptions.IgnoreCase,
                TimeSpan.FromMilliseconds(250));
        } catch (RegexMatchTimeoutException) {
            return false;
        }
    }
}
