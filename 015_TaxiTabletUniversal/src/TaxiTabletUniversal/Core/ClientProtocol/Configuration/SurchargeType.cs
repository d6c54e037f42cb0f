/*
 * Says whether a surcharge value is a percentage or a fixed amount.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public enum SurchargeType : int
    {
        percentage = 0,
        fixedAmount = 1
    }
}
