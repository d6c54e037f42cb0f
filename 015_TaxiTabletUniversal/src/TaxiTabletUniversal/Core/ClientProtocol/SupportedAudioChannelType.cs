/*
 * Bit set of audio channel types held in one byte; Default is zero, meaning no specific type.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
    #region SupportedChannelType
    [Flags]
    public enum SupportedAudioChannelType : byte
    {
        Default = 0x00,
        Radio = 0x01,
        GSM = 0x02,
        Voip = 0x04
    }
    #endregion
}
