/*
 * Holds a payment's fare as a decimal, and its card and authorisation details, each left null
 * until set.
 */
namespace TaxiTabletUniversal.Plugins
{
    public class PaymentDetails
    {
        public decimal TotalFare { get; set; }

        public string? OperID { get; set; }

        public string? AccountType { get; set; }

        public string? TruncatedPan { get; set; }

        public string? StanAuth { get; set; }
    }
}
