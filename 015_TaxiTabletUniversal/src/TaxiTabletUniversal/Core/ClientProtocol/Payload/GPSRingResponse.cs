/*
 * Encodes and decodes a vehicle's reply to a ring offer. Job index, vehicle ID and distance are
 * big-endian 16-bit values, followed by one-byte vacant time, plotted time and a payback flags
 * byte. Bits 0x8 and 0x10 of that byte mark an optional travel distance and travel time. Each is
 * written as a MoreFlags16 value after the fixed nine bytes, distance first. The travel setters
 * set those bits, so assigning them is what makes ToByte include the fields, and Parse reads them
 * only when the bits are set.
 */
using System;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class GPSRingResponse : BasePacket
    {
        private int _jobIndex;
        private int _vehicleID;
        private int _distanceFromJob50Meters;
        private int _vacantTime;
        private int _plottedTime;
        /// <summary>
        /// One byte holding both the three priority payback choices (bits 0x1, 0x2, 0x4) and the
        /// two travel presence bits (0x8, 0x10).
        /// </summary>
        private PayBackType _priorityPayBack;
        private int _srcCommsInterfaceID;
        private int _driverPoints;
        private int _TravelDistanceMeters;
        private int _TravelTimeMinutes;

        public int JobIndex { get { return _jobIndex; } set { _jobIndex = value; } }
        public int VehicleID { get { return _vehicleID; } set { _vehicleID = value; } }
        public int DistanceFromJob50Meters { get { return _distanceFromJob50Meters; } set { _distanceFromJob50Meters = value; } }
        /// <summary>
        /// Capped at 255 because ToByte writes it as a single byte. Parse assigns the field
        /// directly, so the cap does not apply there.
        /// </summary>
        public int VacantTime { get { return _vacantTime; } set { _vacantTime = Math.Min(255, value); } }
        /// <summary>
        /// Sum of the raw fields. Driver points are neither written by ToByte nor read by Parse, so
        /// they come only from the setter.
        /// </summary>
        public int TotalOfVacantTimeAndDriverPoints { get { return _vacantTime + _driverPoints; } }
        public int PlottedTime { get { return _plottedTime; } set { _plottedTime = value; } }
        /// <summary>
        /// Each PriorityPayBack setter sets or clears only its own PayBackType member and leaves
        /// the other bits, including the travel presence bits, untouched.
        /// </summary>
        public bool PriorityPayBack1 { get { return ((int)_priorityPayBack & 0x1) > 0; } set { if (value) _priorityPayBack |= PayBackType.MaximumVacantTime; else _priorityPayBack = _priorityPayBack & ~PayBackType.MaximumVacantTime; } }
        public bool PriorityPayBack2 { get { return ((int)_priorityPayBack & 0x2) > 0; } set { if (value) _priorityPayBack |= PayBackType.PriorityPlotForNextJob; else _priorityPayBack = _priorityPayBack & ~PayBackType.PriorityPlotForNextJob; } }
        public bool PriorityPayBack3 { get { return ((int)_priorityPayBack & 0x4) > 0; } set { if (value) _priorityPayBack |= PayBackType.PriorityPlotForNext2Hours; else _priorityPayBack = _priorityPayBack & ~PayBackType.PriorityPlotForNext2Hours; } }
        protected bool TravelDistancePresent { get { return ((int)_priorityPayBack & 0x8) > 0; } set { if (value) _priorityPayBack |= PayBackType.TravelDistancePresent; else _priorityPayBack = _priorityPayBack & ~PayBackType.TravelDistancePresent; } }
        protected bool TravelTimePresent { get { return ((int)_priorityPayBack & 0x10) > 0; } set { if (value) _priorityPayBack |= PayBackType.TravelTimePresent; else _priorityPayBack = _priorityPayBack & ~PayBackType.TravelTimePresent; } }

        public int SrcCommsInterfaceID { get { return _srcCommsInterfaceID; } set { _srcCommsInterfaceID = value; } }
        public int DriverPoints { get { return _driverPoints; } set { _driverPoints = value; } }

        public int TravelDistanceMeters
        {
            get
            {
                return _TravelDistanceMeters;
            }
            // Any assignment, including 0, marks the distance present, so ToByte then appends it;
            // no public member clears the bit again.
            set
            {
                _TravelDistanceMeters = value;
                TravelDistancePresent = true;
            }
        }

        public int TravelTimeMinutes
        {
            get
            {
                return _TravelTimeMinutes;
            }
            set
            {
                _TravelTimeMinutes = value;
                TravelTimePresent = true;
            }
        }

        public byte[] ToByte()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // Each 16-bit field is written high byte first and truncated: job index 300
                // becomes 01 2C, and 70000 becomes 11 70.
                stream.WriteByte((byte)(_jobIndex >> 8));
                stream.WriteByte((byte)(_jobIndex));
                stream.WriteByte((byte)(_vehicleID >> 8));
                stream.WriteByte((byte)(_vehicleID));
                stream.WriteByte((byte)(_distanceFromJob50Meters >> 8));
                stream.WriteByte((byte)(_distanceFromJob50Meters));
                stream.WriteByte((byte)(_vacantTime));
                // Plotted time is truncated to its low byte; vacant time is already capped by its
                // setter.
                stream.WriteByte((byte)(_plottedTime));
                stream.WriteByte((byte)(_priorityPayBack));

                // Distance is written before time, matching the order in which Parse reads them.
                if (TravelDistancePresent)
                {
                    MoreFlags16 distanceFlags = new MoreFlags16((UInt32)_TravelDistanceMeters);
                    distanceFlags.ToStream(stream);
                }

                if (TravelTimePresent)
                {
                    MoreFlags16 timeFlags = new MoreFlags16((UInt32)_TravelTimeMinutes);
                    timeFlags.ToStream(stream);
                }

                return stream.ToArray();
            }
        }

        public void Parse(byte[] sourceBytes)
        {
            int ByteNumber = 0;

            //Loop round to get the Job index
            _jobIndex = sourceBytes[ByteNumber++] << 8;
            _jobIndex |= sourceBytes[ByteNumber++];

            _vehicleID = sourceBytes[ByteNumber++] << 8;
            _vehicleID |= sourceBytes[ByteNumber++];

            _distanceFromJob50Meters = sourceBytes[ByteNumber++] << 8;
            _distanceFromJob50Meters |= sourceBytes[ByteNumber++];

            _vacantTime = sourceBytes[ByteNumber++];
            _plottedTime = sourceBytes[ByteNumber++];
            // The payback byte is read before the optional fields because its bits decide whether
            // they follow.
            _priorityPayBack = (PayBackType)sourceBytes[ByteNumber++];

            if (TravelDistancePresent)
            {
                MoreFlags16 distanceFlags = new MoreFlags16();
                distanceFlags.Parse(sourceBytes, ref ByteNumber);
                _TravelDistanceMeters = (int)distanceFlags.ToUInt32();
            }

            if (TravelTimePresent)
            {
                MoreFlags16 timeFlags = new MoreFlags16();
                timeFlags.Parse(sourceBytes, ref ByteNumber);
                _TravelTimeMinutes = (int)timeFlags.ToUInt32();
            }
        }
    }
}
