/*
 * Canadian English: keeps every US string and only swaps the culture to en-CA.
 */
using System.Globalization;
using TaxiTabletUniversal.Core.Regionalization;

namespace TaxiTabletUniversal.Core.Regionalization;

public class LanguageCA : LanguageUS
{
    #region Implementation of ILanguage

    public override CultureInfo Culture { get; } = new CultureInfo("en-CA");

    #endregion
}
