using System.Collections.Generic;
using System.Linq;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Extensions;

public static class PropertyDictionaryExtensions
{
    /// <summary>
    /// The public readable properties of the object by name, as they go into a JSON request.
    /// </summary>
    public static Dictionary<string, object> ToPropertyDictionary(this object source)
    {
        return source.GetType().GetProperties()
            .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
            .ToDictionary(p => p.Name, p => p.GetValue(source));
    }
}
