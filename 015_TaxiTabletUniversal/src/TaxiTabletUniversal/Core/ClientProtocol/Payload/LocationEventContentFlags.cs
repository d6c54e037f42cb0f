/*
 * Bits marking what a location event message includes. The type has no Flags attribute, so a
 * combined value such as 0x03 prints as the number 3 rather than as member names.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    #region LocationEventContentFlags
    public enum LocationEventContentFlags : UInt32
    {
        IncludesFareInformation = 0x00000001,		// v2.5
        IncludesDistanceInformation = 0x00000002,	// v2.5
        IncludesPassengerInformation = 0x00000004,	// v2.5
        IncludesMessageID = 0x00000008,
        IncludesNextLegTarrifNumber = 0x00000010,
        IncludesSelectedExtras = 0x00000020,
        IncludesNextLegTarrifId = 0x00000040
    }
    #endregion
}
