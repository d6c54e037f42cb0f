/*
 * Builds and reads a voice request packet. The packet holds a 16-bit job index, a flags byte and a
 * reason byte, followed by an optional job leg index, waiting time and audio channel, each present
 * only when its bit in the flags byte is set. The setters for JobLegIndex, TimeWaiting and
 * SupportedAudioChannel keep the matching bit in _flags in step with the value, so ToByte writes
 * exactly the fields those bits announce. Parse writes the backing fields directly and takes the
 * presence bits from the received flags byte.
 */
using System;
using System.IO;
using System.Linq;


namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
	public class QueryRequest : BasePacket
	{

		#region constructors

		public QueryRequest()
		{
        }

        #endregion


        /// <summary>
        /// Only the low 16 bits reach the wire, high byte first, so 0x1234 is written as 0x12 0x34.
        /// </summary>
        private int _jobIndex;

        public int JobIndex
        {
            get { return _jobIndex; }
            set { _jobIndex = value; }
        }

        /// <summary>
        /// Written as a single byte, so only the low 8 bits survive a round trip through ToByte and
        /// Parse.
        /// </summary>
        private int _voiceRequestReason;

        public int VoiceRequest_Reason
        {
            get { return _voiceRequestReason; }
            set { _voiceRequestReason = value; }
        }
        /// <summary>
        /// The third byte on the wire. It starts with only the channel-type bit set, matching the
        /// Voip default below, so a new request already carries a channel byte.
        /// </summary>
        private VoiceRequestFlags _flags = VoiceRequestFlags.SupportedChannelTypePresent;



        /// <summary>
        /// Bits 5 to 7 have no member, but Parse keeps them and ToByte writes them back as
        /// received.
        /// </summary>
        [Flags]
        private enum VoiceRequestFlags : byte
        {
            HighPriority = 1,
            Cancel = 1 << 1,
            JobLegIndexPresent = 1 << 2,
            TimeWaitingPresent = 1 << 3,
            SupportedChannelTypePresent = 1 << 4
        }


        public bool HighPriority
        {
            get { return (_flags & VoiceRequestFlags.HighPriority) > 0; }
            set
            {
                if (value) _flags |= VoiceRequestFlags.HighPriority;
                else _flags &= ~(VoiceRequestFlags.HighPriority);
            }
        }

        public bool CancelVoiceRequest
        {
            get { return (_flags & VoiceRequestFlags.Cancel) > 0; }
            set
            {
                if (value) _flags |= VoiceRequestFlags.Cancel;
                else _flags &= ~(VoiceRequestFlags.Cancel);
            }
        }

        public bool JobLegIndexPresent
        {
            get { return (_flags & VoiceRequestFlags.JobLegIndexPresent) > 0; }
            set
            {
                if (value) _flags |= VoiceRequestFlags.JobLegIndexPresent;
                else _flags &= ~(VoiceRequestFlags.JobLegIndexPresent);
            }
        }

        private SupportedAudioChannelType _SupportedAudioChannel = SupportedAudioChannelType.Voip;
        public SupportedAudioChannelType SupportedAudioChannel
        {
            get
            {
                return _SupportedAudioChannel;
            }
            set
            {
                // Presence is recomputed only when the value actually changes. A channel whose
                // byte value is zero clears the bit, so ToByte omits the channel byte.
                if (value != _SupportedAudioChannel)
                {
                    _SupportedAudioChannel = value;
                    this.SupportedChannelTypePresent = (byte)_SupportedAudioChannel != 0;
                }
            }
        }

        private int _jobLegIndex;
        public int JobLegIndex
        {
            get { return _jobLegIndex; }
            set
            {
                _jobLegIndex = value;
                // Zero means absent and clears the bit. A non-zero value is written as one byte,
                // so 260 goes out as 4.
                JobLegIndexPresent = !(_jobLegIndex == 0);
            }
        }

        public bool TimeWaitingPresent
        {
            get { return (_flags & VoiceRequestFlags.TimeWaitingPresent) > 0; }
            set
            {
                if (value) _flags |= VoiceRequestFlags.TimeWaitingPresent;
                else _flags &= ~(VoiceRequestFlags.TimeWaitingPresent);
            }
        }

        public bool SupportedChannelTypePresent
        {
            get { return (_flags & VoiceRequestFlags.SupportedChannelTypePresent) > 0; }
            set
            {
                if (value) _flags |= VoiceRequestFlags.SupportedChannelTypePresent;
                else _flags &= ~(VoiceRequestFlags.SupportedChannelTypePresent);
            }
        }

        private int _timeWaiting;
        public int TimeWaiting
        {
            get { return _timeWaiting; }
            set
            {
                _timeWaiting = value;
                // Only a positive value marks the waiting time present; zero or a negative value
                // clears the bit.
                TimeWaitingPresent = _timeWaiting > 0;
            }
        }

        public byte[] ToByte()
        {

            byte[] BufferedBytes;

            using (MemoryStream newStr = new MemoryStream())
            {

                // The header is always four bytes. With JobIndex 5, HighPriority on, reason 2 and
                // the default channel, the output is 00 05 11 02 followed by the channel byte.
                newStr.WriteByte((byte)((_jobIndex & 0xFF00) >> 0x08));
                newStr.WriteByte((byte)((_jobIndex & 0xFF)));
                newStr.WriteByte((byte)_flags);
                newStr.WriteByte((byte)_voiceRequestReason);

                // Optional fields follow in a fixed order: leg, then waiting time, then channel.
                // Parse reads them in the same order.
                if (JobLegIndexPresent)
                {
                    newStr.WriteByte((byte)_jobLegIndex);
                }

                if (TimeWaitingPresent)
                {
                    newStr.WriteByte((byte)((_timeWaiting & 0xFF00) >> 0x08));
                    newStr.WriteByte((byte)((_timeWaiting & 0xFF)));
                }

                if (SupportedChannelTypePresent)
                {
                    newStr.WriteByte((byte)SupportedAudioChannel);
                }
                newStr.Close();
                BufferedBytes = newStr.ToArray();
            }

            return BufferedBytes;
        }

        public void Parse(byte[] sourceBytes)
        {
            int offset = 0;
            // There is no length check, so a buffer shorter than its flags announce throws
            // IndexOutOfRangeException.
            _jobIndex = sourceBytes[offset++] << 0x08;
            _jobIndex += sourceBytes[offset++];
            _flags = (VoiceRequestFlags)sourceBytes[offset++];
            _voiceRequestReason = sourceBytes[offset++];

            if (JobLegIndexPresent)
            {
                _jobLegIndex = sourceBytes[offset++];
            }

            if (TimeWaitingPresent)
            {
                _timeWaiting = sourceBytes[offset++] << 0x08;
                _timeWaiting |= sourceBytes[offset++];
            }

            if (SupportedChannelTypePresent)
            {
                // When the channel bit is clear, the channel becomes Default rather than keeping
                // the Voip starting value.
                _SupportedAudioChannel = (SupportedAudioChannelType)sourceBytes[offset++];
            }
            else
            {
                _SupportedAudioChannel = SupportedAudioChannelType.Default;
            }
        }
    }
}
