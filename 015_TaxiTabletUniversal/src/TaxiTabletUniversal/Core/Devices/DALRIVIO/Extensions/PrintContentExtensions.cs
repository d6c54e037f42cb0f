/*
 * Turns byte-array print content into strings with a caller-chosen encoding.
 */
using System.Linq;
using System.Collections.Generic;
using System.Text;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Extensions;

internal static class PrintContentExtensions
{
    internal static List<string>? ToList(this List<byte[]> data, Encoding encoding)
    {
        // A null list yields null rather than an empty list.
        if (data is null)
        {
            return null;
        }

        return data.Select(x => encoding.GetString(x))
                   .ToList();
    }
}
