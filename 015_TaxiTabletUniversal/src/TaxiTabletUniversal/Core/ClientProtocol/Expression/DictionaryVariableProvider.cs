/*
 * Stores variables by name, ignoring case, and falls back to an optional parent provider for names
 * it lacks, so providers can be chained level by level.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace TaxiTabletUniversal.Core.ClientProtocol.Expression
{
    public class DictionaryVariableProvider : IVariableProvider
    {
        private readonly Dictionary<string, object> _Dictionary =
            new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public IVariableProvider ParentProvider { get; set; }

        public object this[string variableName]
        {
            get
            {
                // A name missing here and in every parent yields null rather than an exception.
                _ = TryGetValue(variableName, out var value);
                return value;
            }
            // Writes only to this level, so a parent's value with the same name is shadowed, not
            // changed.
            set => _Dictionary[variableName] = value;
        }

        public bool Has(string variableName)
        {
            return _Dictionary.ContainsKey(variableName) || (ParentProvider?.Has(variableName) ?? false);
        }

        public bool TryGetValue(string variableName, [NotNullWhen(true)] out object value)
        {
            // The == true comparison treats a missing parent as not found.
            return _Dictionary.TryGetValue(variableName, out value) ||
                   ParentProvider?.TryGetValue(variableName, out value) == true;
        }
    }
}
