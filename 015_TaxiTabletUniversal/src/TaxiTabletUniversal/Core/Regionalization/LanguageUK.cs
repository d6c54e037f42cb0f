/*
 * Supplies British-English interface text by inheriting its strings from LanguageUS and overriding
 * only the entries whose spelling or wording differs, along with the culture reported for
 * formatting.
 */
using System.Globalization;

namespace TaxiTabletUniversal.Core.Regionalization;

public class LanguageUK : LanguageUS
{
    public override string Authorisation_Code { get { return "Authorization Code"; } }

    public override string Auto_Center_Switched_Off { get { return "Auto Centre Switched Off"; } }

    public override string Auto_Center_Switched_On { get { return "Auto Centre Switched On"; } }

    public override string Center { get { return "Centre"; } }

    public override string Finalize { get { return "Finalise"; } }
    
    public override string Finalize_Price { get { return "Finalise Price"; } }

    public override string Car_Registration_Number { get { return "Rego #"; } }

    public override string Enter_Car_Registration_Number { get { return "Enter Registration #"; } }
    
    /// <summary>
    /// Created once per instance, so every read returns the same en-GB object, and formatting
    /// through it follows British conventions such as day-before-month dates.
    /// </summary>
    public override CultureInfo Culture { get; } = new CultureInfo("en-GB");
}
