/*
 * Holds one split's price text alongside the current culture's currency symbol, read on each
 * access.
 */
namespace TaxiTabletUniversal.Core.ViewModels
{
    public class SplitDetails
    {
        public string CurrencySymbol => AppState.CurrentCulture.NumberFormat.CurrencySymbol;
        public string Price { get; set; }

        public SplitDetails(string price)
        {
            Price = price;
        }
    }
}
