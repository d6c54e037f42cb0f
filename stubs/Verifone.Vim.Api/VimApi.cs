// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Verifone.Vim.Api.Common;
using Verifone.Vim.Api.Common.PaymentInstrumentData;
using Verifone.Vim.Api.Common.TransactionTotals;
using Verifone.Vim.Api.Configuration;
using Verifone.Vim.Api.Listeners;
using Verifone.Vim.Api.Parameters;
using Verifone.Vim.Api.Results;
using ReceiptData = Verifone.Vim.Api.Common.Receipt.Receipt;

namespace Verifone.Vim.Api
{
    public interface IVimApi
    {
        void Login(LoginParameters parameters, ILoginResultListener listener);
        void Logout(LogoutParameters parameters, ILogoutResultListener listener);
        void StartReconciliation(ReconciliationParameters parameters, IReconciliationResultListener listener);
        void GetCardInfo(CardInfoParameters parameters, ICardInfoResultListener listener);
        void StartTransaction(TransactionParameters parameters, ITransactionResultListener listener);
        void StartAdmin(AdminParameters parameters, IAdminResultListener listener);
        void TransactionStatus(TransactionStatusParameters parameters, ITransactionStatusResultListener listener);
        void Abort(AbortParameters parameters);
        void ResetContext(ResetContextParameters parameters, IResetContextResultListener listener);
    }

    /// <summary>
    /// The terminal of the stand-in: it reads the card it is given (PresentedCard), approves every
    /// purchase for the amount asked, takes back a reversal of a purchase it approved, and keeps
    /// its transactions for status queries and reconciliation. Every answer goes to the listener
    /// on a pool thread, as the terminal's answers arrive.
    /// </summary>
    public class StandInTerminal : ITerminal, IVimApi
    {
        private readonly VimConfig _config;
        private readonly ConcurrentDictionary<string, TransactionResult> _byServiceId = new();
        private int _sequence;
        private bool _loggedIn;
        private ITransactionResultListener _pendingListener;
        private TransactionParameters _pending;

        public StandInTerminal(VimConfig config)
        {
            _config = config;
            Information = new TerminalInformation.TerminalInformation { SerialNumber = "VIM-1", TerminalId = "1", Model = "VIM stand-in" };
        }

        public TerminalInformation.TerminalInformation Information { get; }

        /// <summary>
        /// The card the customer presents at the next card read.
        /// </summary>
        public static CardData PresentedCard { get; set; } = new CardData { MaskedPan = "411111******1111", PaymentBrand = "VISA" };

        public IVimApi GetVimApi(IVimApiListener listener) => this;

        private static void Answer(Action answer) => Task.Run(answer);

        public void Login(LoginParameters parameters, ILoginResultListener listener)
        {
            _loggedIn = parameters != null;
            Answer(() =>
            {
                if (parameters == null)
                    listener.OnFailure(new LoginFailureResult { Error = FailureErrorType.INVALID_PARAMETERS });
                else
                    listener.OnSuccess(new LoginResult { TerminalSoftwareManufacturer = "Verifone", TerminalSoftwareName = "VIM", TerminalSoftwareVersion = "1.0.0" });
            });
        }

        public void Logout(LogoutParameters parameters, ILogoutResultListener listener)
        {
            _loggedIn = false;
            Answer(() => listener.OnSuccess(new LogoutResult()));
        }

        public void GetCardInfo(CardInfoParameters parameters, ICardInfoResultListener listener)
        {
            Answer(() =>
            {
                if (!_loggedIn)
                    listener.OnFailure(new CardInfoFailureResult { Error = FailureErrorType.NOT_LOGGED_IN });
                else
                    listener.OnSuccess(new CardInfoResult { PaymentInstrumentData = new PaymentInstrumentData { CardData = PresentedCard } });
            });
        }

        public void StartTransaction(TransactionParameters parameters, ITransactionResultListener listener)
        {
            _pending = parameters;
            _pendingListener = listener;
            Answer(() =>
            {
                // An abort that came first leaves nothing pending to answer.
                if (Interlocked.CompareExchange(ref _pending, null, parameters) != parameters)
                    return;
                if (!_loggedIn)
                {
                    listener.OnFailure(Failure(parameters, FailureErrorType.NOT_LOGGED_IN));
                    return;
                }
                if (parameters.TransactionType == TransactionType.REFUND)
                {
                    var original = _byServiceId.Values.FirstOrDefault(t => t.TransactionType == TransactionType.PURCHASE
                        && t.TerminalTransactionId.Id == parameters.TerminalTransactionId.Id);
                    if (original == null || parameters.Amount > original.AuthorizedAmount)
                    {
                        listener.OnFailure(Failure(parameters, FailureErrorType.NOT_FOUND));
                        return;
                    }
                    listener.OnSuccess(Record(parameters, original.EcrTransactionId, original.PaymentInstrumentData));
                    return;
                }
                listener.OnSuccess(Record(parameters, parameters.EcrTransactionId, new PaymentInstrumentData { CardData = PresentedCard }));
            });
        }

        private TransactionResult Record(TransactionParameters parameters, TransactionId ecrTransactionId, PaymentInstrumentData card)
        {
            int seq = Interlocked.Increment(ref _sequence);
            var now = DateTime.UtcNow;
            var result = new TransactionResult
            {
                TransactionType = parameters.TransactionType,
                ServiceId = parameters.ServiceId,
                EcrId = parameters.EcrId,
                TerminalId = Information.TerminalId,
                TerminalTransactionId = new TransactionId(seq.ToString(), now),
                EcrTransactionId = ecrTransactionId,
                AcquirerTransactionId = new TransactionId("A" + seq, now),
                AuthorizedAmount = parameters.Amount,
                ApprovalCode = seq.ToString("D6"),
                PaymentInstrumentData = card,
            };
            result.Receipts.Add(new ReceiptData
            {
                SignatureRequired = false,
                Content = new Content { Text = new Text { PlainText = $"{parameters.TransactionType}\n{card.CardData.PaymentBrand} {card.CardData.MaskedPan}\nAMOUNT {(parameters.Currency ?? _config.DefaultCurrency)} {parameters.Amount:0.00}\nAPPROVED {result.ApprovalCode}" } }
            });
            _byServiceId[parameters.ServiceId] = result;
            return result;
        }

        private TransactionFailureResult Failure(TransactionParameters parameters, FailureErrorType error) => new TransactionFailureResult
        {
            Error = error,
            TransactionType = parameters.TransactionType,
            ServiceId = parameters.ServiceId,
            TerminalId = Information.TerminalId,
            EcrTransactionId = parameters.EcrTransactionId ?? parameters.TerminalTransactionId,
            TerminalTransactionId = parameters.TerminalTransactionId ?? new TransactionId("", DateTime.UtcNow),
        };

        public void Abort(AbortParameters parameters)
        {
            var pending = Interlocked.Exchange(ref _pending, null);
            if (pending != null)
                Answer(() => _pendingListener.OnFailure(Failure(pending, FailureErrorType.ABORTED_BY_ECR)));
        }

        public void TransactionStatus(TransactionStatusParameters parameters, ITransactionStatusResultListener listener)
        {
            Answer(() =>
            {
                if (_byServiceId.TryGetValue(parameters.ReferenceServiceId ?? "", out var result))
                    listener.OnSuccess(new TransactionStatusResult { IsTransactionSuccess = true, TerminalId = Information.TerminalId, TransactionResult = result });
                else
                    listener.OnFailure(new TransactionStatusFailureResult { Error = FailureErrorType.NOT_FOUND, AdditionalReason = parameters.ReferenceServiceId });
            });
        }

        /// <summary>
        /// Purchases less reversals, per card brand.
        /// </summary>
        public void StartReconciliation(ReconciliationParameters parameters, IReconciliationResultListener listener)
        {
            var totals = _byServiceId.Values
                .GroupBy(t => t.PaymentInstrumentData.CardData.PaymentBrand)
                .Select(g => new TransactionTotal
                {
                    CardBrand = g.Key,
                    HostReconciliationId = Information.TerminalId,
                    PaymentCurrency = _config.DefaultCurrency,
                    PaymentTotals = g.GroupBy(t => t.TransactionType == TransactionType.PURCHASE ? TransactionTotalType.DEBIT : TransactionTotalType.CREDIT)
                        .Select(tt => new PaymentTotal { TransactionTotalType = tt.Key, TransactionCount = tt.Count(), TransactionAmount = tt.Sum(t => t.AuthorizedAmount) })
                        .ToList()
                }).ToList();
            if (parameters.ReconciliationType == ReconciliationType.END_OF_DAY)
                _byServiceId.Clear();
            Answer(() => listener.OnSuccess(new ReconciliationResult { ReconciliationType = parameters.ReconciliationType, TransactionTotals = totals }));
        }

        public void StartAdmin(AdminParameters parameters, IAdminResultListener listener)
        {
            Answer(() => listener.OnSuccess(new AdminResult { ServiceIdentification = parameters.ServiceIdentification }));
        }

        public void ResetContext(ResetContextParameters parameters, IResetContextResultListener listener)
        {
            Interlocked.Exchange(ref _pending, null);
            Answer(() => listener.OnSuccess(new ResetContextResult()));
        }
    }
}
