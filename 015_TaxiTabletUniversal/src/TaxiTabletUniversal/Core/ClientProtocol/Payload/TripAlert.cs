/*
 * Encodes and decodes a trip alert: a two-byte job index, a flags byte, a reason byte, then a
 * two-byte distance and a two-byte time, each present only when its flag bit is set. Setting
 * distanceMeters or timeSeconds turns on its flag, so ToByte includes exactly the values that were
 * assigned. No setter clears a flag, except assigning flags directly. Parse reads the same layout
 * back from offset 0.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class TripAlert : BasePacket
	{
        /// <summary>
        /// Starts with no flags set, so ToByte produces four bytes until distance or time is
        /// assigned.
        /// </summary>
        public TripAlert(Int16 jobIndex, TripAlertReason reason)
        {
            this.jobIndex = jobIndex;
            tripAlertReason = reason;
        }
        #region Private Data Members

        private Int16 _jobIndex;
        /// <summary>
        /// The flags denote which data items in a trip alert message are present.
        /// </summary>
		public enum Flags
		{
            DistancePresent = 1 << 0,
            TimePresent = 1 << 1,
		}
        [System.Flags]
		public enum TripAlertReason : byte
		{
            /// <summary>
            /// see documentation
            /// </summary>
            JobAcceptBreach = 0,
            /// <summary>
            /// see documentation
            /// </summary>
            JobAppoachBreach = 0 + 1,
		}
		private Flags _flags;
		private TripAlertReason _tripAlertReason;
		private Int16 _distanceMeters;
		private Int16 _timeSeconds;
		#endregion

        public Int16 jobIndex
		{
			get { return _jobIndex; }
            private set { _jobIndex = value; }

		}
        public Flags flags
        {
            get { return _flags; }
            set { _flags = value; }

        }
		public TripAlertReason tripAlertReason
		{
			get { return _tripAlertReason; }
            set { _tripAlertReason = value; }

        }
        /// <summary>
        /// In meters
        /// </summary>
		public Int16 distanceMeters
		{
			get { return _distanceMeters; }
            set
            {
                _distanceMeters = value;
                // Marks distance as present so it is serialized; assigning 0 still sets the flag.
                _flags |= Flags.DistancePresent;
            }

        }
        /// <summary>
        /// In seconds.
        /// </summary>
		public Int16 timeSeconds
		{
			get { return _timeSeconds; }
            set 
            {
                _timeSeconds = value;
                _flags |= Flags.TimePresent;
            }
        }
        #region Serialization

        public byte[] ToByte()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				stream.WriteByte((byte)(_jobIndex >> 8));
				stream.WriteByte((byte)(_jobIndex));
				// Only the two low bits have meaning, and the cast keeps the low byte of the enum.
				stream.WriteByte((byte)(_flags));
				stream.WriteByte((byte)(_tripAlertReason));
				// The optional values follow in a fixed order, distance then time, and Parse
				// relies on that order; for example, flags 0x02 means the two bytes after the
				// reason are the time.
				if (((int)_flags & (int)Flags.DistancePresent) > 0)
				{
                    //write distance in meters
					stream.WriteByte((byte)(_distanceMeters >> 8));
					stream.WriteByte((byte)(_distanceMeters));
				}
				if (((int)_flags & (int)Flags.TimePresent) > 0)
				{
					stream.WriteByte((byte)(_timeSeconds >> 8));
					stream.WriteByte((byte)(_timeSeconds));
				}
				return stream.ToArray();
            }
        }
		public void Parse(byte[] sourceBytes)
        {
			int index = 0;
            // High byte first; for example, bytes 0x00 0x07 give job index 7.
            _jobIndex = (Int16)((sourceBytes[index++] << 8));
            _jobIndex |= sourceBytes[index++];
            _flags = (Flags)sourceBytes[index++];
            _tripAlertReason = (TripAlertReason)sourceBytes[index++];
            if (((int)_flags & (int)Flags.DistancePresent) > 0)
			{
				_distanceMeters = (Int16)((sourceBytes[index++] << 8));
				_distanceMeters |= sourceBytes[index++];
			}
			if (((int)_flags & (int)Flags.TimePresent) > 0)
			{
				_timeSeconds = (Int16)((sourceBytes[index++] << 8));
				_timeSeconds |= sourceBytes[index++];
			}
		}
		#endregion
	}
}
