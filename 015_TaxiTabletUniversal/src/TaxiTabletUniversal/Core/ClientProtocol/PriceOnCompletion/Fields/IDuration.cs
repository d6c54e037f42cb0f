namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    /// <summary>
    /// Marks a field whose value is a duration.
    /// </summary>
    public interface IDuration
    {
    }
}
