namespace TaxiTabletUniversal.Core.ClientProtocol.Expression
{
    /// <summary>
    /// Defines the precedence of an operator.
    /// </summary>
    public interface IOperatorPrecedence
    {
        /// <summary>
        /// The precedence of the operator.
        /// </summary>
        int Precedence { get; }
    }
}
