/*
 * Completion state of a field: not needed, still required, or done.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    public enum RequiresCompleting : int
    {
        NotRequired = 0,
        Required = 1,
        Completed = 2
    }
}
