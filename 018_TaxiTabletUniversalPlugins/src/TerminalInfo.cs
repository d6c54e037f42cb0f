/*
 * Collects a payment terminal's status, payment details, rejection code and identifier strings,
 * each nullable except the status.
 */
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Plugins
{
    public class TerminalInfo
    {
        public Link2500POSStatus link2500POSStatus { get; set; }
        public PaymentDetails? TerminalPayment { get; set; }

        public int? RejectionCode { get; set; }
        public string? TerminalID { get; set; }
        public string? AcquirerMerchantID { get; set; }
        public string? ResponseCode { get; set; }
        public string? AID { get; set; }
        public string? MID { get; set; }
    }

}
