/*
 * Decodes compact MIF location records into MIF objects, either from a Stream or from a byte array
 * at a running offset. A record is four location bytes and one status byte, or two status bytes in
 * the full form, which adds GPS validity, speed and bearing. Bits 5 and 6 of the first status byte
 * choose the scaling. The unscaled form adds four more bytes for Y after the status. Both paths
 * decode the same way using the masks and codes in ScaledMIFShared, but only the array path
 * attaches the reference and multiplier points to the result.
 */
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class ScaledMIFShared
    {
        /// <summary>
        /// First status byte: bits 5 and 6 give the scaling, bits 3 and 4 the accuracy, bit 7 GPS
        /// validity, and bits 0 to 4 the high part of speed. Second status byte: bits 6 and 7 give
        /// the low part of speed, and bits 0 to 5 the direction.
        /// </summary>
        protected const int LENGTH_STATUS = 2;
        protected const byte MASK_SCALING = 0x60;
        protected const byte MASK_ACCURACY = 0x18;
        protected const byte MASK_GPSVALID = 0x80;
        protected const byte MASK_SPEED_UPPER = 0x1F;
        protected const byte MASK_SPEED_LOWER = 0xC0;
        protected const byte MASK_DIRECTION = 0x3F;

        /// <summary>
        /// The values are the raw bits 5 and 6 of the first status byte, compared after masking
        /// with MASK_SCALING.
        /// </summary>
        public enum ScalingFactor : byte
        {
            One = 0x00,
            Four = 0x40,
            Sixteen = 0x20,
            Unscaled = 0x60
        }
    }

    public class ScaledMIFReader : ScaledMIFShared
    {
        public static MIF ReadLocation(Stream stream)
        {
            return ReadFromStream(stream, false);
        }

        public static MIF ReadFull(Stream stream)
        {
            return ReadFromStream(stream, true);
        }

        public static MIF ReadLocation(byte[] data, ref int offset, PointF refLatLon, PointI multLatLon)
        {
            return ReadFromArray(data, ref offset, false, refLatLon, multLatLon);
        }

        public static MIF ReadFull(byte[] data, ref int offset, PointF refLatLon, PointI multLatLon)
        {
            return ReadFromArray(data, ref offset, true, refLatLon, multLatLon);
        }

        private static MIF ReadFromStream(System.IO.Stream stream, bool includeSpeedAndBearing)
        {
            const int LENGTH_LOC = 4;

            byte[] locationBytes = new byte[LENGTH_LOC];
            for (int i = 0; i < LENGTH_LOC; ++i)
                locationBytes[i] = (byte)stream.ReadByte();

            // A full read takes two status bytes and a location-only read takes one. That choice
            // also decides which status fields are decoded below.
            byte[] statusBytes = new byte[includeSpeedAndBearing ? LENGTH_STATUS : 1];
            statusBytes[0] = (byte)stream.ReadByte();
            if (includeSpeedAndBearing)
                statusBytes[1] = (byte)stream.ReadByte();

            ScalingFactor scaling = (ScalingFactor)(byte)(statusBytes[0] & MASK_SCALING);

            int Y, X;

            // Unscaled records hold a 32-bit big-endian X in the location bytes and a 32-bit Y in
            // four bytes after the status. They are therefore nine or ten bytes long instead of
            // five or six.
            if (scaling == ScalingFactor.Unscaled)
            {
                uint X_unsigned = locationBytes[0];
                X_unsigned <<= 8;
                X_unsigned |= locationBytes[1];
                X_unsigned <<= 8;
                X_unsigned |= locationBytes[2];
                X_unsigned <<= 8;
                X_unsigned |= locationBytes[3];

                int Y_unsigned;
                {
                    int b = stream.ReadByte();
                    b <<= 8;
                    b |= stream.ReadByte();
                    b <<= 8;
                    b |= stream.ReadByte();
                    b <<= 8;
                    b |= stream.ReadByte();

                    Y_unsigned = b;
                }

                X = (int)X_unsigned;
                Y = Y_unsigned;
            }
            else
            {
                // Scaled records hold Y first, then X, each as a signed 16-bit value, so 0xFF 0xFE
                // is -2.
                ushort Y_unscaled = (ushort)(locationBytes[0] << 8 | locationBytes[1]);
                X = ((short)(ushort)(locationBytes[2] << 8 | locationBytes[3]));
                Y = ((short)Y_unscaled);

                // Unpack the scaling from the status bits
                if (scaling == ScalingFactor.Sixteen)
                {
                    // A left shift multiplies the value: with Four, -2 becomes -8. With One the
                    // value is used as read.
                    X <<= 4;
                    Y <<= 4;
                }
                else if (scaling == ScalingFactor.Four)
                {
                    X <<= 2;
                    Y <<= 2;
                }
            }

            // Unpack the status bytes
            bool _isGPSValid = false;
            uint _speed_kph = 0;
            uint _bearing = 0;
            MIFAccuracy _accuracy = MIFAccuracy.AccurateMIF;

            if (statusBytes.Length >= 2)
            {
                _isGPSValid = (statusBytes[0] & MASK_GPSVALID) == MASK_GPSVALID;
                // Speed is seven bits: the low five bits of the first byte are the top part and
                // the top two bits of the second byte are the bottom. Example: 0x83 then 0x45 give
                // GPS valid, speed 3<<2|1 = 13 km/h and direction 5.
                _speed_kph = ((uint)(statusBytes[0] & MASK_SPEED_UPPER) << 2) |
                                (uint)((statusBytes[1] & MASK_SPEED_LOWER) >> 6);
                _bearing = (uint)(statusBytes[1] & MASK_DIRECTION);
            }
            else
            {
                // Location-only records carry accuracy instead, so GPS validity stays false and
                // speed and bearing stay zero.
                _accuracy = (MIFAccuracy)(byte)(statusBytes[0] & MASK_ACCURACY);
            }

            // Speed goes from km/h to whole m/s by truncation, so 13 becomes 3. The 6-bit
            // direction is multiplied by 8, giving 0 to 504, so 5 becomes 40.
            return new MIF()
            {
                Accuracy = _accuracy,
                    IsGPSValid = _isGPSValid,
                    Speed_mps = (int) (_speed_kph / 3.6),
                    Bearing = (int) _bearing * 8,
                    X = X, Y = Y
            };
        }

        /// <summary>
        /// Advances offset past every byte consumed (5, 6, 9 or 10) so the caller can read the next
        /// record. A buffer that is too short throws IndexOutOfRangeException.
        /// </summary>
        private static MIF ReadFromArray(byte[] data, ref int offset, bool includeSpeedAndBearing, PointF refLatLon, PointI multLatLon)
        {
            const int LENGTH_LOC = 4;

            byte[] locationBytes = new byte[LENGTH_LOC];
            for (int i = 0; i < LENGTH_LOC; ++i)
                locationBytes[i] = data[offset++];

            byte[] statusBytes = new byte[includeSpeedAndBearing ? LENGTH_STATUS : 1];
            statusBytes[0] = data[offset++];
            if (includeSpeedAndBearing)
                statusBytes[1] = data[offset++];

            ScalingFactor scaling = (ScalingFactor)(byte)(statusBytes[0] & MASK_SCALING);

            int Y, X;

            if (scaling == ScalingFactor.Unscaled)
            {
                uint X_unsigned = locationBytes[0];
                X_unsigned <<= 8;
                X_unsigned |= locationBytes[1];
                X_unsigned <<= 8;
                X_unsigned |= locationBytes[2];
                X_unsigned <<= 8;
                X_unsigned |= locationBytes[3];

                int Y_unsigned;
                {
                    int b = data[offset++]; // read next byte
                    b <<= 8;
                    b |= data[offset++]; // read next byte
                    b <<= 8;
                    b |= data[offset++]; // read next byte
                    b <<= 8;
                    b |= data[offset++]; // read next byte

                    Y_unsigned = b;
                }

                X = (int)X_unsigned;
                Y = Y_unsigned;
            }
            else
            {
                ushort Y_unscaled = (ushort)(locationBytes[0] << 8 | locationBytes[1]);
                X = ((short)(ushort)(locationBytes[2] << 8 | locationBytes[3]));
                Y = ((short)Y_unscaled);

                // Unpack the scaling from the status bits
                if (scaling == ScalingFactor.Sixteen)
                {
                    X <<= 4;
                    Y <<= 4;
                }
                else if (scaling == ScalingFactor.Four)
                {
                    X <<= 2;
                    Y <<= 2;
                }
            }

            // Unpack the status bytes
            bool _isGPSValid = false;
            uint _speed_kph = 0;
            uint _bearing = 0;
            MIFAccuracy _accuracy = MIFAccuracy.AccurateMIF;

            if (statusBytes.Length >= 2)
            {
                _isGPSValid = (statusBytes[0] & MASK_GPSVALID) == MASK_GPSVALID;
                _speed_kph = ((uint)(statusBytes[0] & MASK_SPEED_UPPER) << 2) |
                                (uint)((statusBytes[1] & MASK_SPEED_LOWER) >> 6);
                _bearing = (uint)(statusBytes[1] & MASK_DIRECTION);
            }
            else
            {
                _accuracy = (MIFAccuracy)(byte)(statusBytes[0] & MASK_ACCURACY);
            }

            // Unlike the stream path, this result carries refLatLon and multLatLon.
            return new MIF()
            {
                Accuracy = _accuracy,
                    IsGPSValid = _isGPSValid,
                    Speed_mps = (int) (_speed_kph / 3.6),
                    Bearing = (int) _bearing * 8,
                    X = X, Y = Y,
                    RefLatLon = refLatLon,
                    MultLatLon = multLatLon
            };
        }
    }
}
