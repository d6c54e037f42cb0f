/*
 * Transaction kinds, inquiry or purchase, with INQ = 0 as the default value.
 */
namespace TaxiTabletUniversal.Core.Payment
{
    public enum TransactionType
    {
        INQ, // Inquiry
        PUR, // Purchase  
    }
}
