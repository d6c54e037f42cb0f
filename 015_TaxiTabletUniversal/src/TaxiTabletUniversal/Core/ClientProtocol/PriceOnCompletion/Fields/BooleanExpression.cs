using System;
using TaxiTabletUniversal.Core.ClientProtocol.Expression;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    /// <summary>
    /// A field flag held as text: "true", "false" or an expression over the template's variables
    /// and the tablet state (IsTablet, IsUserDriver). Empty text, or text that fails to compile or
    /// evaluate, gives the default.
    /// </summary>
    public class BooleanExpression
    {
        private string _text = "";
        private IExpression? _expression;

        public bool Default { get; set; }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? "";
                _expression = null;
            }
        }

        public bool Evaluate(IVariableProvider? variables)
        {
            if (string.IsNullOrWhiteSpace(_text))
                return Default;

            if (bool.TryParse(_text, out bool flag))
                return flag;

            var provider = new ChainedVariableProvider();
            if (variables != null)
                provider.Providers.Add(variables);
            provider.Providers.Add(POCStateVariableProvider.Instance);

            try
            {
                _expression ??= new InfixNotation().Compile(_text, provider, Notation.Operators);
                return Convert.ToBoolean(_expression.Evaluate(provider));
            }
            catch (Exception)
            {
                return Default;
            }
        }
    }
}
