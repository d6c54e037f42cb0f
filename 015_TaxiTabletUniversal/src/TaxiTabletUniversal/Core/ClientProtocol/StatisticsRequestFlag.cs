/*
 * Bits for a statistics request: an area number is included, or the request is for hotzones.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
    #region StatsRequestFlag
    [Flags]
    public enum StatisticsRequestFlag : int
    {
        AreaNumberPresent = 0x01,
        HotzoneRequest = 0x02,
    }

    #endregion
}
