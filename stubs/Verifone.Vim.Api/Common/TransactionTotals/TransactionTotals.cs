// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
using System.Collections.Generic;

namespace Verifone.Vim.Api.Common.TransactionTotals
{
    public enum TransactionTotalType { DEBIT, CREDIT }

    public class PaymentTotal
    {
        public TransactionTotalType TransactionTotalType { get; set; }
        public int TransactionCount { get; set; }
        public decimal TransactionAmount { get; set; }
    }

    public class TransactionTotal
    {
        public PaymentInstrumentType PaymentInstrumentType { get; set; }
        public string HostReconciliationId { get; set; }
        public string CardBrand { get; set; }
        public CurrencyType PaymentCurrency { get; set; }
        public List<PaymentTotal> PaymentTotals { get; set; } = new List<PaymentTotal>();
    }
}
