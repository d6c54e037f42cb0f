/*
 * Pairs an extra type with whether it counts toward the fare.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class ExtendedExtraSettings
    {
        public ExtraType Type {get;set;}
        public bool IncludeInFare {get;set;}
    }
}
