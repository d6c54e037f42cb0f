using System;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    /// <summary>
    /// Sets the driver's destination request (NextG only).
    /// When no destination record is set, an empty location record is sent.
    /// </summary>
    /// <seealso cref="Core.ClientProtocol.Payload.DriverDestinationRecord"/>
    /// <seealso cref="Core.ClientProtocol.Payload.SetDriverDestinationResponse"/>
    public class SetDriverDestinationRequest : BasePacket
    {
        #region Construction

        /// <summary>
        /// Create a new request. Bear in mind just because a request has been enqueued, it doesn't mean it will get sent instantly.
        /// </summary>
        public SetDriverDestinationRequest()
        {
        }
        #endregion

        /// <summary>
        /// Determines if the local destination distance in the output (<see cref="ToByte"/>) is present (serialized).
        /// </summary>
        public bool HasLocalDestinationDistance
        {
            get
            {
                return (_contentFlags & ContentFlags.LocalDestinationDistancePresent) != 0;
            }
        }

        private int _localDestinationDistance;

        public int LocalDestinationDistance
        {
            get { return _localDestinationDistance; }
            set
            {
                // Any assignment, zero included, makes the distance serialized.
                _contentFlags |= ContentFlags.LocalDestinationDistancePresent;
                _localDestinationDistance = value;
            }
        }

        #region methods

        private DriverDestinationRecord _record;
        public DriverDestinationRecord Record
        {
            get { return _record; }
            set
            {
                _record = value;
            }
        }


        /// <summary>
        /// Return the serialized data for the request.
        /// </summary>
        public byte[] ToByte()
        {
            using (var stream = new MemoryStream())
            {
                if (_record != null)
                    _record.ToStream(stream);
                else
                {
                    // Placeholder record: one empty location, a count byte of 6, six empty
                    // locations and two zero bytes.
                    ScaledMIFWriter.WriteLocation(stream, new MIF(), AllowUnscaledMIF);
                    stream.WriteByte((byte)6);
                    for (int i = 0; i < 6; i++)
                    {
                        ScaledMIFWriter.WriteLocation(stream, new MIF(), AllowUnscaledMIF);
                    }
                    stream.WriteByte(0);
                    stream.WriteByte(0);
                }
                // Content flags always follow the record, and the distance follows only when its
                // flag is set.
                WriteBigEndianMoreFlag(stream, (int)_contentFlags);
                
                if (HasLocalDestinationDistance)
                    WriteBigEndian(stream, _localDestinationDistance);

                return stream.ToArray();
            }
        }
        #endregion


        private ContentFlags _contentFlags;

        [Flags]
        private enum ContentFlags
        {
            LocalDestinationDistancePresent = 1
        }
    }
}
