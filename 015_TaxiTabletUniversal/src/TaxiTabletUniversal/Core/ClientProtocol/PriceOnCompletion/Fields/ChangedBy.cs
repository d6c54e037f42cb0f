/*
 * Records whether a field value was entered by the driver, modified by the driver, or calculated
 * by the system.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    public enum ChangedBy : int
    {
        DriverEntered = 0,
        SystemCalculated = 1,
        DriverModified = 2
    }
}
