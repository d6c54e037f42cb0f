// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
using System;
using System.Collections.Generic;
using Verifone.Vim.Api.Common;
using Verifone.Vim.Api.Common.Loyalty;

namespace Verifone.Vim.Api.Parameters
{
    /// <summary>
    /// Every request names the ECR that sends it; Build throws ArgumentException without it.
    /// </summary>
    public abstract class BaseParameters
    {
        public string EcrId { get; internal set; }

        internal void Check()
        {
            if (string.IsNullOrWhiteSpace(EcrId))
                throw new ArgumentException("EcrId is required");
        }
    }

    public abstract class BaseBuilder<TBuilder, TParameters> where TBuilder : BaseBuilder<TBuilder, TParameters> where TParameters : BaseParameters, new()
    {
        protected readonly TParameters _parameters = new TParameters();

        public TBuilder EcrId(string ecrId) { _parameters.EcrId = ecrId; return (TBuilder)this; }

        public virtual TParameters Build()
        {
            _parameters.Check();
            return _parameters;
        }
    }

    public class LoginParameters : BaseParameters
    {
        public string SoftwareManufacturer { get; internal set; }
        public string SoftwareName { get; internal set; }
        public string SoftwareVersion { get; internal set; }
        public LanguageType EcrLanguage { get; internal set; }
        public string EcrSerial { get; internal set; }
        public List<EcrCapabilitiesType> EcrCapabilities { get; } = new List<EcrCapabilitiesType>();
        public int EcrPrinterLineLength { get; internal set; }

        public class Builder : BaseBuilder<Builder, LoginParameters>
        {
            public Builder SoftwareManufacturer(string value) { _parameters.SoftwareManufacturer = value; return this; }
            public Builder SoftwareName(string value) { _parameters.SoftwareName = value; return this; }
            public Builder SoftwareVersion(string value) { _parameters.SoftwareVersion = value; return this; }
            public Builder EcrLanguage(LanguageType value) { _parameters.EcrLanguage = value; return this; }
            public Builder EcrSerial(string value) { _parameters.EcrSerial = value; return this; }
            public Builder AddEcrCapability(EcrCapabilitiesType value) { _parameters.EcrCapabilities.Add(value); return this; }
            public Builder EcrPrinterLineLength(int value) { _parameters.EcrPrinterLineLength = value; return this; }
        }
    }

    public class LogoutParameters : BaseParameters
    {
        public class Builder : BaseBuilder<Builder, LogoutParameters> { }
    }

    public class ReconciliationParameters : BaseParameters
    {
        public ReconciliationType ReconciliationType { get; internal set; }

        public class Builder : BaseBuilder<Builder, ReconciliationParameters>
        {
            public Builder ReconciliationType(ReconciliationType value) { _parameters.ReconciliationType = value; return this; }
        }
    }

    public class TransactionParameters : BaseParameters
    {
        private static int _lastServiceId;

        public TransactionType TransactionType { get; internal set; }
        /// <summary>Identifies the request; a status query names it.</summary>
        public string ServiceId { get; } = System.Threading.Interlocked.Increment(ref _lastServiceId).ToString();
        public TransactionId EcrTransactionId { get; internal set; }
        public TransactionId TerminalTransactionId { get; internal set; }
        public string TerminalId { get; internal set; }
        public decimal Amount { get; internal set; }
        public CurrencyType? Currency { get; internal set; }

        public class PurchaseBuilder : BaseBuilder<PurchaseBuilder, TransactionParameters>
        {
            public PurchaseBuilder() { _parameters.TransactionType = TransactionType.PURCHASE; }
            public PurchaseBuilder EcrTransactionId(TransactionId value) { _parameters.EcrTransactionId = value; return this; }
            public PurchaseBuilder Amount(decimal value) { _parameters.Amount = value; return this; }
            public PurchaseBuilder Currency(CurrencyType value) { _parameters.Currency = value; return this; }

            public override TransactionParameters Build()
            {
                if (_parameters.EcrTransactionId == null || _parameters.Amount <= 0)
                    throw new ArgumentException("A purchase needs a transaction id and a positive amount");
                return base.Build();
            }
        }

        /// <summary>
        /// A reversal names the terminal's transaction it takes back.
        /// </summary>
        public class ReversalBuilder : BaseBuilder<ReversalBuilder, TransactionParameters>
        {
            public ReversalBuilder() { _parameters.TransactionType = TransactionType.REFUND; }
            public ReversalBuilder TerminalId(string value) { _parameters.TerminalId = value; return this; }
            public ReversalBuilder TerminalTransactionId(TransactionId value) { _parameters.TerminalTransactionId = value; return this; }
            public ReversalBuilder Amount(decimal value) { _parameters.Amount = value; return this; }

            public override TransactionParameters Build()
            {
                if (_parameters.TerminalTransactionId == null)
                    throw new ArgumentException("A reversal needs the terminal transaction id");
                return base.Build();
            }
        }
    }

    public class TransactionStatusParameters : BaseParameters
    {
        public string ReferenceServiceId { get; internal set; }

        public class Builder : BaseBuilder<Builder, TransactionStatusParameters>
        {
            public Builder ReferenceServiceId(string value) { _parameters.ReferenceServiceId = value; return this; }
        }
    }

    public class AbortParameters : BaseParameters
    {
        public class Builder : BaseBuilder<Builder, AbortParameters> { }
    }

    public class ResetContextParameters : BaseParameters
    {
        public class Builder : BaseBuilder<Builder, ResetContextParameters> { }
    }

    public class CardInfoParameters : BaseParameters
    {
        public TransactionId EcrTransactionId { get; internal set; }
        public LoyaltyHandlingType LoyaltyHandling { get; internal set; }

        public class Builder : BaseBuilder<Builder, CardInfoParameters>
        {
            public Builder EcrTransactionId(TransactionId value) { _parameters.EcrTransactionId = value; return this; }
            public Builder LoyaltyHandling(LoyaltyHandlingType value) { _parameters.LoyaltyHandling = value; return this; }
        }
    }

    public class AdminParameters : BaseParameters
    {
        public ServiceIdentificationType ServiceIdentification { get; internal set; }

        public class Builder : BaseBuilder<Builder, AdminParameters>
        {
            public Builder ServiceIdentification(ServiceIdentificationType value) { _parameters.ServiceIdentification = value; return this; }
        }
    }
}
