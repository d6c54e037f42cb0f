/*
 * Named variable store for expressions; the out value from TryGetValue is non-null whenever it
 * returns true.
 */
using System.Diagnostics.CodeAnalysis;

namespace TaxiTabletUniversal.Core.ClientProtocol.Expression
{
    public interface IVariableProvider
    {
        object this[string variableName] { get; set; }
        bool Has(string variableName);
        bool TryGetValue(string variableName, [NotNullWhen(true)] out object value);
    }
}
