/*
 * Defines an editable currency input as a NumberField with fixed numeric settings, shown rounded
 * for display and unrounded while being edited.
 */
using System.Linq.Expressions;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    [EditorDescriptionAttribute(description: "Currency")]
    public class CurrencyField : NumberField, ICurrency
    {
        public CurrencyField()
            : this(null)
        {
        }

        public CurrencyField(string id)
            : base(id, 0M, 9999.99M, 100M, 0.01M)
        {
        }

        /// <summary>
        /// FormattedValue and UnformattedValue both use RoundedValue but differ in the flag passed
        /// to ToCurrencyString; EditDisplayText uses UnroundedValue so the editor shows the entered
        /// value before rounding.
        /// </summary>
        public override string FormattedValue => RoundedValue.ToCurrencyString(false);
        public override string EditDisplayText => UnroundedValue.ToCurrencyString(true);
        public override string UnformattedValue => RoundedValue.ToCurrencyString(true);
    }
}
