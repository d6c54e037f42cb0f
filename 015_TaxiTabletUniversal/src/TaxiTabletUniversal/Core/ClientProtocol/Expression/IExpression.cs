using static TaxiTabletUniversal.Core.ClientProtocol.Expression.Notation;

namespace TaxiTabletUniversal.Core.ClientProtocol.Expression
{
    #region Interface (1) 

    /// <summary>
    /// Defines an expression, and provides methods to evaluate the expression.
    /// </summary>
    public interface IExpression
    {
        /// <summary>
        /// Evaluate the expression, using no variable table.  If the expression
        /// references any variables, they will not be resolved when using this
        /// method.
        /// </summary>
        /// <returns>The expression result.</returns>
        object Evaluate();

        /// <summary>
        /// Evaluate the expression, using the specified variables.  Expressions
        /// can include built in constants, as well as the user supplied values
        /// in the <paramref name="variables"/> dictionary.  Any constants in the
        /// expression take precedence over values in the dictionary.
        /// </summary>
        /// <param name="variables">A collection of variables to be referenced
        /// by the expression.  Variables defined in the expression are resolved
        /// using this dictionary.</param>
        /// <returns>The expression result.</returns>
        object Evaluate(IVariableProvider variables);

        /// <summary>
        /// Returns the text representation of the expression that was compiled.
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Lists the variables that are referenced by this expression.
        /// </summary>
        VariableToken[] ReferencedVariables { get; }

        /// <summary>
        /// Lists the operators that are referenced by this expression.
        /// </summary>
        OperatorToken[] ReferencedOperators { get; }

        /// <summary>
        /// Lists the values that are referenced by this expression.
        /// </summary>
        ValueToken[] ReferencedValues { get; }
    }
    #endregion Interface 
}
