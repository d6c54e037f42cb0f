/*
 * Defines a field whose value comes from an infix expression text compiled against the field's
 * template, with expressions read-only by default, plus a numeric variant that converts the result
 * to decimal. The compiled expression is cached and dropped whenever the text or the template
 * changes, so the next evaluation recompiles it. State read by LoadState overrides evaluation
 * until a later Load clears it. Any exception during compiling or evaluating yields an empty
 * string.
 */
using System.Xml.Linq;
using TaxiTabletUniversal.Core.ClientProtocol.Expression;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    //NOTE DEPRECATED ON SERVER SIDE, should use ExpressionStep instead, otherwise should just come from PriceTariff e.g. TimeDistanceRateCalc expressions.
    /// <summary>
    /// An expression, usually anther field or constant. Example: Expression->"Field.TimeAndDistance.DistanceRate * 2"
    /// </summary>
    public abstract class ExpressionField : Field
    {
        private const string _XmlExpressionAttribute = "expression";


        private IExpression? _expression;
        private object? _loadedState;


        private string _expressionText = "";

        public ExpressionField()
        {
            _IsReadOnlyExpression.Default = true;
        }

        public ExpressionField(string? id)
            : base(id)
        {
            _IsReadOnlyExpression.Default = true;
        }

        /// <summary>
        /// A failed expression shows as empty text, because TryEvaluateExpression returns an empty
        /// string in that case.
        /// </summary>
        public override string UnformattedValue => Evaluate()!.ToString() ?? "";

        public override object? this[string variableName]
        {
            get
            {
                return variableName switch
                {
                    XmlValueAttribute => Evaluate(),
                    _XmlExpressionAttribute => _expressionText,
                    _ => base[variableName]
                };
            }
            set => base[variableName] = value;
        }

        public override Template? Template
        {
            get { return base.Template; }
            set
            {
                base.Template = value;
                // The compiled expression is bound to the old template, so dropping it forces a
                // recompile against the new one.
                _expression = null;
            }
        }

        public string ExpressionText
        {
            get { return _expressionText; }
            set
            {
                // Only a real change drops the cache, so assigning the same text again keeps the
                // compiled expression.
                if (_expressionText != value)
                {
                    _expressionText = value;
                    _expression = null;
                }
            }
        }

        public override bool IsCompleted => true;

        public override object ObjectValue => Evaluate()!;

        public override string FormattedValue => Evaluate()!.ToString() ?? "";

        public override string DisplayDetails()
        {
            return _expressionText ?? "";
        }

        public override bool Has(string variableName)
        {
            return variableName switch
            {
                XmlValueAttribute => true,
                _XmlExpressionAttribute => true,
                _ => base.Has(variableName)
            };
        }

        public override void Load(XElement fieldElement)
        {
            base.Load(fieldElement);
            // Calling Load after LoadState discards that state, so evaluation falls back to the
            // newly loaded expression.
            _loadedState = null;
            _expressionText = (string)fieldElement.Attribute(_XmlExpressionAttribute)!;
        }

        public override void Save(XElement fieldElement)
        {
            base.Save(fieldElement);
            fieldElement.SetAttributeValue(_XmlExpressionAttribute, _expressionText);
        }

        public override void LoadState(XElement fieldElement)
        {
            // Evaluate then returns this stored text as a string instead of computing the
            // expression; a saved "12.5" comes back as the string "12.5".
            _loadedState = fieldElement.Value;
        }

        public override void SaveState(XElement fieldElement)
        {
            // Writes the current result, whether loaded state or a fresh evaluation, so a
            // SaveState then LoadState round trip keeps the same text.
            fieldElement.Value = ObjectValue?.ToString() ?? "";
        }

        public override void UpdateDisplayFields()
        {
            RaisePropertyChanged(() => FormattedValue);
            RaisePropertyChanged(() => UnformattedValue);
        }

        public object? Evaluate()
        {
            return _loadedState ?? TryEvaluateExpression();
        }

        private object? TryEvaluateExpression()
        {
            try
            {
                // Compiles only when nothing is cached, using the operator set from
                // Notation.Operators.
                _expression ??= _expression = new InfixNotation().Compile(_expressionText, _template, Notation.Operators);
                return _expression.Evaluate();
            }
            catch (Exception)
            {
                return "";
            }
        }
    }

    /// <summary>
    /// An expression, usually anther field or constant. Example: Expression->"Field.TimeAndDistance.DistanceRate * 2"
    /// </summary>
    [EditorDescription("Number Expression")]
    public class NumberExpressionField : ExpressionField, INumber
    {
        public NumberExpressionField()
            : this(null)
        {
        }

        public NumberExpressionField(string? id)
            : base(id)
        {
        }

        public override bool IsUserInputField => false;

        /// <summary>
        /// Convert.ToDecimal gives zero for a null result, parses loaded text with the current
        /// culture, and throws FormatException on the empty string returned by a failed evaluation.
        /// </summary>
        public decimal Value => Convert.ToDecimal(Evaluate());
    }
}
