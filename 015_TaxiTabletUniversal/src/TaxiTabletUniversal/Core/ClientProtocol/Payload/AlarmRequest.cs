/*
 * Builds an outgoing alarm report as bytes. The constructor stamps the creation time in UTC and
 * sets the supported-channel bit. ToByte then writes a fixed sequence: clock hour, minute and
 * second; the input report flags as a MoreFlags value; single bytes for input status, output
 * status, maximum speed and kilometres since the last report; the alarm flag bits as MoreFlags;
 * and one byte for the audio channel type. The Is properties set or clear single bits in a private
 * flag field, and ToByte serializes those bits.
 */
using System;
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class AlarmRequest : BasePacket
    {
        [Flags]
        public enum InputReportDataFields : uint
        {
            GpsAntennaOK = 0x1,
            GpsAntennaShort = 0x2,
            GpsAntennaOpen = 0x4,
        }

        [Flags]
        public enum AlarmFlagFields : uint
        {
            AlarmContinue = 0x1,
            ExternalTrigger = 0x2,
            SupportedChannelTypePresent = 0x4,
        }

        /// <summary>
        /// Backing bits for IsAlarmContinue, IsExternalTrigger and IsSupportedChannelTypePresent;
        /// ToByte writes this field.
        /// </summary>
        private AlarmFlagFields _alarmFlags;

        public DateTime CreateDateTime { get; private set; }

        /// <summary>
        /// CreateDateTime comes from UtcNow, so these bytes give the UTC time of day: 14:05:09 is
        /// written as 14, 5, 9.
        /// </summary>
        public byte ClockHour => Convert.ToByte(CreateDateTime.Hour);

        public byte ClockMinute => Convert.ToByte(CreateDateTime.Minute);

        public byte ClockSecond => Convert.ToByte(CreateDateTime.Second);

        public byte InputStatus { get; private set; }

        public byte OutputStatus { get; private set; }
        public byte MaxSpeed { get; private set; }
        public byte KilometersSinceLastReport { get; private set; }
        public InputReportDataFields InputReportData { get; set; }

        public bool IsAlarmContinue
        {
            get { return (_alarmFlags & AlarmFlagFields.AlarmContinue) == AlarmFlagFields.AlarmContinue; }
            // Setting ORs in the bit and clearing ANDs with its complement, so the other flag bits
            // are left unchanged.
            set
            {
                if (value)
                    _alarmFlags |= AlarmFlagFields.AlarmContinue;
                else
                    _alarmFlags &= ~AlarmFlagFields.AlarmContinue;
            }
        }

        public bool IsExternalTrigger
        {
            get { return (_alarmFlags & AlarmFlagFields.ExternalTrigger) == AlarmFlagFields.ExternalTrigger; }
            set
            {
                if (value)
                    _alarmFlags |= AlarmFlagFields.ExternalTrigger;
                else
                    _alarmFlags &= ~AlarmFlagFields.ExternalTrigger;
            }
        }

        public bool IsSupportedChannelTypePresent
        {
            get
            {
                return (_alarmFlags & AlarmFlagFields.SupportedChannelTypePresent) ==
                       AlarmFlagFields.SupportedChannelTypePresent;
            }
            set
            {
                if (value)
                    _alarmFlags |= AlarmFlagFields.SupportedChannelTypePresent;
                else
                    _alarmFlags &= ~AlarmFlagFields.SupportedChannelTypePresent;
            }
        }

        public AlarmFlagFields AlarmFlags { get; set; }

        public SupportedAudioChannelType SupportedAudioChannel { get; set; } = SupportedAudioChannelType.Voip;

        public AlarmRequest()
        {
            CreateDateTime = DateTime.UtcNow;
            // Sets the bit that marks the trailing audio channel byte as present in the report.
            IsSupportedChannelTypePresent = true;
        }

        /// <summary>
        /// Field order and widths are fixed, apart from the two MoreFlags values, which take as
        /// many bytes as their encoding needs; the receiver depends on this sequence.
        /// </summary>
        public byte[] ToByte()
        {
            using (var ms = new MemoryStream())
            {
                ms.WriteByte(ClockHour);
                ms.WriteByte(ClockMinute);
                ms.WriteByte(ClockSecond);

                // The input report flags are written as a MoreFlags value rather than as a
                // fixed-width integer.
                var inputReport = new MoreFlags((uint)InputReportData);
                inputReport.ToStream(ms);

                ms.WriteByte(InputStatus);
                ms.WriteByte(OutputStatus);
                ms.WriteByte(MaxSpeed);
                ms.WriteByte(KilometersSinceLastReport);

                var alarmFlags = new MoreFlags((uint)_alarmFlags);
                alarmFlags.ToStream(ms);

                // The channel type is cast to a single byte and defaults to Voip.
                ms.WriteByte((byte)SupportedAudioChannel);

                return ms.ToArray();
            }
        }
    }
}
