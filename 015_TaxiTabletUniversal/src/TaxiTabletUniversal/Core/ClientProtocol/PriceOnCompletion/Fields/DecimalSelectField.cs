/*
 * Defines a field whose value is picked from decimal options, each of which has an amount and a
 * checked flag. Reading Value sums the amounts of the checked options. Setting Value checks the
 * options whose amount matches and unchecks the rest, so the value and the flags are one shared
 * state. Each option saves and loads its amount as an XML attribute in the invariant culture, and
 * can also report an evaluated value computed by its owning field.
 */
using System.Globalization;
using System.Xml.Linq;

using CommunityToolkit.Mvvm.ComponentModel;




namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    /// <summary>
    /// An Amount Field can hold one on several options set as <see cref="Value"/>
    /// </summary>
    public abstract class DecimalSelectField : OptionField
    {
        public DecimalSelectField()
            : this(null)
        {
        }

        public DecimalSelectField(string? id)
            : base(id)
        {
        }

        /// <summary>
        /// Every id except "tipopt", in any letter case, counts as user input.
        /// </summary>
        public override bool IsUserInputField => !string.Equals(Id, "tipopt", StringComparison.OrdinalIgnoreCase);


        /// <summary>
        /// Can be set to allow prices to be adjusted at run-time
        /// </summary>
        public decimal Value
        {
            // Entries that are not DecimalOption add zero. With options of 2.50 and 1.00 both
            // checked the value is 3.50, and with none checked it is 0.
            get => Options.Sum(x => x is DecimalOption o && o.Checked ? o.Value : decimal.Zero);
            set
            {
                // Every option whose amount equals the value becomes checked, so duplicates are
                // all checked together, and a value that matches no option clears every option.
                foreach (DecimalOption o in Options)
                    o.Checked = o.Value == value;
            }
        }

        public override void UpdateDisplayFields()
        {
            base.UpdateDisplayFields();
        }

        public override Option CreateOption()
        {
            return new DecimalOption();
        }

        public override object? this[string variableName]
        {
            get
            {
                return variableName switch
                {
                    XmlValueAttribute => Value,
                    _ => base[variableName],
                };
            }
            set => base[variableName] = value;
        }

        public override string FormattedValue => Value.ToString();

        public override string UnformattedValue => Value.ToString();

        public override object ObjectValue => Value;

        public class DecimalOption : Option
        {
            public decimal Value { get; set; }

            /// <summary>
            /// Parses the text of the owning field's evaluation of Value with the current culture;
            /// a missing owner, a null result or unparsable text gives zero.
            /// </summary>
            public decimal EvaluatedValue => decimal.TryParse(OptionField?.EvaluateOptionValue(Value)?.ToString(), out decimal r) ? r : decimal.Zero;

            public override string ValueText => Value.ToString();

            public override string FormattedText
            {
                // With no format the label is shown. A format containing evaluatedvalue, in any
                // case, shows only the evaluated number. Any other format string is shown as
                // literal text.
                get =>
                    string.IsNullOrWhiteSpace(ValueFormat) ? Text :
                    ValueFormat.ToLower().Contains("evaluatedvalue") ? EvaluatedValue.ToString() :
                    ValueFormat;
            }

            public override void UpdateDisplayFields()
            {
                base.UpdateDisplayFields();
            }

            public override object? this[string variableName]
            {
                get
                {
                    return variableName switch
                    {
                        "evaluatedvalue" => OptionField?.EvaluateOptionValue(Value),
                        _ => base[variableName],
                    };
                }
                set => base[variableName] = value;
            }

            public override bool Has(string variableName)
            {
                return variableName switch
                {
                    "evaluatedvalue" => true,
                    _ => base.Has(variableName),
                };
            }

            public override void Load(XElement node)
            {
                base.Load(node);
                Value = decimal.TryParse(node.Attribute(Field.XmlValueAttribute)?.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal number) ? number : decimal.Zero;
            }

            public override void Save(XElement choiceElement)
            {
                base.Save(choiceElement);
                // Written with the invariant culture, so it reads back through the
                // invariant-culture Load.
                choiceElement.SetAttributeValue(Field.XmlValueAttribute, Value.ToString(CultureInfo.InvariantCulture));
            }

            public override void ParseValue(string text)
            {
                // Unlike Load, this parses with the current culture and default number styles, and
                // text that fails to parse gives zero.
                Value = decimal.TryParse(text, out decimal number) ? number : decimal.Zero;
            }
        }
    }
}
