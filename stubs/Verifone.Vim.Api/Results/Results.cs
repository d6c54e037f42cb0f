// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
using System.Collections.Generic;
using Verifone.Vim.Api.Common;
using Verifone.Vim.Api.Common.Loyalty;
using Verifone.Vim.Api.Common.TransactionTotals;

namespace Verifone.Vim.Api.Results
{
    public abstract class FailureResult
    {
        public FailureErrorType Error { get; set; }
        public string AdditionalReason { get; set; } = "";
        public override string ToString() => $"{GetType().Name}: Error={Error}, AdditionalReason={AdditionalReason}";
    }

    public class LoginResult
    {
        public string TerminalSoftwareManufacturer { get; set; }
        public string TerminalSoftwareName { get; set; }
        public string TerminalSoftwareVersion { get; set; }
    }

    public class LoginFailureResult : FailureResult { }

    public class LogoutResult { }

    public class LogoutFailureResult : FailureResult { }

    public class ReconciliationResult
    {
        public ReconciliationType ReconciliationType { get; set; }
        public List<TransactionTotal> TransactionTotals { get; set; } = new List<TransactionTotal>();
    }

    public class ReconciliationFailureResult : FailureResult { }

    public class TransactionResult
    {
        public TransactionType TransactionType { get; set; }
        public string ServiceId { get; set; }
        public string EcrId { get; set; }
        public string TerminalId { get; set; }
        public TransactionId TerminalTransactionId { get; set; }
        public TransactionId EcrTransactionId { get; set; }
        public TransactionId AcquirerTransactionId { get; set; }
        public decimal AuthorizedAmount { get; set; }
        public decimal TipAmount { get; set; }
        public decimal CashbackAmount { get; set; }
        public string ApprovalCode { get; set; }
        public Common.PaymentInstrumentData.PaymentInstrumentData PaymentInstrumentData { get; set; }
        public List<Common.Receipt.Receipt> Receipts { get; set; } = new List<Common.Receipt.Receipt>();

        public override string ToString() =>
            $"TransactionResult: TransactionType={TransactionType}, ServiceId={ServiceId}, EcrId={EcrId}, TerminalId={TerminalId}, TerminalTransactionId={TerminalTransactionId}, EcrTransactionId={EcrTransactionId}, AuthorizedAmount={AuthorizedAmount}, TipAmount={TipAmount}, ApprovalCode={ApprovalCode}";
    }

    public class TransactionFailureResult : FailureResult
    {
        public TransactionType TransactionType { get; set; }
        public string ServiceId { get; set; }
        public string TerminalId { get; set; }
        public TransactionId TerminalTransactionId { get; set; }
        public TransactionId EcrTransactionId { get; set; }
        public List<Common.Receipt.Receipt> Receipts { get; set; } = new List<Common.Receipt.Receipt>();
    }

    public class TransactionStatusResult
    {
        public bool IsTransactionSuccess { get; set; }
        public string TerminalId { get; set; }
        public TransactionResult TransactionResult { get; set; }
        public TransactionFailureResult TransactionFailureResult { get; set; }
    }

    public class TransactionStatusFailureResult : FailureResult { }

    public class CardInfoResult
    {
        public Common.PaymentInstrumentData.PaymentInstrumentData PaymentInstrumentData { get; set; }
        public List<LoyaltyAccount> LoyaltyAccounts { get; set; } = new List<LoyaltyAccount>();
    }

    public class CardInfoFailureResult : FailureResult { }

    public class AdminResult
    {
        public ServiceIdentificationType ServiceIdentification { get; set; }
        public override string ToString() => $"AdminResult: {ServiceIdentification}";
    }

    public class AdminFailureResult : FailureResult { }

    public class ResetContextResult { }

    public class ResetContextFailureResult : FailureResult { }
}
