namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    /// <summary>
    /// Marks a field whose value is a percentage.
    /// </summary>
    public interface IPercentage
    {
    }
}
