/*
 * Bits classing a toll trigger as distance compensation, a levy, or return to boundary.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    [Flags]
    public enum TollTriggerFlags : uint
    {
        DistanceCompensation = 0x00000001,
        Levy = 0x00000002,
        ReturnToBoundary = 0x00000004
    };
}
