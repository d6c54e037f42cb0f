/*
 * 32-bit set marking which optional content fields are present. Undefined (zero) means none; for
 * example, TimeStampPresent | UpTimePresent is 0x05.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    #region ContentFlags
    [Flags]
    public enum ContentFlags : UInt32
    {
        Undefined = 0x00000000,
        TimeStampPresent = 0x00000001,
        DataUsagePresent = 0x00000002,
        UpTimePresent = 0x00000004,
        PMRDataUsagePresent = 0x00000008,
        MemoryInfoPresent = 0x00000010
    }

    #endregion
}
