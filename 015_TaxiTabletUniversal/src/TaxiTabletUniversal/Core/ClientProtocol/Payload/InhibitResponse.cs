/*
 * Decodes an inhibit message into wire flags, an optional compressed driver message and an
 * optional UTC end time, and maps the flags onto InhibitTypes. InhibitStatus interprets an
 * InhibitTypes value for callers, for example treating a forced logoff as also disabling meter
 * start.
 */
using System;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class InhibitStatus
    {
        /// <summary>
        /// True when any inhibit bit is set, including a forced logoff or a meter disable without
        /// the standard inhibit.
        /// </summary>
        public bool IsInhibited
        {
            get { return InhibitType != InhibitTypes.None; }
        }

        public InhibitTypes InhibitType { get; set; }

        public bool IsForceLogoff
        {
            get
            {
                return (InhibitType & InhibitTypes.ForceLogoff) == InhibitTypes.ForceLogoff;
            }
        }

        /// <summary>
        /// A forced logoff also disables meter start, even when the DisableMeter bit is clear.
        /// </summary>
        public bool IsMeterStartDisabled
        {
            get
            {
                return (InhibitType & InhibitTypes.DisableMeter) == InhibitTypes.DisableMeter ||
                    IsForceLogoff;
            }
        }
    }

    public class InhibitResponse : BaseCompressionPacket
    {
        [Flags]
        private enum Flag
        {
            On = 1,
            DisableMeter = 2,
            LogDriverOffAfterLastJobCompleted = 4,
            MessageToDriverPresent = 8,
            InhibitEndTimePresent = 0x10
        }

        Flag _flag;

        public bool IsMessageToDriverPresent
        {
            get { return (_flag & Flag.MessageToDriverPresent) != 0; }
        }

        public bool IsInhibitEndTimePresent
        {
            get { return (_flag & Flag.InhibitEndTimePresent) != 0; }
        }

        public string MessageToDriver { get; set; }

        /// <summary>
        /// Only the On, DisableMeter and LogDriverOffAfterLastJobCompleted bits map to inhibit
        /// types. The message and end-time bits do not affect the result, and no bits set gives
        /// InhibitTypes.None.
        /// </summary>
        public InhibitTypes GetInhibitType()
        {
            var inhibitType = InhibitTypes.None;
            if ((_flag & Flag.On) != 0)
            {
                inhibitType |= InhibitTypes.StandardInhibit;
            }
            if ((_flag & Flag.DisableMeter) != 0)
            {
                inhibitType |= InhibitTypes.DisableMeter;
            }
            if ((_flag & Flag.LogDriverOffAfterLastJobCompleted) != 0)
            {
                inhibitType |= InhibitTypes.ForceLogoff;
            }

            return inhibitType;
        }

        public DateTime InhibitEndTime_UTC { get; set; }

        public InhibitResponse()
        {
        }

        public void Parse(byte[] data)
        {
            int index = 0;
            int flags;
            // The flags field has variable length, so index after it marks where the optional
            // fields start.
            ReadBigEndianMoreFlag(data, ref index, out flags);
            _flag = (Flag)flags;

            if (IsMessageToDriverPresent)
            {
                // Decompressed with 1 as its first argument. The call advances index past the text
                // so that the end time is read after it.
                MessageToDriver = DecompressText(1, data, ref index);
            }

            // For backwards compatibility we need to check there are still bytes left to read
            // for this optional value.  GPS 6.2.0.1 and earlier did not have the InhibitEndTimePresent field
            if (index < data.Length && IsInhibitEndTimePresent)
            {
                var time = DateTimeEncoder.Decompress(data, ref index);
                // The decoded time is tagged as UTC without any conversion.
                InhibitEndTime_UTC = DateTime.SpecifyKind(time, DateTimeKind.Utc);
            }
        }
    }
}
