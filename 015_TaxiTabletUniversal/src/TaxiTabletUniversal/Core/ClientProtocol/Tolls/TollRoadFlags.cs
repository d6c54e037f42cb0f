/*
 * Byte bits saying whether the driver or the owner pays a toll.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    [Flags]
    public enum TollRoadFlags : byte
    {
        DriverSurcharge = 0x01,
        OwnerSurcharge = 0x02
    };
}
