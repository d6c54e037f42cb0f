/*
 * Exposes a read-only currency amount computed from an expression: Value converts the result of
 * Evaluate() to decimal on every read, and both text forms format that same value with the flag
 * set to true.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    [EditorDescriptionAttribute(description: "Currency Expression")]
    public class CurrencyExpressionField : ExpressionField, ICurrency
    {
        public CurrencyExpressionField()
            : this(null)
        {
        }

        public CurrencyExpressionField(string id)
            : base(id)
        {
        }

        public override string FormattedValue => Value.ToCurrencyString(true);

        public override string UnformattedValue => Value.ToCurrencyString(true);

        public override bool IsUserInputField => false;

        public decimal Value => Convert.ToDecimal(Evaluate());

        /// <summary>
        /// Value has no setter to raise change notices, so callers must invoke this after inputs
        /// change for bindings to re-read the three texts.
        /// </summary>
        public override void UpdateDisplayFields()
        {
            RaisePropertyChanged(() => FormattedValue);
            RaisePropertyChanged(() => UnformattedValue);
            RaisePropertyChanged(() => DisplayText);
        }
    }
}
