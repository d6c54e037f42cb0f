/*
 * Shared text helpers for the active language: a reflection-based string lookup with a readable
 * fallback, and address formatting that fills the language's templates, then tidies the gaps left
 * by empty parts.
 */
using TaxiTabletUniversal.Core.ClientProtocol;

namespace TaxiTabletUniversal.Core.Regionalization;

public static class Language
{
    #region Methods

    /// <summary>
    /// Handle language related issues with some strings that should be shared or are different across languages.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string CamelStringLookup(string value)
    {
        // Finds a public property whose name equals value and reads it from the fleet settings'
        // language object, giving an empty string for null; without a match the name is split at
        // its capitals.
        var i = AppState.Language.GetType().GetProperty(value);
 
        if (i != null)
            return i.GetValue(AppState.CityFleetSettings.Language)?.ToString() ?? "";
 
        return StringParser.AddSpacesToCamelCaseString(value);
    }

    public static string FormatAddress(string streetNumber, string streetName, string streetType, string suburb)
    {
        // The parts fill {0}-{3} in order. With a template such as "{0} {1} {2}, {3}" and no
        // number or suburb, " Main St, " reduces to "Main St".
        return string.Format(AppState.Language.AddressFormat, streetNumber, streetName, streetType, suburb)
            .Replace("  ", " ").Replace(" ,", ",").Trim(' ', ',');
    }

    public static string FormatMultiLineAddress(string streetNumber, string streetName, string streetType, string suburb)
    {
        // Same cleanup as FormatAddress, but the trim touches only the start and end of the whole
        // string.
        return string.Format(AppState.Language.AddressMultiLineFormat, streetNumber, streetName, streetType, suburb)
            .Replace("  ", " ").Replace(" ,", ",").Trim(' ', ',');
    }

    #endregion
}
