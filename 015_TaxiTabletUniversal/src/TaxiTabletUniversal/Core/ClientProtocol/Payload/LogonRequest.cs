/*
 * Builds and reads a logon packet: a big-endian asset id, driver number and PIN, then a MoreFlags
 * word of LogonFlags, then optional sections whose presence those flags announce. The
 * LanguageString, DriverShiftGuidString and SupportedFeatures1 setters keep their matching flag
 * bits in step with the data, and ToByte writes a section only where its bit is set. The
 * constructor advertises a fixed feature set, and Parse reads back the identifiers, the flag word
 * and a following feature word.
 */
using System;
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol;  // for LogonFlags

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class LogonRequest : BasePacket
    {
        /// <summary>
        /// Kept as a uint bit set and written as its own MoreFlags word right after the logon
        /// flags.
        /// </summary>
        [Flags]
        public enum SupportedFeatures1Enum : uint
        {
            None = 0,
            AutoAnswerIncomingVoiceCalls = 1 << 0,
            ReinstatePreviousVacantTimePlusInterim = 1 << 1,
            DriverPlotPenalty = 1 << 2,
            ExtendedAreaSettings = 1 << 3,
            MobileDeviceApplication = 1 << 4,
            SoftMeterAvailable = 1 << 5,
            PingRequestSupported = 1 << 6,
            JobLegExtendedAttributes = 0x80,
            ExtendedConditions = 0x100
        }

        /// <summary>
        /// Serialized as a single byte, so only the low eight bits of a combination are sent.
        /// </summary>
        public enum SupportedVoiceChannelType : uint
        {
            none = 0,
            PRM_Voice = 1 << 0,
            GSM_Voice = 1 << 1,
            VoIP_Voice = 1 << 2
        }


        private SupportedFeatures1Enum _supportedFeatures1;

        public uint AssetId { get; set; }
        public int DriverNumber { get; set; }
        public int DriverPIN { get; set; }

        private string _LanguageString = "";
        public string LanguageString
        {
            get
            {
                return _LanguageString;
            }
            set
            {
                _LanguageString = value;
                // Null or empty clears the bit and any other text, whitespace included, sets it,
                // so the bit follows the latest assignment.
                if ((_LanguageString != null) && (_LanguageString.Length > 0))
                {
                    _logonFlags |= LogonFlags.LanguageStringPresent;
                }
                else
                {
                    _logonFlags &= ~LogonFlags.LanguageStringPresent;
                }
            }
        }

        private string _DriverShiftGuid = "";

        public string DriverShiftGuidString
        {
            get { return _DriverShiftGuid; }
            set
            {
                _DriverShiftGuid = value;
                // Null or empty drops the GUID section from the packet; any other string is sent
                // as given, with no format check here.
                if (!string.IsNullOrEmpty(_DriverShiftGuid))
                {
                    _logonFlags |= LogonFlags.DriverShiftGuidPresent;
                }
                else
                {
                    _logonFlags &= ~LogonFlags.DriverShiftGuidPresent;
                }
            }
        }

        /// <summary>
        /// The voice-channel bit is set from the start, and the voice byte follows that bit.
        /// Setting LogonFlags directly can desynchronise the flags from the
        /// written sections.
        /// </summary>
        private LogonFlags _logonFlags = LogonFlags.SupportedVoiceChannelTypesPresent;
        public LogonFlags LogonFlags
        {
            get { return _logonFlags; }
            set { _logonFlags = value; }
        }

        /// <summary>
        /// Defaults to VoIP only; the byte is written whenever the voice-channel bit in _logonFlags
        /// is set, which it is from construction.
        /// </summary>
        public SupportedVoiceChannelType SupportedVoiceChannel { get; set; } = SupportedVoiceChannelType.VoIP_Voice;

        public SupportedFeatures1Enum SupportedFeatures1
        {
            get
            {
                return _supportedFeatures1;
            }
            set
            {
                _supportedFeatures1 = value;
                // Zero clears the presence bit, so an empty feature set produces no features word
                // at all.
                if (_supportedFeatures1 != 0)
                {
                    _logonFlags |= LogonFlags.SupportedFeatures1Present;
                }
                else
                {
                    _logonFlags &= ~LogonFlags.SupportedFeatures1Present;
                }
            }
        }

        public LogonRequest()
        {
            // Each compound assignment goes through the setter, so the features presence bit gets
            // set too; field initializers have already put the voice bit into _logonFlags. The
            // result is 2|4|8|32|64|128|256 = 494 (0x1EE).
            SupportedFeatures1 |= SupportedFeatures1Enum.ReinstatePreviousVacantTimePlusInterim;
            SupportedFeatures1 |= SupportedFeatures1Enum.DriverPlotPenalty;
            SupportedFeatures1 |= SupportedFeatures1Enum.ExtendedAreaSettings;
            SupportedFeatures1 |= SupportedFeatures1Enum.SoftMeterAvailable;
            SupportedFeatures1 |= SupportedFeatures1Enum.PingRequestSupported;
            SupportedFeatures1 |= SupportedFeatures1Enum.JobLegExtendedAttributes;
            SupportedFeatures1 |= SupportedFeatures1Enum.ExtendedConditions;
        }

        public byte[] ToByte()
        {
            using (var ms = new MemoryStream())
            {
                // write asset and driver IDs
                ms.WriteByte((byte)(AssetId >> 24));
                // Four bytes, most significant first: AssetId 0x01020304 becomes 01 02 03 04;
                // DriverNumber uses the same order.
                ms.WriteByte((byte)(AssetId >> 16));
                ms.WriteByte((byte)(AssetId >> 8));
                ms.WriteByte((byte)AssetId);

                ms.WriteByte((byte)(DriverNumber >> 24));
                ms.WriteByte((byte)(DriverNumber >> 16));
                ms.WriteByte((byte)(DriverNumber >> 8));
                ms.WriteByte((byte)DriverNumber);

                // Only the low sixteen bits of the PIN are sent, high byte first: 1234 (0x04D2)
                // becomes 04 D2.
                ms.WriteByte((byte)(DriverPIN >> 8));
                ms.WriteByte((byte)DriverPIN);

                // write extended flags
                var flagsMf = new MoreFlags((uint)_logonFlags);
                // The flags follow the ten identifier bytes, and the optional sections come in the
                // fixed order features, language, voice, shift GUID, which any reader must match.
                flagsMf.ToStream(ms);

                if (Convert.ToBoolean(_logonFlags & LogonFlags.SupportedFeatures1Present))
                {
                    var mf2 = new MoreFlags((uint)_supportedFeatures1);
                    mf2.ToStream(ms);
                }

                if (Convert.ToBoolean(_logonFlags & LogonFlags.LanguageStringPresent))
                {
                    var nt = new NullTerminatedText(LanguageString, 16);
                    nt.ToStream(ms);
                }

                // The voice byte is written based on the SupportedVoiceChannelTypesPresent flag,
                // so the flags and the written sections agree.
                if (Convert.ToBoolean(_logonFlags & LogonFlags.SupportedVoiceChannelTypesPresent))
                {
                    ms.WriteByte((byte)SupportedVoiceChannel);
                }

                if (Convert.ToBoolean(_logonFlags & LogonFlags.DriverShiftGuidPresent))
                {
                    var nt = new NullTerminatedText(DriverShiftGuidString);
                    nt.ToStream(ms);
                }

                return ms.ToArray();
            }
        }

        public void Parse(byte[] sourceBytes)
        {
            int offset = 0;

            // Rebuilds the values in the same big-endian order; fewer than ten bytes throws an
            // index exception.
            AssetId = (uint)sourceBytes[offset++] << 24;
            AssetId += (uint)sourceBytes[offset++] << 16;
            AssetId += (uint)sourceBytes[offset++] << 8;
            AssetId += sourceBytes[offset++];

            // The shifts here are done as int, so a first byte of 0x80 or more gives a negative
            // driver number.
            DriverNumber = sourceBytes[offset++] << 24;
            DriverNumber += sourceBytes[offset++] << 16;
            DriverNumber += sourceBytes[offset++] << 8;
            DriverNumber += sourceBytes[offset++];

            DriverPIN = sourceBytes[offset++] << 8;
            DriverPIN += sourceBytes[offset++];

            // A packet of exactly ten bytes leaves the flags and features as they were, including
            // the constructor defaults.
            if (offset < sourceBytes.Length)
            {
                var flagsMf = new MoreFlags();
                flagsMf.Parse(sourceBytes, ref offset);
                _logonFlags = (LogonFlags)flagsMf.ToUInt32();

                // only keep the first 2 bits
                _logonFlags &= (LogonFlags)(3);

                // Whenever bytes remain after the flag word, the next MoreFlags is taken as the
                // features word without checking the features presence bit.
                if (offset < sourceBytes.Length)
                {
                    var mf2 = new MoreFlags();
                    mf2.Parse(sourceBytes, ref offset);
                    _supportedFeatures1 = (SupportedFeatures1Enum)mf2.ToUInt32();
                }
            }
        }
    }
}
