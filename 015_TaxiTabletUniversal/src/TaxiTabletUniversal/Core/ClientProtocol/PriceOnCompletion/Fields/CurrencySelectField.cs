/*
 * Defines a select field whose decimal options display as currency. The field's summed value is
 * formatted with the current culture's currency format, and the options it creates put their
 * amount, via ToCurrencyString, in front of any label.
 */
using System.Xml.Serialization;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{

    /// <summary>
    /// A Currency Field can hold one on several options set as <see cref="DecimalSelectField.Value"/>
    /// </summary>
    [EditorDescription("Currency Select")]
    public class CurrencySelectField : DecimalSelectField, ICurrency, INumber
    {
        public CurrencySelectField()
            : this(null)
        {
        }

        public CurrencySelectField(string? id)
            : base(id)
        {
        }

        public override OptionField.Option CreateOption()
        {
            return new CurrencyOption();
        }

        /// <summary>
        /// The c specifier takes its symbol and decimal places from the current culture;
        /// UnformattedValue keeps the plain decimal text.
        /// </summary>
        public override string FormattedValue => $"{Value:c}";

        public override string UnformattedValue => Value.ToString();

        protected class CurrencyOption : DecimalOption
        {
            public override string FormattedText
            {
                get
                {
                    if (!string.IsNullOrEmpty(Text))
                        return $"{Value.ToCurrencyString()} : {Text}";
                    return Value.ToCurrencyString();
                }
            }
        }
    }
}
