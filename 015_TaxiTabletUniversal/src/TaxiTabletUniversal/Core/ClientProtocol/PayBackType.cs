/*
 * Bit set of payback kinds that may be combined; for example, MaximumVacantTime |
 * TravelTimePresent is 0x11.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol
{
    using System;

    [Flags]
    public enum PayBackType {
        MaximumVacantTime = 0x01,
        PriorityPlotForNextJob = 0x02,										// V1.81
        PriorityPlotForNext2Hours = 0x04,									// V1.81
        TravelDistancePresent = 0x08,
        TravelTimePresent = 0x10
    };
}
