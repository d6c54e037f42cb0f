/*
 * Looks up, reads and writes variables across an ordered list of providers, and the first provider
 * in Providers that reports the name wins. Reads return null when no provider has the name. Writes
 * go only to a provider that already has the name and are dropped otherwise, so this class never
 * creates a variable.
 */
using System.Collections.Generic;

namespace TaxiTabletUniversal.Core.ClientProtocol.Expression
{
    public class ChainedVariableProvider : IVariableProvider
    {
        public object this[string variableName] {
            get {

                foreach (var provider in Providers)
                {
                    if (provider.Has(variableName))
                    {
                        return provider[variableName];
                    }
                }

                return null;

            }
            set
            {
                foreach (var provider in Providers)
                {
                    if (provider.Has(variableName))
                    {
                        provider[variableName] = value;
                        return;
                    }
                }
            }
        }

        public bool Has(string variableName)
        {
            foreach (var provider in Providers)
            {
                if (provider.Has(variableName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A provider that holds the name but stores null makes this return false, the same as a
        /// missing name.
        /// </summary>
        public bool TryGetValue(string variableName, [System.Diagnostics.CodeAnalysis.NotNullWhen(true)] out object? value)
        {
            value = this[variableName];
            return value != null;
        }

        public List<IVariableProvider> Providers = new List<IVariableProvider>();
    }
}
