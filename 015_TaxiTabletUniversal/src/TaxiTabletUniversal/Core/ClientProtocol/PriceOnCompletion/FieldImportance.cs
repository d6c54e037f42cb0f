/*
 * How prominently a price-on-completion field is shown, ranging from normal to error.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion
{
    public enum FieldImportance : int
    {
        Normal = 0,
        Highlight = 1,
        Note = 2,
        Approved = 3,
        Error = 4
    }
}
