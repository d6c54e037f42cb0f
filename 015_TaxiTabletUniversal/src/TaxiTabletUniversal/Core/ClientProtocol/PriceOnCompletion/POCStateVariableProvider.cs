/*
 * Process-wide singleton, reached through Instance, that answers variable lookups from a
 * case-insensitive dictionary. The dictionary starts with IsTablet and IsUserDriver set to true,
 * and the indexer can add or replace values.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using TaxiTabletUniversal.Core.ClientProtocol.Expression;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion
{
    public class POCStateVariableProvider : IVariableProvider
    {
        private POCStateVariableProvider()
        {
            // The dictionary is a field initializer, so it exists before this body runs even
            // though it is declared further down.
            this._CaseInsensitiveVariableDictionary["IsTablet"] = true;
            this._CaseInsensitiveVariableDictionary["IsUserDriver"] = true;
        }

        public object this[string variableName]
        {
            get
            {
                object result;
                _CaseInsensitiveVariableDictionary.TryGetValue(variableName, out result);
                return result;
            }
            set
            {
                this._CaseInsensitiveVariableDictionary[variableName] = value;
            }
        }

        public bool Has(string variableName)
        {
            // A key stored with a null value counts as absent here, whereas TryGetValue reports it
            // as present.
            return this[variableName] != null;
        }

        public bool TryGetValue(string variableName, [NotNullWhen(true)] out object value)
        {
            return this._CaseInsensitiveVariableDictionary.TryGetValue(variableName, out value);
        }

        readonly Dictionary<string, object> _CaseInsensitiveVariableDictionary = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase);

        public static POCStateVariableProvider Instance { get; } = new POCStateVariableProvider();
    }
}
