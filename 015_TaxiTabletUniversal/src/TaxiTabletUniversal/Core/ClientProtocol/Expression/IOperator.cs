namespace TaxiTabletUniversal.Core.ClientProtocol.Expression
{
    /// <summary>
    /// Defines an operator that can be executed on a set of arguments.
    /// </summary>
    public interface IOperator
    {
        /// <summary>
        /// The number of parameters the operator takes.
        /// </summary>
        int ParameterCount { get; }

        /// <summary>
        /// Execute the operator with the supplied arguments.
        /// </summary>
        /// <param name="arguments">The operator arguments.</param>
        /// <returns>The operator result.</returns>
        object Execute(object[] arguments);
    }
}
