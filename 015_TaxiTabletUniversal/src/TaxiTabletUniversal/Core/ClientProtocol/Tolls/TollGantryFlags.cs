using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    /// <summary>
    /// Bit flags describing the gantry. OnRamp and OffRamp each mark one fence as virtual.
    /// </summary>
    [Flags]
    public enum TollGantryFlags : uint
    {
        Virtual = 0x00000001,
        OnRamp = 0x00000002,  // entranceFence is virtual
        OffRamp = 0x00000004,  // exitFence is virtual
        EventBased = 0x00000008,  // if crossed activates trigger
        TimeGuard = 0x00000010,   // used for guard time
        Tunnel = 0x00000020
    };
}
