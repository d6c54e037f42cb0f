/*
 * Print text styles that combine bitwise, with None as the empty set.
 */
using System;

namespace TaxiTabletUniversal.Core.Devices
{
    [Flags]
    public enum PrintStyle
    {
        None = 0,
        Bold = 1
    }
}
