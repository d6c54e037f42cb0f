/*
 * Converts a logoff statistics record to and from bytes: seventeen counters, each stored in one
 * byte, then a MoreFlags field-presence word, then a driver-settings text and a reason text if its
 * bits say so. The string setters turn on the presence bits that ToStream later checks, so assign
 * them before serializing; the integer properties only store values. ToByte wraps ToStream in a
 * MemoryStream, and Parse reads the same layout back in the same order, so any change to field
 * order must be made in both methods.
 */
using System;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class LogoffRequest : BasePacket
    {
        /// <summary>
        /// Bit values are written through MoreFlags after the fixed bytes; each set bit promises
        /// one NullTerminatedText section, written in the order the members are listed here.
        /// </summary>
        [Flags]
        public enum FieldFlags : int
        {
            DriverSettingsPresent = 1,
            ReasonPresent = 2,
        }

        /// <summary>
        /// 17 matches the number of single-byte counters written before the flag word.
        /// </summary>
        private const int LOGOFF_PAYLOAD_HEADER_LENGTH = 17;
        private const int LOGOFF_PAYLOAD_TRAILER_LENGTH = 0;
        private const int LOGOFF_PAYLOAD_OVERALL_LENGTH=LOGOFF_PAYLOAD_HEADER_LENGTH + LOGOFF_PAYLOAD_TRAILER_LENGTH;

        private string _driverSettings = "";
        private int _jobs = 0;
        private int _rankPlots = 0;
        private int _areaPlots = 0;
        private int _districtHours = 0;
        private int _pmrTransmissions = 0;
        private int _pmrRetries = 0;
        private int _gprsTransmissions = 0;
        private int _gprsRetries = 0;
        private int _kmsAvailablePlotted = 0;
        private int _kmsNotAvailable = 0;
        private int _kmsOnWayToJob = 0;
        private int _kmsTravelEngaged = 0;
        private int _timeAvailablePlotted = 0;
        private int _timeVacant = 0;
        private int _timeOnWayToJob = 0;
        private int _timeEngaged = 0;
        private string _reason = "";
        private int _penaltyTimeRemaining_minutes = 0;

        /// <summary>
        /// Starts at zero, so a fresh instance writes an empty flag word and no text sections; only
        /// the two string setters and Parse change it.
        /// </summary>
        private FieldFlags _fieldFlags = 0;

        public FieldFlags FieldPresentFlags
        {
            get { return _fieldFlags; }
        }

        public string DriverSettings
        {
            get { return _driverSettings; }
            // Any assignment, even null or an empty string, sets the presence bit, and no setter
            // here clears it again.
            set { _driverSettings = value; _fieldFlags |= FieldFlags.DriverSettingsPresent; }
        }

        public int Jobs
        {
            get { return _jobs; }
            // The comparison only skips an identical assignment; the value is held as an int but
            // serialized as one byte, so only 0 to 255 round-trip unchanged.
            set { if (value != _jobs) { _jobs = value; } }
        }

        public int RankPlots
        {
            get { return _rankPlots; }
            set { if (value != _rankPlots) { _rankPlots = value; } }
        }

        public int AreaPlots
        {
            get { return _areaPlots; }
            set { if (value != _areaPlots) { _areaPlots = value; } }
        }

        public int DistrictHours
        {
            get { return _districtHours; }
            set { if (value != _districtHours) { _districtHours = value; } }
        }

        public int PmrTransmissions
        {
            get { return _pmrTransmissions; }
            set { if (value != _pmrTransmissions) { _pmrTransmissions = value; } }
        }

        public int PmrRetries
        {
            get { return _pmrRetries; }
            set { if (value != _pmrRetries) { _pmrRetries = value; } }
        }

        public int GprsTransmissions
        {
            get { return _gprsTransmissions; }
            set { if (value != _gprsTransmissions) { _gprsTransmissions = value; } }
        }

        public int GprsRetries
        {
            get { return _gprsRetries; }
            set { if (value != _gprsRetries) { _gprsRetries = value; } }
        }

        public int KmsAvailablePlotted
        {
            get { return _kmsAvailablePlotted; }
            set { if (value != _kmsAvailablePlotted) { _kmsAvailablePlotted = value; } }
        }

        public int KmsNotAvailable
        {
            get { return _kmsNotAvailable; }
            set { if (value != _kmsNotAvailable) { _kmsNotAvailable = value; } }
        }

        public int KmsOnWayToJob
        {
            get { return _kmsOnWayToJob; }
            set { if (value != _kmsOnWayToJob) { _kmsOnWayToJob = value; } }
        }

        public int KmsTravelEngaged
        {
            get { return _kmsTravelEngaged; }
            set { if (value != _kmsTravelEngaged) { _kmsTravelEngaged = value; } }
        }

        public int TimeAvailablePlotted
        {
            get { return _timeAvailablePlotted; }
            set { if (value != _timeAvailablePlotted) { _timeAvailablePlotted = value; } }
        }

        public int TimeVacant
        {
            get { return _timeVacant; }
            set { if (value != _timeVacant) { _timeVacant = value; } }
        }

        public int TimeOnWayToJob
        {
            get { return _timeOnWayToJob; }
            set { if (value != _timeOnWayToJob) { _timeOnWayToJob = value; } }
        }

        public int TimeEngaged
        {
            get { return _timeEngaged; }
            set { if (value != _timeEngaged) { _timeEngaged = value; } }
        }

        public int PenaltyTimeRemaining_minutes
        {
            get { return _penaltyTimeRemaining_minutes; }
            set { if (value != _penaltyTimeRemaining_minutes) { _penaltyTimeRemaining_minutes = value; } }
        }

        public string Reason
        {
            get { return _reason; }
            set
            {
                _reason = value;
                // Null, empty or whitespace-only text leaves the bit as it was, so an earlier
                // non-blank reason keeps the bit set even after the stored text becomes blank.
                if (!string.IsNullOrWhiteSpace(_reason))
                    _fieldFlags |= FieldFlags.ReasonPresent;
            }
        }


        /// <summary>Serialize into a raw byte stream.</summary>
        public void ToStream(Stream stream)
        {
            // Each counter is cast to byte, which keeps only the low eight bits: Jobs = 300 is
            // written as 44, and -1 as 255.
            stream.WriteByte((byte)_jobs);
            stream.WriteByte((byte)_rankPlots);
            stream.WriteByte((byte)_areaPlots);
            stream.WriteByte((byte)_districtHours);
            stream.WriteByte((byte)_pmrTransmissions);
            stream.WriteByte((byte)_pmrRetries);
            stream.WriteByte((byte)_gprsTransmissions);
            stream.WriteByte((byte)_gprsRetries);
            stream.WriteByte((byte)_kmsAvailablePlotted);
            stream.WriteByte((byte)_kmsNotAvailable);
            stream.WriteByte((byte)_kmsOnWayToJob);
            stream.WriteByte((byte)_kmsTravelEngaged);
            stream.WriteByte((byte)_timeAvailablePlotted);
            stream.WriteByte((byte)_timeVacant);
            stream.WriteByte((byte)_timeOnWayToJob);
            stream.WriteByte((byte)_timeEngaged);
            stream.WriteByte((byte)_penaltyTimeRemaining_minutes);

            // extended flags
            var f = new MoreFlags((uint)_fieldFlags);
            // The flag word is written even when it is zero, so every stream carries it right
            // after the seventeen counter bytes.
            f.ToStream(stream);

            // Driver settings must come before the reason because Parse reads the two texts in
            // this order.
            if ((_fieldFlags & FieldFlags.DriverSettingsPresent) > 0)
            {
                var nt = new NullTerminatedText(_driverSettings);
                nt.ToStream(stream);
            }

            if ((_fieldFlags & FieldFlags.ReasonPresent) > 0)
            {
                var nt = new NullTerminatedText(_reason);
                nt.ToStream(stream);
            }
        }

        /// <summary>Serialize to a byte[].</summary>
        public byte[] ToByte()
        {
            // The using declaration disposes the stream at method end, after ToArray has copied
            // its contents.
            using var ms = new MemoryStream();
            ToStream(ms);
            return ms.ToArray();
        }

        /// <summary>Parse back from a raw byte[].</summary>
        public void Parse(byte[] sourceBytes)
        {
            // Fewer than seventeen bytes makes the indexing below throw before any flags are read;
            // each counter takes the raw byte value, 0 to 255.
            int offset = 0;

            _jobs = sourceBytes[offset++];
            _rankPlots = sourceBytes[offset++];
            _areaPlots = sourceBytes[offset++];
            _districtHours = sourceBytes[offset++];
            _pmrTransmissions = sourceBytes[offset++];
            _pmrRetries = sourceBytes[offset++];
            _gprsTransmissions = sourceBytes[offset++];
            _gprsRetries = sourceBytes[offset++];
            _kmsAvailablePlotted = sourceBytes[offset++];
            _kmsNotAvailable = sourceBytes[offset++];
            _kmsOnWayToJob = sourceBytes[offset++];
            _kmsTravelEngaged = sourceBytes[offset++];
            _timeAvailablePlotted = sourceBytes[offset++];
            _timeVacant = sourceBytes[offset++];
            _timeOnWayToJob = sourceBytes[offset++];
            _timeEngaged = sourceBytes[offset++];
            _penaltyTimeRemaining_minutes = sourceBytes[offset++];

            // With exactly seventeen bytes the flags and both strings keep whatever values this
            // instance already had, so a reused instance can carry over earlier text.
            if (offset <= sourceBytes.Length - 1)
            {
                var mf = new MoreFlags();
                mf.Parse(sourceBytes, ref offset);
                _fieldFlags = (FieldFlags)mf.ToUInt32();

                // Texts are read only for set bits; an absent section leaves the previous string
                // in place.
                if ((_fieldFlags & FieldFlags.DriverSettingsPresent) > 0)
                {
                    var nt = new NullTerminatedText();
                    nt.Parse(sourceBytes, ref offset);
                    _driverSettings = nt.ToString();
                }

                if ((_fieldFlags & FieldFlags.ReasonPresent) > 0)
                {
                    var nt = new NullTerminatedText();
                    nt.Parse(sourceBytes, ref offset);
                    _reason = nt.ToString();
                }
            }
        }
    }
}
