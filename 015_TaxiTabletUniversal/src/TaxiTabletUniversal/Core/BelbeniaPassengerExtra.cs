namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// One passenger extra offered at a BELBENIA stop (JobLocation.BELBENIAExtras), listed on the
    /// select-extras screen.
    /// </summary>
    public class BelbeniaPassengerExtra
    {
    }
}
