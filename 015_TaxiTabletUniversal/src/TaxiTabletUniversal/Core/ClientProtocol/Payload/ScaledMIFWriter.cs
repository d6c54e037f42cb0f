using System;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
	/// <summary>
	///  Serialize and deserialize MIF packet. The encoding for the MIF is explained in the commment 
	///  area of the various tasks :
	///  Length  Bold_Data
	///          bit 		Description
	///          8 			Only $A0/$AE (128/ 160)
	///          9 			GPS Valid if set
	///          10 		Reserved
	///          11 		Reserved
	///          12-15 	0 = 0x1    Unscaled MIF format
	///                  1 = 0x2    Snapped GPS format, but still +/- 32.767km
	///                  2 = 0x4    Snapped GPS format, but still +/- 131.068km
	///                  4 = 0x10   Snapped GPS format, but still +/- 524.272km
	///          - if 0x1-
	///          33-40    X Coordinate high byte
	///          41-48    X Coordinate low byte
	///          49-56    X Coordinate high byte
	///          57-64    X Coordinate low byte
	///          - end 0x1-
	///          - if 0x2-
	///          33-40    Y Coordinate high byte
	///          41-48    Y Coordinate low byte
	///          49-56    X Coordinate high byte
	///          57-64    X Coordinate low byte
	///          - end 0x2-
	///          - if 0x4-
	///          33-40    Y Coordinate high byte
	///          41-48    Y Coordinate low byte
	///          49-56    X Coordinate high byte
	///          57-64    X Coordinate low byte
	///          - end 0x4-
	///          - if 0x10-
	///          33-40    Y Coordinate high byte
	///          41-48    Y Coordinate low byte
	///          49-56    X Coordinate high byte
	///          57-64    X Coordinate low byte
	///          - end 0x10-
	///          - if MIF_PRESENT in $83 or $FD-
	///              65-66    Speed
	///              67-71     Bearing
	///          - endif -
	///          - if 0x01 -
	///              65-72    Y Coordinate low byte
	///          - endif -
	/// </summary>
	public class ScaledMIFWriter : ScaledMIFShared
	{
		public static ScalingFactor WriteLocation(Stream stream, MIF mif, bool allowUnscaledMIF)
		{
			return WriteToStream(stream, mif, false, allowUnscaledMIF);
        }
		public static ScalingFactor WriteFull(Stream stream, MIF mif, bool allowUnscaledMIF)
		{
            return WriteToStream(stream, mif, true, allowUnscaledMIF);
        }

        private static ScalingFactor WriteToStream(Stream stream, MIF mif, bool includeSpeedAndBearing, bool allowUnscaledMIF)
        {

			ScalingFactor scalingFactor = ScalingFactor.One;
			int XCoordinate = mif.X;
            int YCoordinate = mif.Y;

			// The test uses -Int16.MaxValue, so -32768 is also treated as out of range, which
			// keeps the range symmetric.
			if (XCoordinate > Int16.MaxValue || YCoordinate > Int16.MaxValue || XCoordinate < -Int16.MaxValue || YCoordinate < -Int16.MaxValue) 
			{
                // Unscaled keeps the full 32-bit coordinates and writes them as 4 bytes each.
                if (allowUnscaledMIF)
                {
                    scalingFactor = ScalingFactor.Unscaled;
                }
                else
                {
                    scalingFactor = ScalingFactor.Four;
                    // The arithmetic shift divides by 4, rounding toward negative infinity, so the
                    // ±32767 range grows fourfold.
                    XCoordinate = XCoordinate >> 2;
                    YCoordinate = YCoordinate >> 2;
                    if (XCoordinate > Int16.MaxValue || YCoordinate > Int16.MaxValue || XCoordinate < -Int16.MaxValue || YCoordinate < -Int16.MaxValue)
                    {

                        // The second shift is not range-checked, so values still outside ±32767
                        // wrap when written as 16 bits.
                        scalingFactor = ScalingFactor.Sixteen;
                        XCoordinate = XCoordinate >> 2;
                        YCoordinate = YCoordinate >> 2;
                    }
                }
            }

            // build bytes that contain GPS status and speed and bearing information

            byte[] valueBytes = new byte[2];
            int index;

            for (index = 0; index < 2; index++)
            {
                valueBytes[index] = 0;
            }

            if (mif.IsGPSValid)
            {
                // Byte 0 packs the GPS valid bit (0x80), the accuracy and scaling factor bits, and
                // the top 5 bits of the speed. ORing lets these overlap if the enum values use the
                // low bits.
                valueBytes[0] = 0x80;
            }

            valueBytes[0] |= (byte)(mif.Accuracy);
            valueBytes[0] |= (byte)(scalingFactor);

            // m/s to km/h, truncated and capped at 127 so that it fits in 7 bits; for example 10
            // m/s gives 36.
            int speedkph = (int)(mif.Speed_mps * 3.6);
            if (speedkph > 127)
            {
                speedkph = 127;
            }

            valueBytes[0] |= (Convert.ToByte(0x1F & (speedkph >> 2)));
            // The low 2 bits of the speed go into the top of byte 1; for example 36 gives byte 0
            // |= 9 and byte 1 |= 0x00.
            valueBytes[1] |= Convert.ToByte(0xC0 & ((speedkph & 0x03) << 6));

            UInt32 roundedBearing = Convert.ToUInt32(mif.Bearing);
            // The bearing is kept in 8-degree steps in 6 bits; for example 359 becomes 44.
            // Convert.ToUInt32 throws on a negative bearing.
            roundedBearing = (roundedBearing / 8);
            valueBytes[1] |= Convert.ToByte(0x3F & roundedBearing);

            if (scalingFactor == ScalingFactor.Unscaled)
            {
                stream.WriteByte(Convert.ToByte((XCoordinate >> 24) & 0xFF));
                stream.WriteByte(Convert.ToByte((XCoordinate >> 16) & 0xFF));
                stream.WriteByte(Convert.ToByte((XCoordinate >> 8) & 0xFF));
                stream.WriteByte(Convert.ToByte(XCoordinate & 0xFF));
            }
            else
            {
                // In scaled formats Y is written before X, 2 bytes each, big-endian.
                stream.WriteByte(Convert.ToByte((YCoordinate >> 8) & 0xFF));
                stream.WriteByte(Convert.ToByte(YCoordinate & 0xFF));
                stream.WriteByte(Convert.ToByte((XCoordinate >> 8) & 0xFF));
                stream.WriteByte(Convert.ToByte(XCoordinate & 0xFF));
            }

            if (includeSpeedAndBearing)
            {
                stream.WriteByte(valueBytes[0]);
                stream.WriteByte(valueBytes[1]);
            }
            else
            {
                // Without speed and bearing, only the top 3 bits of byte 0 are kept, and byte 1 is
                // not written.
                stream.WriteByte((byte)(valueBytes[0] & 0xE0));
            }

            // In unscaled form Y follows the status bytes, so the total is X(4), status(1 or 2)
            // and Y(4).
            if (scalingFactor == ScalingFactor.Unscaled)
            {
                stream.WriteByte(Convert.ToByte((YCoordinate >> 24) & 0xFF));
                stream.WriteByte(Convert.ToByte((YCoordinate >> 16) & 0xFF));
                stream.WriteByte(Convert.ToByte((YCoordinate >> 8) & 0xFF));
                stream.WriteByte(Convert.ToByte(YCoordinate & 0xFF));
            }
            return scalingFactor;
        }
    }
}
