/*
 * Logon bit set. The low bits give the cause of a recent reset, and the higher bits mark which
 * optional fields are present. Normal is zero, meaning no bits are set.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
    #region LogonFlags
    [Flags]
    public enum LogonFlags : int
    {
        Normal = 0x00,
        RecentResetDueToWatchDog = 0x01,
        RecentResetDueToPowerCycle = 0x02,
        SupportedFeatures1Present = 0x04,
        LanguageStringPresent = 0x08,
        SupportedVoiceChannelTypesPresent = 0x10,
        SessionDataKeyBase64Present = 0x20,
        ByodInfoPresent = 0x40,
        DriverShiftGuidPresent = 0x80
    }

    #endregion
}
